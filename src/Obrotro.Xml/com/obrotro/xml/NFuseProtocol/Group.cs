/*
 * Holds a group record: a list of group names plus one nested Domain object, set and read by field
 * name. setField(string, object) appends each "GroupName" value to a growing array and stores
 * "Domain" by cast. getObjectField reads both back. The boolean and int accessors accept no names.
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
    public sealed class Group : com.obrotro.xml.rt.XmlMessage
    {
        /// <summary>
        /// Null until the first "GroupName" value; each later value yields a new array one longer,
        /// e.g. "a" then "b" gives ["a","b"].
        /// </summary>
        public string[] GroupName;

        public Domain Domain;

        private static string[] XmlTag;

        private static int[] XmlType;

        private static int[] FieldType;

        public Group()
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
        /// Unknown names return false; a second "Domain" call replaces the first.
        /// </summary>
        public bool setField(string fieldName, object value)
        {
            if (StringImpl.equals("GroupName", fieldName))
            {
                if (this.GroupName == null)
                {
                    var newLength = 1;
                    if (newLength >= 0)
                    {
                    }
                    else
                    {
                        throw new java.lang.NegativeArraySizeException();
                    }

                    var newArray = new string[newLength];
                    newArray[0] = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                    this.GroupName = newArray;
                }
                else
                {
                    // Copying into a fresh array leaves arrays already returned to callers
                    // unchanged, at the cost of copying all earlier names on every append.
                    var oldLength = this.GroupName.Length;
                    var newLength = oldLength + 1;
                    if (newLength >= 0)
                    {
                    }
                    else
                    {
                        throw new java.lang.NegativeArraySizeException();
                    }

                    var newArray = new string[newLength];
                    java.lang.System.arraycopy(this.GroupName, 0, newArray, 0, oldLength);
                    newArray[oldLength] = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                    this.GroupName = newArray;
                }

                return true;
            }
            else if (StringImpl.equals("Domain", fieldName))
            {
                // The value is cast, not converted, so an object of another type throws at the
                // cast instead of returning false.
                this.Domain = (Domain)value;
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
        /// Returns the stored GroupName array itself, not a copy; an unrecognised name throws
        /// IllegalArgumentException.
        /// </summary>
        public object getObjectField(string fieldName)
        {
            if (StringImpl.equals("GroupName", fieldName))
            {
                return this.GroupName;
            }
            else if (StringImpl.equals("Domain", fieldName))
            {
                return this.Domain;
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
