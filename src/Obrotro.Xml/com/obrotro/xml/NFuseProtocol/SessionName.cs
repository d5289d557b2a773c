/*
 * Identifies a session by three values: an InName string, a HostId object and a SessionId string,
 * each set and read by name for generic message code. setField(String, Object) casts the value to
 * the field's type and stores it, returning false for unknown names. getObjectField returns the
 * stored value and throws IllegalArgumentException for unknown names. All three fields hold one
 * value each, so a repeated call replaces the earlier value.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.NFuseProtocol
{
	/// <summary>Auto generated code.</summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class SessionName : com.obrotro.xml.rt.XmlMessage
	{
		public String InName;
		
		public HostId HostId;
		
		public String SessionId;
		
		private static readonly String[] XmlTag;
		
		private static readonly int[] XmlType;
		
		private static readonly int[] FieldType;
		
		public SessionName()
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
			if (com.ms.vjsharp.lang.StringImpl.equals("InName", fieldName))
			{
				this.InName = (String) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("HostId", fieldName))
			{
				// Only a HostId or null is accepted here. Any other object makes the cast throw
				// InvalidCastException, and HostId keeps its earlier value.
				this.HostId = (HostId) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("SessionId", fieldName))
			{
				this.SessionId = (String) value;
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
			if (com.ms.vjsharp.lang.StringImpl.equals("InName", fieldName))
			{
				return this.InName;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("HostId", fieldName))
			{
				return this.HostId;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("SessionId", fieldName))
			{
				return this.SessionId;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new Object MemberwiseClone()
		{
			// The returned shallow copy holds the same HostId instance as this object, not a copy
			// of it.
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
