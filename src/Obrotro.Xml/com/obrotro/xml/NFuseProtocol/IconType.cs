/*
 * Holds the attributes of one icon variant, size, bpp and format, all kept as strings and accessed
 * by name through the XmlMessage members. Only setField(string, object) and getObjectField
 * recognise names. The int and boolean accessors accept none, so a numeric size is read back as
 * text.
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
    public sealed class IconType : com.obrotro.xml.rt.XmlMessage
    {
        /// <summary>
        /// Stored as text here, unlike IconData, where size is an int reached through getIntField.
        /// </summary>
        public string size;

        public string bpp;

        public string format;

        /// <summary>
        /// Static and shared by all instances; returned directly by getXmlTag.
        /// </summary>
        private static string[] XmlTag;

        private static int[] XmlType;

        private static int[] FieldType;

        public IconType()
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

        public bool setField(string fieldName, bool value)
        {
            return false;
        }

        /// <summary>
        /// Returns false even for "size" and "bpp", since they are stored as strings and go through
        /// the object overload.
        /// </summary>
        public bool setField(string fieldName, int value)
        {
            return false;
        }

        /// <summary>
        /// Each of "size", "bpp" and "format" overwrites its field; any other name returns false.
        /// </summary>
        public bool setField(string fieldName, object value)
        {
            if (StringImpl.equals("size", fieldName))
            {
                this.size = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else if (StringImpl.equals("bpp", fieldName))
            {
                this.bpp = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else if (StringImpl.equals("format", fieldName))
            {
                this.format = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool getBooleanField(string fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }

        /// <summary>
        /// Throws for every name, "size" included.
        /// </summary>
        public int getIntField(string fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }

        public int[] getIntArrayField(string fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }

        /// <summary>
        /// Unknown names throw IllegalArgumentException rather than returning null.
        /// </summary>
        public object getObjectField(string fieldName)
        {
            if (StringImpl.equals("size", fieldName))
            {
                return this.size;
            }
            else if (StringImpl.equals("bpp", fieldName))
            {
                return this.bpp;
            }
            else if (StringImpl.equals("format", fieldName))
            {
                return this.format;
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
