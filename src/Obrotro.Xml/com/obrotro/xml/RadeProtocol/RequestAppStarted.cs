/*
 * Models a successful application start. It has the same Routing, SessionId, ClientId and
 * ClientName strings and nested AppInfo as RequestAppStartFailed, but no Reason. Values arrive one
 * name at a time through setField(name, Object) and come back through getObjectField. The bool and
 * int overloads and the typed getters never accept a name, so callers must use the Object forms.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;
using com.obrotro.xml.rt;
namespace com.obrotro.xml.RadeProtocol {
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestAppStarted : XmlMessage {
	
		public String Routing;
		public String SessionId;
		public String ClientId;
		public String ClientName;
		/// <summary>
		/// This reference is shared with whoever passed it in; setField does not copy it.
		/// </summary>
		public AppInfo AppInfo;

		private static String[] XmlTag = new String[]{"RadeProtocol1", "Event", "RequestAppStarted", "RequestAppStarted12", "RequestAppStarted3", "ClientId", "ClientId", "ClientId", "ClientName", "ClientName", "AppInfo", "AppInfo2", "AppInfo1", "AppId", "AppId", "AppId", "Routing", "SessionId", "SessionId", "SessionId", "ClientId", "ClientName4", "AppInfo"};
		private static int[] XmlType = new int[]{12, 0, 13, 8, 0, 0, 0, 0, 0, 18, 10, 15, 10, 15, 0, 18, 34, 10, 15, 18, 34};
		/// <summary>
		/// Has five entries, one per public field.
		/// </summary>
		private static int[] FieldType = new int[]{18, 18, 18, 18, 12};
	
		public RequestAppStarted() {    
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
		/// Names are compared case-sensitively. For example, "appinfo" matches no branch and
		/// returns false, so the value is silently dropped.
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
				// Passing a RequestAppStartFailed or any type other than AppInfo here throws
				// InvalidCastException.
				AppInfo = (AppInfo) value;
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
		/// Returns exactly what setField stored, or null for a field that was never set. Names not
		/// listed throw IllegalArgumentException.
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
			} else {
				throw new java.lang.IllegalArgumentException();
			}
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(0x408005)]
		public Object MemberwiseClone() {
			ObjectImpl.clone(this);
			// The copy is shallow, so the clone and the original point at the same AppInfo.
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override String ToString() {
			return ObjectImpl.jloToString(this);
		}
	}
}
