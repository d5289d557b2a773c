/*
 * Holds a host identifier as a type attribute plus a text value, set and read by name through the
 * XmlMessage members. Only object-valued names are recognised. The text is addressed by the name
 * "HostId", not by its field name Value.
 */
namespace com.obrotro.xml.NFuseProtocol
{
    using System.Runtime.CompilerServices;
    using com.ms.vjsharp.lang;
    using com.ms.vjsharp.cor;

    #pragma warning disable 0626
    #pragma warning disable 1685
    #pragma warning disable 1591

    [JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
    public sealed class HostId : com.obrotro.xml.rt.XmlMessage
    {
        public string type;

        public string Value;

        /// <summary>
        /// Shared by all instances and returned unchanged by getXmlTag.
        /// </summary>
        private static string[] XmlTag;

        private static int[] XmlType;

        private static int[] FieldType;

        public HostId()
        {
        }

        public string[] getXmlTag()
        {
            return XmlTag;
        }

        public int[] getXmlType()
        {
            return XmlType;
        }

        public int[] getFieldType()
        {
            return FieldType;
        }

        /// <summary>
        /// Returns false for every name, since both fields are strings.
        /// </summary>
        public bool setField(string fieldName, bool value)
        {
            return false;
        }

        public bool setField(string fieldName, int value)
        {
            return false;
        }

        /// <summary>
        /// Example: setField("HostId", "x") stores "x" in Value and returns true, while
        /// setField("Value", "x") returns false. Any other unmatched name also returns false.
        /// </summary>
        public bool setField(string fieldName, object value)
        {
            if (StringImpl.equals("type", fieldName))
            {
                this.type = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else if (StringImpl.equals("HostId", fieldName))
            {
                this.Value = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// No boolean field exists, so every name throws.
        /// </summary>
        public bool getBooleanField(string fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }

        public int getIntField(string fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }

        public int[] getIntArrayField(string fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }

        /// <summary>
        /// Mirrors setField's names, so getObjectField("HostId") returns Value. Any other name,
        /// "Value" included, throws IllegalArgumentException.
        /// </summary>
        public object getObjectField(string fieldName)
        {
            if (StringImpl.equals("type", fieldName))
            {
                return this.type;
            }
            else if (StringImpl.equals("HostId", fieldName))
            {
                return this.Value;
            }
            else
            {
                throw new java.lang.IllegalArgumentException();
            }
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(0x408005)]
        public object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x408001)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

    }
}
