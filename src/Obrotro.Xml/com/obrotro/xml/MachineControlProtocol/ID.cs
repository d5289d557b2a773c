/*
 * Holds a type string and an id string under the names "type" and "ID". Credentials keeps any
 * number of these in its ID array, one per "ID" set. Unknown names return false from setField and
 * throw from getObjectField.
 */
namespace com.obrotro.xml.MachineControlProtocol {
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    [JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
    public sealed class ID : com.obrotro.xml.rt.XmlMessage {
        private static String[] XmlTag;

        private static int[] XmlType;
        private static int[] FieldType;

        public String[] getXmlTag() { return XmlTag; }

        public int[] getXmlType() { return XmlType; }

        public int[] getFieldType() { return FieldType; }

        public String type;
        public String id;

/// <summary>
/// No boolean or int fields exist, so both overloads reject every name with false.
/// </summary>
public bool setField(String fieldName, bool value) {
            return false;
        }

public bool setField(String fieldName, int value) {
            return false;
        }

public bool setField(String fieldName, Object value) {
            if ((StringImpl.equals("type", (Object)fieldName))) {
                this.type = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }

            // The upper-case name "ID" fills the lower-case id field, so "id" is not accepted.
            if ((StringImpl.equals("ID", (Object)fieldName))) {
                this.id = __n214b0f1c28eed475ce67c68b.genCastToString(value);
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
/// Accepts the same two names as setField. For example, getObjectField("ID") returns id, while "id"
/// throws IllegalArgumentException.
/// </summary>
public Object getObjectField(String fieldName) {
            if ((StringImpl.equals("type", (Object)fieldName))) {
                return this.type;
            }

            if ((StringImpl.equals("ID", (Object)fieldName))) {
                return this.id;
            }

            throw new java.lang.IllegalArgumentException();
        }

        [JavaFlags(4227077)]
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public Object MemberwiseClone() {
            // The clone is shallow, so both strings are shared with the original.
            ObjectImpl.clone((Object)this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
public override String ToString() {
            // Delegates to ObjectImpl.jloToString.
            return ObjectImpl.jloToString(this);
        }
    }
}
