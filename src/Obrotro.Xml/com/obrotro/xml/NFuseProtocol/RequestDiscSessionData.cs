/*
 * Holds the four single-valued fields of this request message: a scope, a client name, a device id
 * and credentials. setField(string, object) replaces the matching field on each call, so setting a
 * name twice keeps only the last value, and it returns false for names it does not know.
 * getObjectField reads the same four names and throws IllegalArgumentException otherwise. The bool
 * and int accessors recognise no name.
 */
namespace com.obrotro.xml.NFuseProtocol
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestDiscSessionData : com.obrotro.xml.rt.XmlMessage
	{
		public Scope Scope;
		public string ClientName;
		public string DeviceId;
		public Credentials Credentials;
		private static string[] XmlTag;
		private static int[] XmlType;
		private static int[] FieldType;
		public RequestDiscSessionData()
		{
		}
		public string[] getXmlTag()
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
		
		public bool setField(string fieldName, bool value)
		{
			return false;
		}
		
		public bool setField(string fieldName, int value)
		{
			return false;
		}
		
		public bool setField(string fieldName, object value)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("Scope", fieldName))
			{
				// Scope and Credentials are cast, so their values must already be of those types,
				// while the string fields go through genCastToString instead.
				this.Scope = (Scope) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientName", fieldName))
			{
				this.ClientName = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("DeviceId", fieldName))
			{
				this.DeviceId = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("Credentials", fieldName))
			{
				this.Credentials = (Credentials) value;
				return true;
			}
			return false;
		}
		
		public bool getBooleanField(string fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public int getIntField(string fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public int[] getIntArrayField(string fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public object getObjectField(string fieldName)
		{
			// Lookups run in the same order as in setField, and an unknown name reaches the throw
			// below.
			if (com.ms.vjsharp.lang.StringImpl.equals("Scope", fieldName))
			{
				return this.Scope;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientName", fieldName))
			{
				return this.ClientName;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("DeviceId", fieldName))
			{
				return this.DeviceId;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("Credentials", fieldName))
			{
				return this.Credentials;
			}
			throw new java.lang.IllegalArgumentException();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public object MemberwiseClone()
		{
			// The result is the shallow copy from base.MemberwiseClone, which shares the Scope and
			// Credentials objects with the original.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
