/*
 * Holds a server address string and its addresstype attribute, exposed for generic access by name.
 * setField and getObjectField accept only "addresstype" and "ServerAddress", and the second key
 * reads or writes the Value field. Any other name gives false on set and IllegalArgumentException
 * on get.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.NFuseProtocol
{
	/// <summary>Auto generated code.</summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ServerAddress : com.obrotro.xml.rt.XmlMessage
	{
		public String addresstype;
		
		public String Value;
		
		private static readonly String[] XmlTag;
		
		private static readonly int[] XmlType;
		
		private static readonly int[] FieldType;
		
		public ServerAddress()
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
		/// Both primitive overloads return false for every name, because this class has no bool or
		/// int field.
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
			if (com.ms.vjsharp.lang.StringImpl.equals("addresstype", fieldName))
			{
				this.addresstype = (String) value;
				return true;
			}
			// The element's own name addresses Value, so a string set under "ServerAddress" comes
			// back from getObjectField under that same key.
			if (com.ms.vjsharp.lang.StringImpl.equals("ServerAddress", fieldName))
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
			if (com.ms.vjsharp.lang.StringImpl.equals("addresstype", fieldName))
			{
				return this.addresstype;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ServerAddress", fieldName))
			{
				return this.Value;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new Object MemberwiseClone()
		{
			// Returns a shallow copy made by base.MemberwiseClone. Both fields are strings, which
			// cannot change in place, so the copy and the original stay independent.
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
