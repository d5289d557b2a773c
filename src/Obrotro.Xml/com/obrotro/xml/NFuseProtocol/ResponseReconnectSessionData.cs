using System;
using com.obrotro.xml.rt;

namespace com.obrotro.xml.NFuseProtocol
{
    public sealed class ResponseReconnectSessionData : XmlMessage
    {
        public String ErrorId;
        public String BrowserError;
        public MPSError MPSError;
        public String[] RemedyHint;
        /// <summary>
        /// Null until the first AppDataSet is set; grows by one element on every later setField for
        /// that name.
        /// </summary>
        public AppDataSet[] AppDataSet;
        public String CRC;
        public ResponseReconnectSessionData()
        {
        }
        /// <summary>
        /// Shared static table; the other two tables and the name checks in setField and
        /// getObjectField follow its order.
        /// </summary>
        private static String[] XmlTag = new String[] { "ErrorId", "BrowserError", "MPSError", "RemedyHint", "AppDataSet", "CRC" };
        public String[] getXmlTag()
        {
            return XmlTag;
        }
        private static int[] XmlType = new int[] { XmlElement.PCDATA, XmlElement.PCDATA, XmlElement.ELEMENT, XmlElement.ARRAY, XmlElement.ARRAY, XmlElement.PCDATA };
        public int[] getXmlType()
        {
            return XmlType;
        }
        /// <summary>
        /// Two list fields, so two ARRAY_OF_ entries: index 3 for strings and index 4 for objects.
        /// </summary>
        private static int[] FieldType = new int[] { Member.STRING, Member.STRING, Member.OBJECT, Member.ARRAY_OF_STRING, Member.ARRAY_OF_OBJECT, Member.STRING };
        public int[] getFieldType()
        {
            return FieldType;
        }
        public bool setField(String fieldName, bool value)
        {
            return false;
        }
        public bool setField(String fieldName, int value)
        {
            return false;
        }
        /// <summary>
        /// Unmatched names return false and leave every field as it was; scalar names overwrite,
        /// list names append.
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
                // The first hint becomes a one-element array; later hints are copied into a fresh
                // array one longer, so a reference taken to the old array keeps the old length.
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
            if ("AppDataSet".Equals(fieldName))
            {
                // Same append pattern as RemedyHint: with two sets stored, n is 2, a three-slot
                // array receives both by Array.Copy and the new set at index 2. A value of another
                // type makes the cast throw before anything is replaced.
                if (this.AppDataSet == null)
                {
                    this.AppDataSet = new AppDataSet[1] { (AppDataSet)value };
                }
                else
                {
                    int n = this.AppDataSet.Length;
                    AppDataSet[] temp = new AppDataSet[n + 1];
                    Array.Copy(this.AppDataSet, 0, temp, 0, n);
                    temp[n] = (AppDataSet)value;
                    this.AppDataSet = temp;
                }
                return true;
            }
            if ("CRC".Equals(fieldName))
            {
                CRC = ((String)value);
                return true;
            }
            return false;
        }
        /// <summary>
        /// The boolean, int and int-array getters throw for every name.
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
        /// Hands back the current arrays themselves, or null when nothing was appended yet.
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
            if ("AppDataSet".Equals(fieldName))
                return AppDataSet;
            if ("CRC".Equals(fieldName))
                return CRC;
            throw new java.lang.IllegalArgumentException();
        }
    }
}
