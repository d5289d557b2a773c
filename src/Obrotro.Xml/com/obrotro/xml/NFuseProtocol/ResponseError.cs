/*
 * Holds an error reply as two strings, one nested MPSError object and a growing list of hint
 * strings, each read and written by field name. Three static tables line up by position, so entry
 * i of each describes the same field. setField fills one value per call and appends each
 * RemedyHint, and getObjectField reads the values back.
 */
using System;
using com.obrotro.xml.rt;

namespace com.obrotro.xml.NFuseProtocol
{
    public sealed class ResponseError : XmlMessage
    {
        public String ErrorId;
        public String BrowserError;
        public MPSError MPSError;
        public String[] RemedyHint;
        public ResponseError()
        {
        }
        /// <summary>
        /// Static and returned by reference, so every instance shares it and a caller writing into
        /// it changes it for all; its order must stay in step with XmlType and FieldType.
        /// </summary>
        private static String[] XmlTag = new String[] { "ErrorId", "BrowserError", "MPSError", "RemedyHint" };
        public String[] getXmlTag()
        {
            return XmlTag;
        }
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
        /// No field is boolean or int, so both typed overloads return false for every name.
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
        /// Names match exactly and case-sensitively; an unknown name changes nothing and returns
        /// false. A value of the wrong type makes the cast throw InvalidCastException before any
        /// field is assigned.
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
                // Appends instead of replacing: with two hints stored, n is 2, both are copied
                // into a three-slot array and the new value lands at index 2. A null value is
                // stored as a null element.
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
        /// Returns the stored array itself and null for a field never set; only a name outside the
        /// four tags throws.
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
