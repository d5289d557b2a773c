/*
 * Models a failed application start: the Routing, SessionId, ClientId and ClientName strings, a
 * nested AppInfo, and a Reason string. Fields are set one at a time by name through setField(name,
 * Object), and setting a name again overwrites the earlier value. getObjectField hands back the
 * same references, including the AppInfo object itself, so changes made through that object are
 * seen by this message.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;
using com.obrotro.xml.rt;
namespace com.obrotro.xml.RadeProtocol {
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestAppStartFailed : XmlMessage {
	
		public String Routing;
		public String SessionId;
		public String ClientId;
		public String ClientName;
		/// <summary>
		/// Holds a nested AppInfo message, which carries the application's names, id and server
		/// address.
		/// </summary>
		public AppInfo AppInfo;
		public String Reason;

		private static String[] XmlTag = new String[]{"RadeProtocol1", "Event", "RequestAppStartFailed", "RequestAppStartFailed9", "Routing", "SessionId", "SessionId", "SessionId", "ClientId", "ClientId", "ClientId", "ClientName", "ClientName", "AppInfo", "AppInfo8", "Reason10", "Reason"};
		private static int[] XmlType = new int[]{12, 0, 13, 8, 0, 0, 0, 0, 0, 18, 10, 15, 10, 15, 0, 18, 34};
		/// <summary>
		/// Has six entries, one per public field.
		/// </summary>
		private static int[] FieldType = new int[]{18, 18, 18, 18, 12, 18};
	
		public RequestAppStartFailed() {    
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
		/// Branches are checked from top to bottom. AppInfo is cast to AppInfo, so any other object
		/// passed under that name throws InvalidCastException instead of returning false.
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
			} else if ("ClientName".Equals(fieldName)) {
				ClientName = (String) value;
				return true;
			} else if ("AppInfo".Equals(fieldName)) {
				AppInfo = (AppInfo) value;
				return true;
			} else if ("Reason".Equals(fieldName)) {
				Reason = (String) value;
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
		/// Unknown names throw IllegalArgumentException. A null fieldName also counts as unknown,
		/// because "Routing".Equals(null) is false.
		/// </summary>
		public Object getObjectField(String fieldName) {
			if ("Routing".Equals(fieldName)) {
				return Routing;
			} else if ("SessionId".Equals(fieldName)) {
				return SessionId;
			} else if ("ClientId".Equals(fieldName)) {
				return ClientId;
			} else if ("ClientName".Equals(fieldName)) {
				return ClientName;
			} else if ("AppInfo".Equals(fieldName)) {
				return AppInfo;
			} else if ("Reason".Equals(fieldName)) {
				return Reason;
			} else {
				throw new java.lang.IllegalArgumentException();
			}
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(0x408005)]
		public Object MemberwiseClone() {
			ObjectImpl.clone(this);
			// base.MemberwiseClone is shallow, so the clone shares its AppInfo with the original.
			// Changing that object's fields through the clone also changes the original.
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override String ToString() {
			return ObjectImpl.jloToString(this);
		}
	}
}
