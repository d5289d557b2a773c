/*
 * Holds one scope value and its two attributes, all read and written by name through the
 * XmlMessage methods. The text itself is stored in Value but is addressed by the key "Scope",
 * while traverse and type use their own field names. Every field is a single string, so repeated
 * setField calls overwrite, and no field takes a bool or int.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.NFuseProtocol
{
	/// <summary>Auto generated code.</summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class Scope : com.obrotro.xml.rt.XmlMessage
	{
		public String traverse;
		
		public String type;
		
		public String Value;
		
		private static readonly String[] XmlTag;
		
		private static readonly int[] XmlType;
		
		private static readonly int[] FieldType;
		
		public Scope()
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
		
		public bool setField(String fieldName, bool value)
		{
			return false;
		}
		
		public bool setField(String fieldName, int value)
		{
			return false;
		}
		
		/// <summary>
		/// The value is cast with (String), so a non-string value throws InvalidCastException. A
		/// null value is stored as null and the call still returns true.
		/// </summary>
		public bool setField(String fieldName, Object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("traverse", fieldName))
			{
				this.traverse = (String) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("type", fieldName))
			{
				this.type = (String) value;
				return true;
			}
			// The key is Scope, not Value, so setField("Value", x) returns false and
			// getObjectField("Value") throws.
			if (com.ms.vjsharp.lang.StringImpl.equals("Scope", fieldName))
			{
				this.Value = (String) value;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// There is no bool field, so this throws IllegalArgumentException for every name,
		/// including the three names setField accepts.
		/// </summary>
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
			if (com.ms.vjsharp.lang.StringImpl.equals("traverse", fieldName))
			{
				return this.traverse;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("type", fieldName))
			{
				return this.type;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("Scope", fieldName))
			{
				return this.Value;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new Object MemberwiseClone()
		{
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
