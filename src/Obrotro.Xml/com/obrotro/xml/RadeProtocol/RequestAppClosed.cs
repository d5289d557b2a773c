/*
 * Models a notice that an application has closed, carried in four strings: Routing, SessionId,
 * ClientId and AppId. Marshalling code fills it through setField(name, Object) and reads it
 * through getObjectField. Both methods check the same four names in the same order. The bool and
 * int overloads reject every name because the class has no fields of those types.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;
using com.obrotro.xml.rt;
namespace com.obrotro.xml.RadeProtocol {
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestAppClosed : XmlMessage {
	
		public String Routing;
		public String SessionId;
		public String ClientId;
		public String AppId;

		private static String[] XmlTag = new String[]{"RadeProtocol1", "Event", "RequestAppClosed", "RequestAppClosed2", "RequestAppClosed1", "Routing", "SessionId", "SessionId", "SessionId", "ClientId", "AppId", "AppId"};
		private static int[] XmlType = new int[]{12, 0, 13, 8, 0, 0, 0, 0, 0, 18, 10, 15};
		/// <summary>
		/// Has four entries, one per public field.
		/// </summary>
		private static int[] FieldType = new int[]{18, 18, 18, 18};
	
		public RequestAppClosed() {    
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
		/// Every field is a string, so each branch casts. A value that is not a string throws
		/// InvalidCastException, while null is stored and the field reads back as null.
		/// </summary>
		public bool setField(String fieldName, Object value) {
			if ("Routing".Equals(fieldName)) {
				Routing = (String) value;
				return true;
			} else if ("SessionId".Equals(fieldName)) {
				SessionId = (String) value;
				return true;
			} else if ("ClientId".Equals(fieldName)) {
				ClientId = (String) value;
				return true;
			} else if ("AppId".Equals(fieldName)) {
				AppId = (String) value;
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
		/// Matches setField's list of names. A name that setField would reject makes this method
		/// throw IllegalArgumentException.
		/// </summary>
		public Object getObjectField(String fieldName) {
			if ("Routing".Equals(fieldName)) {
				return Routing;
			} else if ("SessionId".Equals(fieldName)) {
				return SessionId;
			} else if ("ClientId".Equals(fieldName)) {
				return ClientId;
			} else if ("AppId".Equals(fieldName)) {
				return AppId;
			} else {
				throw new java.lang.IllegalArgumentException();
			}
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(0x408005)]
		public Object MemberwiseClone() {
			// The copy that follows is shallow. Every field is an immutable string, so the clone
			// and the original cannot affect each other.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override String ToString() {
			return ObjectImpl.jloToString(this);
		}
	}
}
