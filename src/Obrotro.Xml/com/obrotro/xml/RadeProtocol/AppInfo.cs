/*
 * Describes one application: InName, FName and AppId strings, plus a nested ServerAddress object,
 * all readable and writable by name through XmlMessage. RequestAppStarted and
 * RequestAppStartFailed each declare a field of this type, and setField fills that field with an
 * AppInfo. Setting a name a second time overwrites the earlier value.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;
using com.obrotro.xml.rt;
namespace com.obrotro.xml.RadeProtocol {
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class AppInfo : XmlMessage {
	
		public String InName;
		public String FName;
		public String AppId;
		public ServerAddress ServerAddress;

		private static String[] XmlTag = new String[]{"RadeProtocol1", "Event", "RequestAppStartFailed", "RequestAppStartFailed9", "AppInfo16", "InName", "FName", "AppId", "AppId", "AppId", "ServerAddress", "ServerAddress", "Address1", "Address", "Address2", "Address", "Port2", "Port", "Address3", "Address", "Port3", "Port", "Reason10", "Reason"};
		private static int[] XmlType = new int[]{12, 0, 13, 8, 0, 0, 0, 0, 0, 18, 10, 15, 10, 15, 0, 18, 34, 10, 15, 18, 34, 22, 10};
		/// <summary>
		/// Has four entries, one per public field.
		/// </summary>
		private static int[] FieldType = new int[]{18, 18, 18, 12};
	
		public AppInfo() {    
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
		/// Names are tested in order and the first match wins. ServerAddress is cast to its class,
		/// so any other type passed under that name throws InvalidCastException.
		/// </summary>
		public bool setField(String fieldName, Object value) {
			if ("InName".Equals(fieldName)) {
				InName = (String) value;
				return true;
			} else if ("FName".Equals(fieldName)) {
				FName = (String) value;
				return true;
			} else if ("AppId".Equals(fieldName)) {
				AppId = (String) value;
				return true;
			} else if ("ServerAddress".Equals(fieldName)) {
				// Keeps only the reference, so later changes to the object passed in show through
				// this field.
				ServerAddress = (ServerAddress) value;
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
		/// Unknown names throw here, while setField only returns false. Reads therefore fail loudly
		/// where writes fail quietly.
		/// </summary>
		public Object getObjectField(String fieldName) {
			if ("InName".Equals(fieldName)) {
				return InName;
			} else if ("FName".Equals(fieldName)) {
				return FName;
			} else if ("AppId".Equals(fieldName)) {
				return AppId;
			} else if ("ServerAddress".Equals(fieldName)) {
				return ServerAddress;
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
