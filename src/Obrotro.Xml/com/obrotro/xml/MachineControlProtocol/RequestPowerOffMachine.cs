/*
 * Carries a machine name, a Credentials object and a SessionContext object, filled and read by
 * element name like the other messages. Each of the three holds a single value, so a repeated set
 * keeps only the last one. Unknown names give false from setField and an IllegalArgumentException
 * from getObjectField, and the boolean and int accessors accept no name at all.
 */
namespace com.obrotro.xml.MachineControlProtocol {
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    [JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
    public sealed class RequestPowerOffMachine : com.obrotro.xml.rt.XmlMessage {
        private static String[] XmlTag;

        private static int[] XmlType;
        private static int[] FieldType;

        public String[] getXmlTag() { return XmlTag; }

        public int[] getXmlType() { return XmlType; }

        public int[] getFieldType() { return FieldType; }

        public String MachineName;
        public com.obrotro.xml.MachineControlProtocol.Credentials Credentials;
        public com.obrotro.xml.MachineControlProtocol.SessionContext SessionContext;

/// <summary>
/// No boolean or int fields exist, so both overloads return false for every name.
/// </summary>
public bool setField(String fieldName, bool value) {
            return false;
        }

public bool setField(String fieldName, int value) {
            return false;
        }

public bool setField(String fieldName, Object value) {
            if ((StringImpl.equals("MachineName", (Object)fieldName))) {
                this.MachineName = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }

            // The cast throws InvalidCastException if value is not a Credentials. A null value
            // passes the cast and clears the field.
            if ((StringImpl.equals("Credentials", (Object)fieldName))) {
                this.Credentials = (com.obrotro.xml.MachineControlProtocol.Credentials)value;
                return true;
            }

            if ((StringImpl.equals("SessionContext", (Object)fieldName))) {
                this.SessionContext = (com.obrotro.xml.MachineControlProtocol.SessionContext)value;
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
/// Returns Credentials and SessionContext by reference, so a caller who changes them changes this
/// request.
/// </summary>
public Object getObjectField(String fieldName) {
            if ((StringImpl.equals("MachineName", (Object)fieldName))) {
                return this.MachineName;
            }

            if ((StringImpl.equals("Credentials", (Object)fieldName))) {
                return this.Credentials;
            }

            if ((StringImpl.equals("SessionContext", (Object)fieldName))) {
                return this.SessionContext;
            }

            throw new java.lang.IllegalArgumentException();
        }

        [JavaFlags(4227077)]
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public Object MemberwiseClone() {
            // Returns a shallow copy, so the original and the clone share the same Credentials and
            // SessionContext objects.
            ObjectImpl.clone((Object)this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
public override String ToString() {
            // The text comes from ObjectImpl.jloToString.
            return ObjectImpl.jloToString(this);
        }
    }
}
