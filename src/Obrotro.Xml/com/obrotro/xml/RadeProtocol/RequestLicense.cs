/*
 * Models a license request carried in five strings: Routing, Ticket, ClientId, ClientName and
 * LicenseType. Values are stored and read by name through the Object overloads of setField and
 * getObjectField, which check the names in the same order. Every other accessor returns false or
 * throws, because the class has no fields of those kinds.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;
using com.obrotro.xml.rt;
namespace com.obrotro.xml.RadeProtocol {
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestLicense : XmlMessage {
	
		public String Routing;
		/// <summary>
		/// Stored and returned exactly as given under the key "Ticket"; no check is made on its
		/// content.
		/// </summary>
		public String Ticket;
		public String ClientId;
		public String ClientName;
		public String LicenseType;

		private static String[] XmlTag = new String[]{"RadeProtocol1", "Event", "RequestLicense14", "RequestLicense13", "Routing", "Ticket17", "Ticket", "ClientName4", "ClientName", "ClientId", "LicenseType", "LicenseType", "LicenseType"};
		private static int[] XmlType = new int[]{12, 0, 13, 8, 0, 0, 25, 10, 15, 0, 18, 32, 33};
		/// <summary>
		/// Has five entries, one per public field.
		/// </summary>
		private static int[] FieldType = new int[]{18, 18, 18, 18, 18};
	
		public RequestLicense() {    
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
		/// All five branches cast to String. A value that is not a string throws
		/// InvalidCastException, while null is accepted and stored.
		/// </summary>
		public bool setField(String fieldName, Object value) {
			if ("Routing".Equals(fieldName)) {
				Routing = (String) value;
				return true;
			} else if ("Ticket".Equals(fieldName)) {
				Ticket = (String) value;
				return true;
			} else if ("ClientId".Equals(fieldName)) {
				ClientId = (String) value;
				return true;
			} else if ("ClientName".Equals(fieldName)) {
				ClientName = (String) value;
				return true;
			} else if ("LicenseType".Equals(fieldName)) {
				LicenseType = (String) value;
				return true;
			} else {
				// Returning false lets the caller see that this message has no field of that name.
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
		/// Mirrors setField's name list one for one. Any name that is not listed, including null,
		/// throws IllegalArgumentException.
		/// </summary>
		public Object getObjectField(String fieldName) {
			if ("Routing".Equals(fieldName)) {
				return Routing;
			} else if ("Ticket".Equals(fieldName)) {
				return Ticket;
			} else if ("ClientId".Equals(fieldName)) {
				return ClientId;
			} else if ("ClientName".Equals(fieldName)) {
				return ClientName;
			} else if ("LicenseType".Equals(fieldName)) {
				return LicenseType;
			} else {
				throw new java.lang.IllegalArgumentException();
			}
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(0x408005)]
		public Object MemberwiseClone() {
			// ObjectImpl.clone runs first, so any exception it raises stops the shallow copy from
			// being made.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override String ToString() {
			return ObjectImpl.jloToString(this);
		}
	}
}
