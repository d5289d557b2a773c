/*
 * Holds icon image data: integer size and bpp, a format string, and the data text itself. Integers
 * go through setField(string, int) and getIntField. Strings go through setField(string, object)
 * and getObjectField. Each pair recognises only its own names, and the text is addressed as
 * "IconData" and lands in Value.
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
    public sealed class IconData : com.obrotro.xml.rt.XmlMessage
    {
        /// <summary>
        /// Defaults to 0 until setField("size", n) is called, so 0 also means never set.
        /// </summary>
        public int size;

        public int bpp;

        public string format;

        public string Value;

        private static string[] XmlTag;

        private static int[] XmlType;

        private static int[] FieldType;

        public IconData()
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
        /// Only "size" and "bpp" are accepted here. Any value, including a negative one, is stored
        /// as given, e.g. setField("size", 32) sets size to 32.
        /// </summary>
        public bool setField(string fieldName, int value)
        {
            if (StringImpl.equals("size", fieldName))
            {
                this.size = value;
                return true;
            }
            else if (StringImpl.equals("bpp", fieldName))
            {
                this.bpp = value;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Passing "size" or "bpp" here returns false even though those names exist, because they
        /// are int fields handled by the overload above.
        /// </summary>
        public bool setField(string fieldName, object value)
        {
            if (StringImpl.equals("format", fieldName))
            {
                this.format = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else if (StringImpl.equals("IconData", fieldName))
            {
                this.Value = __n214b0f1c28eed475ce67c68b.genCastToString(value);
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
        /// Reads the two int fields; other names, "format" included, throw
        /// IllegalArgumentException.
        /// </summary>
        public int getIntField(string fieldName)
        {
            if (StringImpl.equals("size", fieldName))
            {
                return this.size;
            }
            else if (StringImpl.equals("bpp", fieldName))
            {
                return this.bpp;
            }
            else
            {
                throw new java.lang.IllegalArgumentException();
            }
        }

        public int[] getIntArrayField(string fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }

        /// <summary>
        /// getObjectField("size") throws, because numeric fields are read only through getIntField.
        /// </summary>
        public object getObjectField(string fieldName)
        {
            if (StringImpl.equals("format", fieldName))
            {
                return this.format;
            }
            else if (StringImpl.equals("IconData", fieldName))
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
