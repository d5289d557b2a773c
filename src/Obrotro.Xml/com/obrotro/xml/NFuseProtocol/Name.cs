/*
 * Holds a name entry with four string forms and one nested SessionName value, set and read by
 * field name through the XmlMessage members. setField(string, object) and getObjectField recognise
 * the same five names. Strings pass through genCastToString, while SessionName is stored by cast.
 * Nothing is reached through the boolean or int accessors.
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
    public sealed class Name : com.obrotro.xml.rt.XmlMessage
    {
        public string UnspecifiedName;

        public string ServerName;

        public string ServerFarmName;

        public string AppName;

        /// <summary>
        /// Set only through setField("SessionName", ...), where the value is cast rather than
        /// converted.
        /// </summary>
        public SessionName SessionName;

        /// <summary>
        /// Static, so all Name instances return the same array from getXmlTag.
        /// </summary>
        private static string[] XmlTag;

        private static int[] XmlType;

        private static int[] FieldType;

        public Name()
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
        /// No boolean field exists, so every name returns false.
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
        /// Names are compared in a fixed order and each sets one field. Repeating a name overwrites
        /// the earlier value, and setting one name leaves the others as they are, so several name
        /// forms can be held at once.
        /// </summary>
        public bool setField(string fieldName, object value)
        {
            if (StringImpl.equals("UnspecifiedName", fieldName))
            {
                this.UnspecifiedName = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else if (StringImpl.equals("ServerName", fieldName))
            {
                this.ServerName = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else if (StringImpl.equals("ServerFarmName", fieldName))
            {
                this.ServerFarmName = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else if (StringImpl.equals("AppName", fieldName))
            {
                this.AppName = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }
            else if (StringImpl.equals("SessionName", fieldName))
            {
                // A value that is not a SessionName makes the cast throw instead of returning
                // false.
                this.SessionName = (SessionName)value;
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
        /// No int field exists, so every name throws.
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
        /// Unknown names throw IllegalArgumentException; unset string fields return null.
        /// </summary>
        public object getObjectField(string fieldName)
        {
            if (StringImpl.equals("UnspecifiedName", fieldName))
            {
                return this.UnspecifiedName;
            }
            else if (StringImpl.equals("ServerName", fieldName))
            {
                return this.ServerName;
            }
            else if (StringImpl.equals("ServerFarmName", fieldName))
            {
                return this.ServerFarmName;
            }
            else if (StringImpl.equals("AppName", fieldName))
            {
                return this.AppName;
            }
            else if (StringImpl.equals("SessionName", fieldName))
            {
                return this.SessionName;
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
