/*
 * Holds one file-type record as string fields and two string lists, filled and read by field name
 * through the XmlMessage members. setField(string, object) routes each recognised name to its
 * field. Single-value names overwrite the field, while "FileExtension" and "MimeType" append to
 * growing arrays. getObjectField reads the same names back. The boolean and int paths accept no
 * names: their setters return false and their getters throw IllegalArgumentException.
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
    public sealed class FileType : com.obrotro.xml.rt.XmlMessage
    {
        public string name;

        public string isdefault;

        public string overwrite;

        public string Description;

        /// <summary>
        /// Starts null; each setField call for "FileExtension" replaces it with a copy one element
        /// longer, so values keep their call order.
        /// </summary>
        public string[] FileExtension;

        public string[] MimeType;

        public string Parameters;

        /// <summary>
        /// Shared by all instances; getXmlTag returns this reference itself, so a caller that
        /// writes into the returned array changes it for every FileType.
        /// </summary>
        private static string[] XmlTag;

        private static int[] XmlType;

        private static int[] FieldType;

        public FileType()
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
        /// Returns false for any name, since no field of this class is boolean.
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
        /// Names are tested in a fixed order and the first match wins. An unknown name returns
        /// false rather than throwing, unlike getObjectField. Single-value names overwrite, so a
        /// second "name" call replaces the first value.
        /// </summary>
        public bool setField(string fieldName, object value)
        {
            if (StringImpl.equals("name", fieldName))
            {
                this.name = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else if (StringImpl.equals("isdefault", fieldName))
            {
                this.isdefault = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else if (StringImpl.equals("overwrite", fieldName))
            {
                this.overwrite = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else if (StringImpl.equals("Description", fieldName))
            {
                this.Description = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else if (StringImpl.equals("FileExtension", fieldName))
            {
                // A first value allocates a one-element array; the size check cannot fail here
                // because the length is the literal 1.
                if (this.FileExtension == null)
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
                    this.FileExtension = newArray;
                }
                else
                {
                    // Later values are copied into an array one slot longer, with the new value at
                    // the end, e.g. ["txt"] then "log" gives ["txt","log"]. Each append copies
                    // every earlier element, so n appends cost about n²/2 copies. Because a new
                    // array is built, an array already handed out by getObjectField keeps its old
                    // contents.
                    var oldLength = this.FileExtension.Length;
                    var newLength = oldLength + 1;
                    // oldLength + 1 wraps negative only when oldLength is int.MaxValue, which
                    // raises NegativeArraySizeException.
                    if (newLength >= 0)
                    {
                    }
                    else
                    {
                        throw new java.lang.NegativeArraySizeException();
                    }

                    var newArray = new string[newLength];
                    java.lang.System.arraycopy(this.FileExtension, 0, newArray, 0, oldLength);
                    newArray[oldLength] = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                    this.FileExtension = newArray;
                }

                return true;
            }
            else if (StringImpl.equals("MimeType", fieldName))
            {
                if (this.MimeType == null)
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
                    this.MimeType = newArray;
                }
                else
                {
                    var oldLength = this.MimeType.Length;
                    var newLength = oldLength + 1;
                    if (newLength >= 0)
                    {
                    }
                    else
                    {
                        throw new java.lang.NegativeArraySizeException();
                    }

                    var newArray = new string[newLength];
                    java.lang.System.arraycopy(this.MimeType, 0, newArray, 0, oldLength);
                    newArray[oldLength] = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                    this.MimeType = newArray;
                }

                return true;
            }
            else if (StringImpl.equals("Parameters", fieldName))
            {
                this.Parameters = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Throws for every name, including names that getObjectField accepts such as "name".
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
        /// Reads back the names setField accepts. List fields come back as the live array, not a
        /// copy, so writing into an element alters this object. An unknown name throws
        /// IllegalArgumentException instead of returning null.
        /// </summary>
        public object getObjectField(string fieldName)
        {
            if (StringImpl.equals("name", fieldName))
            {
                return this.name;
            }
            else if (StringImpl.equals("isdefault", fieldName))
            {
                return this.isdefault;
            }
            else if (StringImpl.equals("overwrite", fieldName))
            {
                return this.overwrite;
            }
            else if (StringImpl.equals("Description", fieldName))
            {
                return this.Description;
            }
            else if (StringImpl.equals("FileExtension", fieldName))
            {
                return this.FileExtension;
            }
            else if (StringImpl.equals("MimeType", fieldName))
            {
                return this.MimeType;
            }
            else if (StringImpl.equals("Parameters", fieldName))
            {
                return this.Parameters;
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

        /// <summary>
        /// The text form comes from ObjectImpl.jloToString.
        /// </summary>
        [JavaFlags(0x408001)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }

    }
}
