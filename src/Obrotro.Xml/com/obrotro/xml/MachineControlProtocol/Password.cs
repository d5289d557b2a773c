/*
 * Holds an encoding string and a password string, set and read under the names "encoding" and
 * "Password". Credentials keeps one of these in its Password field, replaced on each set. Neither
 * value is changed here beyond passing through genCastToString. Unknown names return false from
 * setField and throw from getObjectField.
 */
namespace com.obrotro.xml.MachineControlProtocol {
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    [JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
    public sealed class Password : com.obrotro.xml.rt.XmlMessage {
        private static String[] XmlTag;

        private static int[] XmlType;
        private static int[] FieldType;

        public String[] getXmlTag() { return XmlTag; }

        public int[] getXmlType() { return XmlType; }

        public int[] getFieldType() { return FieldType; }

        public String encoding;
        public String password;

/// <summary>
/// Only String fields exist, so both primitive overloads return false for any name.
/// </summary>
public bool setField(String fieldName, bool value) {
            return false;
        }

public bool setField(String fieldName, int value) {
            return false;
        }

public bool setField(String fieldName, Object value) {
            if ((StringImpl.equals("encoding", (Object)fieldName))) {
                this.encoding = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }

            // The capitalised name "Password" fills the lower-case password field, so "password"
            // is not accepted.
            if ((StringImpl.equals("Password", (Object)fieldName))) {
                this.password = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }

            return false;
        }


public bool getBooleanField(String fieldName) {
            throw new java.lang.IllegalArgumentException();
        }

public int getIntField(String fieldName) {
            throw new java.lang.IllegalArgumentException();
        }

public int[] getIntArrayField(String fieldName) {
            throw new java.lang.IllegalArgumentException();
        }

/// <summary>
/// Reads the same two names and returns each string as stored; nothing in this class applies
/// encoding to password.
/// </summary>
public Object getObjectField(String fieldName) {
            if ((StringImpl.equals("encoding", (Object)fieldName))) {
                return this.encoding;
            }

            if ((StringImpl.equals("Password", (Object)fieldName))) {
                return this.password;
            }

            throw new java.lang.IllegalArgumentException();
        }

        [JavaFlags(4227077)]
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public Object MemberwiseClone() {
            // Returns a shallow copy, so both strings are shared with the original.
            ObjectImpl.clone((Object)this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
public override String ToString() {
            // ObjectImpl.jloToString supplies the text.
            return ObjectImpl.jloToString(this);
        }
    }
}
