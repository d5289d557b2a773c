using System;
using com.obrotro.xml.rt;

namespace com.obrotro.xml.NFuseProtocol
{
    public sealed class ResponseProtocolInfo : XmlMessage
    {
        public String ErrorId;
        public String BrowserError;
        public MPSError MPSError;
        public String[] RemedyHint;
        /// <summary>
        /// Single nested element, replaced rather than accumulated on a repeat setField.
        /// </summary>
        public ServerAddress ServerAddress;
        public ResponseProtocolInfo()
        {
        }
        private static String[] XmlTag = new String[] { "ErrorId", "BrowserError", "MPSError", "RemedyHint", "ServerAddress" };
        public String[] getXmlTag()
        {
            return XmlTag;
        }
        private static int[] XmlType = new int[] { XmlElement.PCDATA, XmlElement.PCDATA, XmlElement.ELEMENT, XmlElement.ARRAY, XmlElement.ELEMENT };
        public int[] getXmlType()
        {
            return XmlType;
        }
        /// <summary>
        /// OBJECT at indexes 2 and 4 marks the two nested single objects; ARRAY_OF_STRING at index
        /// 3 is the only list.
        /// </summary>
        private static int[] FieldType = new int[] { Member.STRING, Member.STRING, Member.OBJECT, Member.ARRAY_OF_STRING, Member.OBJECT };
        public int[] getFieldType()
        {
            return FieldType;
        }
        /// <summary>
        /// Both typed overloads return false unconditionally; every value here goes through the
        /// Object overload.
        /// </summary>
        public bool setField(String fieldName, bool value)
        {
            return false;
        }
        public bool setField(String fieldName, int value)
        {
            return false;
        }
        /// <summary>
        /// Returns true only for one of the five exact, case-sensitive names; otherwise nothing
        /// changes and false comes back.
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
                // Growth is by one each call: with three hints stored, n is 3, all three are
                // copied to a four-slot array and the new hint goes to index 3.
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
            if ("ServerAddress".Equals(fieldName))
            {
                // A value that is not a ServerAddress makes the cast throw InvalidCastException;
                // null passes the cast and clears the field.
                this.ServerAddress = ((ServerAddress)value);
                return true;
            }
            return false;
        }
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
        /// Returns null for any field never set; throws only for names outside the five tags.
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
            if ("ServerAddress".Equals(fieldName))
                return ServerAddress;
            throw new java.lang.IllegalArgumentException();
        }
    }
}
