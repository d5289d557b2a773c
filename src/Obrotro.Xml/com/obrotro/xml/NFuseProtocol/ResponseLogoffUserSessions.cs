using System;
using com.obrotro.xml.rt;

namespace com.obrotro.xml.NFuseProtocol
{
    public sealed class ResponseLogoffUserSessions : XmlMessage
    {
        public String ErrorId;
        public String BrowserError;
        public MPSError MPSError;
        public String[] RemedyHint;
        public ResponseLogoffUserSessions()
        {
        }
        private static String[] XmlTag = new String[] { "ErrorId", "BrowserError", "MPSError", "RemedyHint" };
        public String[] getXmlTag()
        {
            return XmlTag;
        }
        /// <summary>
        /// ARRAY at index 3 is the only repeated entry; the matching FieldType slot is
        /// ARRAY_OF_STRING, and the RemedyHint branch of setField appends to match.
        /// </summary>
        private static int[] XmlType = new int[] { XmlElement.PCDATA, XmlElement.PCDATA, XmlElement.ELEMENT, XmlElement.ARRAY };
        public int[] getXmlType()
        {
            return XmlType;
        }
        private static int[] FieldType = new int[] { Member.STRING, Member.STRING, Member.OBJECT, Member.ARRAY_OF_STRING };
        public int[] getFieldType()
        {
            return FieldType;
        }
        /// <summary>
        /// Rejects every name, because no field is boolean.
        /// </summary>
        public bool setField(String fieldName, bool value)
        {
            return false;
        }
        /// <summary>
        /// Rejects every name, because no field is an int.
        /// </summary>
        public bool setField(String fieldName, int value)
        {
            return false;
        }
        /// <summary>
        /// The three scalar fields are overwritten on a repeat call; a mismatched value type makes
        /// the cast throw InvalidCastException before the field is written.
        /// </summary>
        public bool setField(String fieldName, Object value)
        {
            if ("ErrorId".Equals(fieldName))
            {
                ErrorId = ((String)value);
                return true;
            }
            if ("BrowserError".Equals(fieldName))
            {
                BrowserError = ((String)value);
                return true;
            }
            if ("MPSError".Equals(fieldName))
            {
                this.MPSError = ((MPSError)value);
                return true;
            }
            if ("RemedyHint".Equals(fieldName))
            {
                // Null means no hint yet, so the first value starts a one-slot array. After that
                // the old array is copied into one a slot longer, e.g. length 1 becomes 2 with the
                // new hint at index 1.
                if (RemedyHint == null)
                {
                    this.RemedyHint = new String[1] { (System.String)value };
                }
                else
                {
                    int n = RemedyHint.Length;
                    String[] temp = new String[n + 1];
                    Array.Copy(RemedyHint, 0, temp, 0, n);
                    temp[n] = (System.String)value;
                    RemedyHint = temp;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// These three getters throw for any name, since no field of their type exists.
        /// </summary>
        public bool getBooleanField(String fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }
        public int getIntField(String fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }
        public int[] getIntArrayField(String fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }
        /// <summary>
        /// The array is handed out directly, so changes the caller makes to it show in this object.
        /// </summary>
        public Object getObjectField(String fieldName)
        {
            if ("ErrorId".Equals(fieldName))
                return ErrorId;
            if ("BrowserError".Equals(fieldName))
                return BrowserError;
            if ("MPSError".Equals(fieldName))
                return MPSError;
            if ("RemedyHint".Equals(fieldName))
                return RemedyHint;
            throw new java.lang.IllegalArgumentException();
        }
    }
}
