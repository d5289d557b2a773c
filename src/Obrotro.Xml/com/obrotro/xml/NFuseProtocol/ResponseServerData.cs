using System;
using com.obrotro.xml.rt;

namespace com.obrotro.xml.NFuseProtocol
{
    public sealed class ResponseServerData : XmlMessage
    {
        public String ErrorId;
        public String BrowserError;
        public MPSError MPSError;
        public String[] RemedyHint;
        /// <summary>
        /// The field shares its name with its element type; in setField the casts and array
        /// creation refer to the type, while this.ServerData names the field.
        /// </summary>
        public ServerData[] ServerData;
        public ResponseServerData()
        {
        }
        private static String[] XmlTag = new String[] { "ErrorId", "BrowserError", "MPSError", "RemedyHint", "ServerData" };
        public String[] getXmlTag()
        {
            return XmlTag;
        }
        /// <summary>
        /// Indexes 3 and 4 are both ARRAY here, for the hint strings and the server entries.
        /// </summary>
        private static int[] XmlType = new int[] { XmlElement.PCDATA, XmlElement.PCDATA, XmlElement.ELEMENT, XmlElement.ARRAY, XmlElement.ARRAY };
        public int[] getXmlType()
        {
            return XmlType;
        }
        private static int[] FieldType = new int[] { Member.STRING, Member.STRING, Member.OBJECT, Member.ARRAY_OF_STRING, Member.ARRAY_OF_OBJECT };
        public int[] getFieldType()
        {
            return FieldType;
        }
        /// <summary>
        /// No bool or int fields, so these overloads answer false for every name.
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
        /// Matching is exact and case-sensitive, in table order; any other name returns false
        /// without changes.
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
                // RemedyHint and ServerData both start null and grow by one slot per call.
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
            if ("ServerData".Equals(fieldName))
            {
                // With no entries yet the value becomes a one-slot array; otherwise n entries are
                // copied into an array of n+1, e.g. n = 4 gives five slots with the new entry at
                // index 4. Appending k entries therefore copies k(k-1)/2 references in all.
                if (this.ServerData == null)
                {
                    this.ServerData = new ServerData[1] { (ServerData)value };
                }
                else
                {
                    int n = this.ServerData.Length;
                    ServerData[] temp = new ServerData[n + 1];
                    Array.Copy(this.ServerData, 0, temp, 0, n);
                    temp[n] = (ServerData)value;
                    this.ServerData = temp;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// All three typed getters throw, since no field has those types.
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
        /// Unset fields read as null; the returned arrays are the live ones, not copies.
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
            if ("ServerData".Equals(fieldName))
                return ServerData;
            throw new java.lang.IllegalArgumentException();
        }
    }
}
