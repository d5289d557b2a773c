/*
 * Holds a domain name and a type attribute and exposes both by name through the XmlMessage
 * interface. Only the Object overload of setField stores anything, and only getObjectField reads.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;
using com.obrotro.xml.rt;
namespace com.obrotro.xml.RadeProtocol {
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class Domain : XmlMessage {
	
		/// <summary>
		/// The name stays lower-case, and setField and getObjectField match it only with the exact
		/// string "type".
		/// </summary>
		public String type;
		/// <summary>
		/// Both setField and getObjectField reach this field under the key "Domain", not
		/// "DomainName". Renaming the member does not change that key. Passing "DomainName" makes
		/// setField return false and getObjectField throw.
		/// </summary>
		public String DomainName;

		private static String[] XmlTag = new String[]{"ServerAddress", "Address1", "Domain", "Domain", "type", "type"};
		private static int[] XmlType = new int[]{12, 15, 10, 0, 18, 32};
		/// <summary>
		/// Has two entries, one per public field.
		/// </summary>
		private static int[] FieldType = new int[]{18, 18};
	
		public Domain() {    
		}
	
		public String[] getXmlTag() {
			return XmlTag;
		}
		public int[] getXmlType() {
			return XmlType;
		}
		public int[] getFieldType() {
			return FieldType;
		}

		public bool setField(String fieldName, bool value) {
			return false;
		}
		public bool setField(String fieldName, int value) {
			return false;
		}
		/// <summary>
		/// Both values are cast with (String), so a value that is not a string throws
		/// InvalidCastException and null is stored as it is.
		/// </summary>
		public bool setField(String fieldName, Object value) {
			if ("type".Equals(fieldName)) {
				type = (String) value;
				return true;
			} else if ("Domain".Equals(fieldName)) {
				DomainName = (String) value;
				return true;
			} else {
				return false;
			}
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
		/// Uses the same keys as setField, so whatever setField accepts can be read back here. Any
		/// other name throws IllegalArgumentException.
		/// </summary>
		public Object getObjectField(String fieldName) {
			if ("type".Equals(fieldName)) {
				return type;
			} else if ("Domain".Equals(fieldName)) {
				return DomainName;
			} else {
				throw new java.lang.IllegalArgumentException();
			}
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(0x408005)]
		public Object MemberwiseClone() {
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override String ToString() {
			return ObjectImpl.jloToString(this);
		}
	}
}
