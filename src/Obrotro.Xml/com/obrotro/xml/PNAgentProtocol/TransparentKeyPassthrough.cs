/*
 * Carries a string Value and a growing list of string Options behind the XmlMessage field-by-name
 * interface. Each setField call for "Options" appends to the list instead of replacing it, so
 * repeated calls build the list in call order. The only setter that does anything is the Object
 * overload. Of the getters, only getObjectField returns a value; the typed ones always throw.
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
	public sealed class TransparentKeyPassthrough : XmlMessage {
	
		public String Value;
		public String[] Options;

		private static String[] XmlTag = new String[]{"XenDesktopPolicy", "TransparentKeyPassthrough1", "TransparentKeyPassthrough", "Options1", "Options"};
		private static int[] XmlType = new int[]{13, 8, 0, 9, 3};
		/// <summary>
		/// Has two entries, one per public field.
		/// </summary>
		private static int[] FieldType = new int[]{18, 34};
	
		public TransparentKeyPassthrough() {    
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
		/// Both branches cast with (String), so a value that is not a string throws
		/// InvalidCastException, while null is stored as it is.
		/// </summary>
		public bool setField(String fieldName, Object value) {
			if ("Value".Equals(fieldName)) {
				Value = (String) value;
				return true;
			} else if ("Options".Equals(fieldName)) {
				// The first item goes into a new one-slot array. Each later item copies the old
				// array into one that is one slot longer, so adding n items copies O(n²) elements
				// in total. For example, [a,b] plus c becomes [a,b,c]. Nothing here clears
				// Options, so an instance that is reused keeps its earlier items.
				if (Options == null) {
					int vsiz;
					vsiz = 1;
					String[] rslt = new String[vsiz];
					rslt[0] = (String) value;
					Options = rslt;
				} else {
					int osz = Options.Length;
					int vsiz = osz + 1;
					String[] rslt = new String[vsiz];
					java.lang.System.arraycopy(Options, 0, (System.Array) rslt, 0, osz);
					rslt[osz] = (String) value;
					Options = rslt;
				}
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

		public Object getObjectField(String fieldName) {
			if ("Value".Equals(fieldName)) {
				return Value;
			} else if ("Options".Equals(fieldName)) {
				// Returns the stored array itself, not a copy, so changes the caller makes show up
				// in this object.
				return Options;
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
