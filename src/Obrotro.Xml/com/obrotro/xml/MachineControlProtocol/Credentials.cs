/*
 * Holds six fields: a LinkAuthenticated string, any number of ID entries, an AnonymousUser string,
 * a UserName string, and single Password and Domain objects, all set and read by element name.
 * Repeated "ID" sets accumulate in an array. Repeated "Password" or "Domain" sets replace the
 * earlier object, so only the last one is kept. Unknown names give false from setField and an
 * IllegalArgumentException from getObjectField.
 */
namespace com.obrotro.xml.MachineControlProtocol {
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    [JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
    public sealed class Credentials : com.obrotro.xml.rt.XmlMessage {
        private static String[] XmlTag;

        private static int[] XmlType;
        private static int[] FieldType;

        public String[] getXmlTag() { return XmlTag; }

        public int[] getXmlType() { return XmlType; }

        public int[] getFieldType() { return FieldType; }

        public String LinkAuthenticated;
        /// <summary>
        /// Null before the first "ID" set. getObjectField("ID") returns this same array reference.
        /// </summary>
        public com.obrotro.xml.MachineControlProtocol.ID[] ID;
        public String AnonymousUser;
        public String UserName;
        public com.obrotro.xml.MachineControlProtocol.Password Password;
        public com.obrotro.xml.MachineControlProtocol.Domain Domain;

/// <summary>
/// No boolean or int fields exist here, so both primitive overloads return false for every name.
/// </summary>
public bool setField(String fieldName, bool value) {
            return false;
        }

public bool setField(String fieldName, int value) {
            return false;
        }

public bool setField(String fieldName, Object value) {
            if ((StringImpl.equals("LinkAuthenticated", (Object)fieldName))) {
                this.LinkAuthenticated = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }

            // Each "ID" set appends. For example, with 1 ID stored, the next call allocates 2
            // slots, copies the first ID and places the new one at index 1. A value that is not an
            // ID makes the cast throw InvalidCastException.
            if ((StringImpl.equals("ID", (Object)fieldName))) {
                if (this.ID == null) {
                    this.ID = new com.obrotro.xml.MachineControlProtocol.ID[1];
                    this.ID[0] = (com.obrotro.xml.MachineControlProtocol.ID)value;
                } else {
                    int length = this.ID.Length;
                    com.obrotro.xml.MachineControlProtocol.ID[] temp = new com.obrotro.xml.MachineControlProtocol.ID[length + 1];
                    System.Array.Copy(this.ID, 0, temp, 0, length);
                    temp[length] = (com.obrotro.xml.MachineControlProtocol.ID)value;
                    this.ID = temp;
                }
                return true;
            }

            if ((StringImpl.equals("AnonymousUser", (Object)fieldName))) {
                this.AnonymousUser = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }

            if ((StringImpl.equals("UserName", (Object)fieldName))) {
                this.UserName = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }

            // Password and Domain hold one object each, so a second set overwrites the first,
            // unlike ID.
            if ((StringImpl.equals("Password", (Object)fieldName))) {
                this.Password = (com.obrotro.xml.MachineControlProtocol.Password)value;
                return true;
            }

            if ((StringImpl.equals("Domain", (Object)fieldName))) {
                this.Domain = (com.obrotro.xml.MachineControlProtocol.Domain)value;
                return true;
            }

            return false;
        }


/// <summary>
/// Every primitive getter throws for any name, so fields must be read through getObjectField.
/// </summary>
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
/// Returns nested objects and the ID array by reference, so changes made through them show up in
/// this Credentials.
/// </summary>
public Object getObjectField(String fieldName) {
            if ((StringImpl.equals("LinkAuthenticated", (Object)fieldName))) {
                return this.LinkAuthenticated;
            }

            if ((StringImpl.equals("ID", (Object)fieldName))) {
                return this.ID;
            }

            if ((StringImpl.equals("AnonymousUser", (Object)fieldName))) {
                return this.AnonymousUser;
            }

            if ((StringImpl.equals("UserName", (Object)fieldName))) {
                return this.UserName;
            }

            if ((StringImpl.equals("Password", (Object)fieldName))) {
                return this.Password;
            }

            if ((StringImpl.equals("Domain", (Object)fieldName))) {
                return this.Domain;
            }

            throw new java.lang.IllegalArgumentException();
        }

        [JavaFlags(4227077)]
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public Object MemberwiseClone() {
            // The copy is shallow: the ID array, Password and Domain stay shared with the original
            // until one side assigns a new value.
            ObjectImpl.clone((Object)this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
public override String ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
