/*
 * Holds the names and types that describe one server as three strings, set and read by name for
 * generic message code. setField(String, Object) stores ServerName, ServerType or ClientType and
 * returns true, or returns false for any other name. getObjectField reads the same three names and
 * throws IllegalArgumentException for others. Each field holds one value, the last one set.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.NFuseProtocol
{
	/// <summary>Auto generated code.</summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ServerData : com.obrotro.xml.rt.XmlMessage
	{
		public String ServerName;
		
		public String ServerType;
		
		public String ClientType;
		
		private static readonly String[] XmlTag;
		
		private static readonly int[] XmlType;
		
		private static readonly int[] FieldType;
		
		public ServerData()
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
		
		public bool setField(String fieldName, Object value)
		{
			// The names are tested in turn and the first match wins. A name that matches none
			// falls through to false and changes nothing.
			if (com.ms.vjsharp.lang.StringImpl.equals("ServerName", fieldName))
			{
				this.ServerName = (String) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ServerType", fieldName))
			{
				this.ServerType = (String) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientType", fieldName))
			{
				this.ClientType = (String) value;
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
		
		/// <summary>
		/// Returns null for a field that was never set, and a caller cannot tell that apart from a
		/// field explicitly set to null.
		/// </summary>
		public Object getObjectField(String fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("ServerName", fieldName))
			{
				return this.ServerName;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ServerType", fieldName))
			{
				return this.ServerType;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientType", fieldName))
			{
				return this.ClientType;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new Object MemberwiseClone()
		{
			// The copy returned comes from base.MemberwiseClone; the result of
			// ObjectImpl.clone(this) is not used.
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
