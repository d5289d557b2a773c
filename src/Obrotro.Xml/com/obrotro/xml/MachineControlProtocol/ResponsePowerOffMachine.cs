/*
 * Carries the same two fields as ResponseError, an ErrorId string and one ErrorValue object,
 * accepted and read under the same names with the same results. A repeated set keeps the last
 * value. Unknown names give false from setField and an IllegalArgumentException from
 * getObjectField.
 */
namespace com.obrotro.xml.MachineControlProtocol {
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    [JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
    public sealed class ResponsePowerOffMachine : com.obrotro.xml.rt.XmlMessage {
        private static String[] XmlTag;

        private static int[] XmlType;
        private static int[] FieldType;

        public String[] getXmlTag() { return XmlTag; }

        public int[] getXmlType() { return XmlType; }

        public int[] getFieldType() { return FieldType; }

        public String ErrorId;
        public com.obrotro.xml.MachineControlProtocol.ErrorValue ErrorValue;

/// <summary>
/// Both primitive overloads return false for any name, because there are no boolean or int fields.
/// </summary>
public bool setField(String fieldName, bool value) {
            return false;
        }

public bool setField(String fieldName, int value) {
            return false;
        }

public bool setField(String fieldName, Object value) {
            if ((StringImpl.equals("ErrorId", (Object)fieldName))) {
                this.ErrorId = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }

            // A null value passes the cast and clears ErrorValue, while an object that is not an
            // ErrorValue throws InvalidCastException.
            if ((StringImpl.equals("ErrorValue", (Object)fieldName))) {
                this.ErrorValue = (com.obrotro.xml.MachineControlProtocol.ErrorValue)value;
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
/// ErrorId and ErrorValue come back as stored, the nested object by reference.
/// </summary>
public Object getObjectField(String fieldName) {
            if ((StringImpl.equals("ErrorId", (Object)fieldName))) {
                return this.ErrorId;
            }

            if ((StringImpl.equals("ErrorValue", (Object)fieldName))) {
                return this.ErrorValue;
            }

            throw new java.lang.IllegalArgumentException();
        }

        [JavaFlags(4227077)]
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public Object MemberwiseClone() {
            // Returns a shallow copy, so ErrorValue is shared between the original and the clone.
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
