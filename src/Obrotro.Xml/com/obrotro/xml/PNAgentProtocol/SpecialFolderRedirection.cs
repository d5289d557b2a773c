/*
 * Holds one boolean, Enabled, and exposes it through the XmlMessage interface, so generic
 * marshalling code can read and write it by name without knowing the class. The tag, XML-type and
 * field-type tables are static, so every instance shares them. The setters report an unknown name
 * by returning false, while the getters throw IllegalArgumentException.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;
using com.obrotro.xml.rt;
namespace com.obrotro.xml.PNAgentProtocol {
	using XmlMessage = com.obrotro.xml.rt.XmlMessage;
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class SpecialFolderRedirection : XmlMessage {
	
		public bool Enabled;

		/// <summary>
		/// This array is static and getXmlTag returns the array itself, so a caller that writes
		/// into it changes the table for every instance.
		/// </summary>
		private static String[] XmlTag = new String[]{"XenDesktopPolicy", "SpecialFolder1", "SpecialFolderRedirection"};
		private static int[] XmlType = new int[]{13, 8, 0};
		/// <summary>
		/// Has one entry, matching the class's single field.
		/// </summary>
		private static int[] FieldType = new int[]{0};
	
		public SpecialFolderRedirection() {    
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

		/// <summary>
		/// The name match is case-sensitive, and a null name fails the comparison and returns
		/// false.
		/// </summary>
		public bool setField(String fieldName, bool value) {
			if ("Enabled".Equals(fieldName)) {
				Enabled = value;
				return true;
			} else {
				return false;
			}
		}
		public bool setField(String fieldName, int value) {
			return false;
		}
		public bool setField(String fieldName, Object value) {
			return false;
		}

		/// <summary>
		/// Only "Enabled" can be read. Any other name, null included, throws instead of giving back
		/// a default.
		/// </summary>
		public bool getBooleanField(String fieldName) {
			if ("Enabled".Equals(fieldName)) {
				return Enabled;
			} else {
				throw new java.lang.IllegalArgumentException();
			}
		}
		public int getIntField(String fieldName) {
			throw new java.lang.IllegalArgumentException();
		}
		public int[] getIntArrayField(String fieldName) {
			throw new java.lang.IllegalArgumentException();
		}

		public Object getObjectField(String fieldName) {
			throw new java.lang.IllegalArgumentException();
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
