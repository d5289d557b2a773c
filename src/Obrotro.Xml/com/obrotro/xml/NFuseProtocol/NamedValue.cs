/*
 * Holds a named value with name, type and section attributes and its text, set and read by name
 * through the XmlMessage members. The text is addressed as "NamedValue" and kept in Value, so
 * setField("Value", v) is not recognised. Only the object-valued accessors know any names.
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
    public sealed class NamedValue : com.obrotro.xml.rt.XmlMessage
    {
        public string name;

        public string type;

        public string section;

        public string Value;

        /// <summary>
        /// Shared by every instance and returned by getXmlTag without a copy.
        /// </summary>
        private static string[] XmlTag;

        private static int[] XmlType;

        private static int[] FieldType;

        public NamedValue()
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
        /// Every name returns false, as all fields are strings.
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
        /// Example: setField("name", "k") then setField("NamedValue", "v") fills name and Value,
        /// and both calls return true. setField("Value", "v") returns false and changes nothing.
        /// </summary>
        public bool setField(string fieldName, object value)
        {
            if (StringImpl.equals("name", fieldName))
            {
                this.name = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else if (StringImpl.equals("type", fieldName))
            {
                this.type = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else if (StringImpl.equals("section", fieldName))
            {
                this.section = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else if (StringImpl.equals("NamedValue", fieldName))
            {
                // Repeat calls overwrite, so only the last text value is kept.
                this.Value = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Every name throws, since there is no boolean field.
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
        /// Reads the four names setField accepts. Any other name throws IllegalArgumentException,
        /// whereas setField returns false for it.
        /// </summary>
        public object getObjectField(string fieldName)
        {
            if (StringImpl.equals("name", fieldName))
            {
                return this.name;
            }
            else if (StringImpl.equals("type", fieldName))
            {
                return this.type;
            }
            else if (StringImpl.equals("section", fieldName))
            {
                return this.section;
            }
            else if (StringImpl.equals("NamedValue", fieldName))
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
