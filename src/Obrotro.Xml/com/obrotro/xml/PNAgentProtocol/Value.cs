/*
 * Groups three optional values behind the XmlMessage interface: a Percent string, a Dimension
 * object and a Mode string. Marshalling code fills and reads them by name. Only the Object
 * overload of setField accepts anything; the bool and int overloads always return false. Every
 * typed getter except getObjectField always throws.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;
using com.obrotro.xml.rt;
namespace com.obrotro.xml.PNAgentProtocol {
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class Value : XmlMessage {
	
		public String Percent;
		/// <summary>
		/// setField stores the reference it is given, without copying the object.
		/// </summary>
		public Dimension Dimension;
		public String Mode;

		private static String[] XmlTag = new String[]{"SpecialFolder1", "Size", "Percent", "Value", "Value", "Value", "Dimension1", "Dimension", "Mode1", "Mode"};
		private static int[] XmlType = new int[]{8, 0, 0, 0, 18, 22, 10, 15, 10, 15};
		/// <summary>
		/// Has three entries, one per public field.
		/// </summary>
		private static int[] FieldType = new int[]{18, 22, 10};
	
		public Value() {    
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
		/// Dimension is cast to its own type, so a string passed under that name throws
		/// InvalidCastException. The two string fields likewise reject values that are not strings.
		/// Null passes every cast.
		/// </summary>
		public bool setField(String fieldName, Object value) {
			if ("Percent".Equals(fieldName)) {
				Percent = (String) value;
				return true;
			} else if ("Dimension".Equals(fieldName)) {
				Dimension = (Dimension) value;
				return true;
			} else if ("Mode".Equals(fieldName)) {
				Mode = (String) value;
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
		/// Returns whatever was last stored, or null if the field was never set.
		/// </summary>
		public Object getObjectField(String fieldName) {
			if ("Percent".Equals(fieldName)) {
				return Percent;
			} else if ("Dimension".Equals(fieldName)) {
				return Dimension;
			} else if ("Mode".Equals(fieldName)) {
				return Mode;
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
