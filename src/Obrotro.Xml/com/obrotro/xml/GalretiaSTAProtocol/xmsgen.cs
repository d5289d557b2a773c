/*
 * Holds three message classes, Ticket, TicketData and Value, that a caller fills and reads by
 * element name through the XmlMessage methods. setField(String, Object) maps a name to a field and
 * returns true when it accepts the name, and false otherwise. getObjectField reads values back
 * under the same names and throws IllegalArgumentException for any other name. TicketData collects
 * Value objects in an array that grows by one on each "Value" set, so the order of the calls
 * becomes the order of the array.
 */
namespace com.obrotro.xml.GalretiaSTAProtocol {
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    [JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
    public sealed class Ticket : com.obrotro.xml.rt.XmlMessage {
        /// <summary>
        /// This array is static, so one array serves every Ticket. getXmlTag and the other two
        /// getters return the array itself, so a caller that writes into it changes what every
        /// instance reports.
        /// </summary>
        private static String[] XmlTag;

        private static int[] XmlType;
        private static int[] FieldType;

        public String[] getXmlTag() { return XmlTag; }

        public int[] getXmlType() { return XmlType; }

        public int[] getFieldType() { return FieldType; }

        public String ticketType;
        public String ticket;

/// <summary>
/// Ticket has no boolean or int fields, so this overload and the int overload below both return
/// false for every name.
/// </summary>
public bool setField(String fieldName, bool value) {
            return false;
        }

public bool setField(String fieldName, int value) {
            return false;
        }

public bool setField(String fieldName, Object value) {
            // Names are compared exactly and in order. The first match stores the value through
            // genCastToString and returns true. A name that matches nothing falls through to
            // false.
            if ((StringImpl.equals("ticketType", (Object)fieldName))) {
                this.ticketType = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }

            // The element name "Ticket" is capitalised while the field is ticket, so "ticket" in
            // lower case is not accepted here and makes getObjectField throw.
            if ((StringImpl.equals("Ticket", (Object)fieldName))) {
                this.ticket = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }

            return false;
        }


/// <summary>
/// Throws for every name, unlike setField, which answers unknown names with false. This class's
/// fields can only be read through getObjectField.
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

public Object getObjectField(String fieldName) {
            if ((StringImpl.equals("ticketType", (Object)fieldName))) {
                return this.ticketType;
            }

            if ((StringImpl.equals("Ticket", (Object)fieldName))) {
                return this.ticket;
            }

            throw new java.lang.IllegalArgumentException();
        }

        [JavaFlags(4227077)]
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public Object MemberwiseClone() {
            // The object returned is base.MemberwiseClone's shallow copy, so both string fields
            // refer to the same String objects as the original.
            ObjectImpl.clone((Object)this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
public override String ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}

namespace com.obrotro.xml.GalretiaSTAProtocol {
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    [JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
    public sealed class TicketData : com.obrotro.xml.rt.XmlMessage {
        private static String[] XmlTag;

        private static int[] XmlType;
        private static int[] FieldType;

        public String[] getXmlTag() { return XmlTag; }

        public int[] getXmlType() { return XmlType; }

        public int[] getFieldType() { return FieldType; }

        /// <summary>
        /// Null until the first "Value" set, then holds every Value received, in call order.
        /// getObjectField returns this array itself.
        /// </summary>
        public com.obrotro.xml.GalretiaSTAProtocol.Value[] Value;

public bool setField(String fieldName, bool value) {
            return false;
        }

public bool setField(String fieldName, int value) {
            return false;
        }

public bool setField(String fieldName, Object value) {
            if ((StringImpl.equals("Value", (Object)fieldName))) {
                if (this.Value == null) {
                    this.Value = new com.obrotro.xml.GalretiaSTAProtocol.Value[1];
                    // The cast throws InvalidCastException when value is not a Value. A null value
                    // passes the cast and is kept as a null element.
                    this.Value[0] = (com.obrotro.xml.GalretiaSTAProtocol.Value)value;
                } else {
                    // Each later append builds an array of length + 1, copies the old elements and
                    // puts the new one last. For example, with 2 stored, the third call makes a
                    // 3-slot array with the new Value at index 2.
                    int length = this.Value.Length;
                    com.obrotro.xml.GalretiaSTAProtocol.Value[] temp = new com.obrotro.xml.GalretiaSTAProtocol.Value[length + 1];
                    System.Array.Copy(this.Value, 0, temp, 0, length);
                    temp[length] = (com.obrotro.xml.GalretiaSTAProtocol.Value)value;
                    this.Value = temp;
                }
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

public Object getObjectField(String fieldName) {
            if ((StringImpl.equals("Value", (Object)fieldName))) {
                // A caller that edits the slots of the returned array edits this object's
                // contents. After a later append, this.Value points to a new array, and the
                // caller's array no longer tracks it.
                return this.Value;
            }

            throw new java.lang.IllegalArgumentException();
        }

        [JavaFlags(4227077)]
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public Object MemberwiseClone() {
            // The clone shares the Value array until either object appends, because an append
            // assigns its new array only to the object it was called on.
            ObjectImpl.clone((Object)this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
public override String ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}

namespace com.obrotro.xml.GalretiaSTAProtocol {
    using System;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    [JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
    public sealed class Value : com.obrotro.xml.rt.XmlMessage {
        private static String[] XmlTag;

        private static int[] XmlType;
        private static int[] FieldType;

        public String[] getXmlTag() { return XmlTag; }

        public int[] getXmlType() { return XmlType; }

        public int[] getFieldType() { return FieldType; }

        /// <summary>
        /// value is set and read under the capitalised name "Value", and name under "name".
        /// </summary>
        public String name;
        public String value;

public bool setField(String fieldName, bool value) {
            return false;
        }

public bool setField(String fieldName, int value) {
            return false;
        }

public bool setField(String fieldName, Object value) {
            if ((StringImpl.equals("name", (Object)fieldName))) {
                this.name = __n214b0f1c28eed475ce67c68b.genCastToString(value);
                return true;
            }

            if ((StringImpl.equals("Value", (Object)fieldName))) {
                this.value = __n214b0f1c28eed475ce67c68b.genCastToString(value);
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

public Object getObjectField(String fieldName) {
            if ((StringImpl.equals("name", (Object)fieldName))) {
                return this.name;
            }

            if ((StringImpl.equals("Value", (Object)fieldName))) {
                return this.value;
            }

            throw new java.lang.IllegalArgumentException();
        }

        [JavaFlags(4227077)]
[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public Object MemberwiseClone() {
            ObjectImpl.clone((Object)this);
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
public override String ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
