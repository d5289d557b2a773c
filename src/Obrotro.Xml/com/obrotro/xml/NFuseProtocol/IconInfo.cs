/*
 * Holds a list of IconType entries, grown by one entry per setField call under the name "IconType"
 * and read back whole through getObjectField. No other name is recognised by any accessor.
 * setField returns false for other names, and the getters throw IllegalArgumentException.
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
    public sealed class IconInfo : com.obrotro.xml.rt.XmlMessage
    {
        /// <summary>
        /// Field and element type share the name IconType. The array is null until the first entry
        /// is added and never shrinks.
        /// </summary>
        public IconType[] IconType;

        private static string[] XmlTag;

        private static int[] XmlType;

        private static int[] FieldType;

        public IconInfo()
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

        public bool setField(string fieldName, int value)
        {
            return false;
        }

        /// <summary>
        /// An entry must be an IconType, since the explicit cast throws for other objects instead
        /// of returning false.
        /// </summary>
        public bool setField(string fieldName, object value)
        {
            if (StringImpl.equals("IconType", fieldName))
            {
                if (this.IconType == null)
                {
                    // For the first entry the length is the literal 1, so the negative-size branch
                    // cannot be taken.
                    var newLength = 1;
                    if (newLength >= 0)
                    {
                    }
                    else
                    {
                        throw new java.lang.NegativeArraySizeException();
                    }

                    var newArray = new IconType[newLength];
                    newArray[0] = (IconType)value;
                    this.IconType = newArray;
                }
                else
                {
                    // Each append allocates length+1 and copies the old entries in order. For
                    // example, adding a third entry to two gives a three-element array with the
                    // new entry at index 2.
                    var oldLength = this.IconType.Length;
                    var newLength = oldLength + 1;
                    if (newLength >= 0)
                    {
                    }
                    else
                    {
                        throw new java.lang.NegativeArraySizeException();
                    }

                    var newArray = new IconType[newLength];
                    java.lang.System.arraycopy(this.IconType, 0, newArray, 0, oldLength);
                    newArray[oldLength] = (IconType)value;
                    this.IconType = newArray;
                }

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

        public int getIntField(string fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }

        public int[] getIntArrayField(string fieldName)
        {
            throw new java.lang.IllegalArgumentException();
        }

        /// <summary>
        /// Returns the live array: callers see entries added before the call but not later ones,
        /// because each append replaces the array.
        /// </summary>
        public object getObjectField(string fieldName)
        {
            if (StringImpl.equals("IconType", fieldName))
            {
                return this.IconType;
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
