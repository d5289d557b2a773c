/*
 * Models a keep-alive request made of three strings: Routing, SessionId and ClientId. Marshalling
 * code sets each string by name through setField(name, Object) and reads it back through
 * getObjectField. The class has no boolean, int or array fields, so those overloads return false
 * or throw for every name.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;
using com.obrotro.xml.rt;
namespace com.obrotro.xml.RadeProtocol {
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestKeepAlive : XmlMessage {
	
		public String Routing;
		public String SessionId;
		public String ClientId;

		private static String[] XmlTag = new String[]{"RadeProtocol1", "Event", "RequestKeepAlive7", "RequestKeepAlive6", "Routing", "SessionId", "SessionId", "SessionId", "ClientId"};
		private static int[] XmlType = new int[]{12, 0, 13, 8, 0, 0, 0, 0, 0};
		/// <summary>
		/// Has three entries, one per public field.
		/// </summary>
		private static int[] FieldType = new int[]{18, 18, 18};
	
		public RequestKeepAlive() {    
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
		/// Each field is a string. A value that is not a string throws InvalidCastException, and
		/// null is stored as it is.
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
			} else {
				// An unknown name is reported with false and the object is left unchanged.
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
		/// Unlike setField, this throws for an unknown name instead of returning false.
		/// </summary>
		public Object getObjectField(String fieldName) {
			if ("Routing".Equals(fieldName)) {
				return Routing;
			} else if ("SessionId".Equals(fieldName)) {
				return SessionId;
			} else if ("ClientId".Equals(fieldName)) {
				return ClientId;
			} else {
				throw new java.lang.IllegalArgumentException();
			}
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(0x408005)]
		public Object MemberwiseClone() {
			ObjectImpl.clone(this);
			// A shallow copy is enough here, since every field holds an immutable string.
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override String ToString() {
			return ObjectImpl.jloToString(this);
		}
	}
}
