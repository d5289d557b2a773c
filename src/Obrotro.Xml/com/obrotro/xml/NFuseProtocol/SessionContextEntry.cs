/*
 * Holds one name-value pair, with the pair's name in name and its text in Value, both reachable by
 * key through the XmlMessage methods. The key "name" addresses name, and the key
 * "SessionContextEntry" addresses Value. Any other key gives false on set and
 * IllegalArgumentException on get.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.NFuseProtocol
{
	/// <summary>Auto generated code.</summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class SessionContextEntry : com.obrotro.xml.rt.XmlMessage
	{
		public String name;
		
		public String Value;
		
		private static readonly String[] XmlTag;
		
		private static readonly int[] XmlType;
		
		private static readonly int[] FieldType;
		
		public SessionContextEntry()
		{
		}
		
		public String[] getXmlTag()
		{
			return XmlTag;
		}
		
		public int[] getXmlType()
		{
			return XmlType;
		}
		
		public int[] getFieldType()
		{
			return FieldType;
		}
		
		/// <summary>
		/// Neither primitive overload matches any name, so both return false and leave the entry
		/// unchanged.
		/// </summary>
		public bool setField(String fieldName, bool value)
		{
			return false;
		}
		
		public bool setField(String fieldName, int value)
		{
			return false;
		}
		
		public bool setField(String fieldName, Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("name", fieldName))
			{
				this.name = (String) value;
				return true;
			}
			// Value has no key of its own; its text is stored and read under the element name
			// SessionContextEntry.
			if (com.ms.vjsharp.lang.StringImpl.equals("SessionContextEntry", fieldName))
			{
				this.Value = (String) value;
				return true;
			}
			return false;
		}
		
		public bool getBooleanField(String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public int getIntField(String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public int[] getIntArrayField(String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public Object getObjectField(String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("name", fieldName))
			{
				return this.name;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("SessionContextEntry", fieldName))
			{
				return this.Value;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new Object MemberwiseClone()
		{
			// The copy comes from base.MemberwiseClone, called after ObjectImpl.clone(this) whose
			// result is dropped. Both string fields are shared, and because strings cannot change
			// in place, the two entries stay independent.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
