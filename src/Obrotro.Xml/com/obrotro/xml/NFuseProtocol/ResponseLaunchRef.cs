using System;
using com.obrotro.xml.rt;

namespace com.obrotro.xml.NFuseProtocol
{
    public sealed class ResponseLaunchRef : XmlMessage
    {
        public String ErrorId;
        public String BrowserError;
        public MPSError MPSError;
        public String[] RemedyHint;
        public String LaunchRef;
        public ResponseLaunchRef()
        {
        }
        /// <summary>
        /// One shared static array returned by reference; adding a field means inserting it at the
        /// same index here, in XmlType and in FieldType, and adding it to both name checks below.
        /// </summary>
        private static String[] XmlTag = new String[] { "ErrorId", "BrowserError", "MPSError", "RemedyHint", "LaunchRef" };
        public String[] getXmlTag()
        {
            return XmlTag;
        }
        private static int[] XmlType = new int[] { XmlElement.PCDATA, XmlElement.PCDATA, XmlElement.ELEMENT, XmlElement.ARRAY, XmlElement.PCDATA };
        public int[] getXmlType()
        {
            return XmlType;
        }
        private static int[] FieldType = new int[] { Member.STRING, Member.STRING, Member.OBJECT, Member.ARRAY_OF_STRING, Member.STRING };
        public int[] getFieldType()
        {
            return FieldType;
        }
        /// <summary>
        /// Always false, since every field here is a string, an MPSError or a string array.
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
        /// Tests names in table order and stops at the first exact match; any other name returns
        /// false without touching state.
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
                // The first hint creates a one-element array; each later one builds an array one
                // longer and copies the old entries in, so k hints cost 0+1+...+(k-1) element
                // copies, e.g. 3 for three hints.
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
            // A second LaunchRef replaces the first, unlike RemedyHint, which accumulates.
            if ("LaunchRef".Equals(fieldName))
            {
                LaunchRef = ((String)value);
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
        /// Unset fields come back as null; only unrecognised names reach the throw.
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
            if ("LaunchRef".Equals(fieldName))
                return LaunchRef;
            throw new java.lang.IllegalArgumentException();
        }
    }
}
