/*
 * Represents an address request built from a name, client and server addresses, credentials, a
 * client type, a retry key and two repeating lists, exposed through the by-name XmlMessage
 * accessors. setField(string, object) checks the name against each field in turn. Single-valued
 * fields are overwritten on each call, while Flags and ClientCookie gain one element per call.
 * getObjectField recognises the same names and throws IllegalArgumentException for any other,
 * whereas setField just returns false. The bool and int overloads recognise no name.
 */
using System;
namespace com.obrotro.xml.NFuseProtocol
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestAddress : com.obrotro.xml.rt.XmlMessage
	{
		public Name Name;
		public string ClientName;
		public ClientAddress ClientAddress;
		public ServerAddress ServerAddress;
		public string[] Flags;
		public Credentials Credentials;
		public string ClientType;
		public ClientCookie[] ClientCookie;
		public string RetryKey;
		/// <summary>
		/// These arrays are static and shared by all instances, and the getters return them by
		/// reference.
		/// </summary>
		private static string[] XmlTag;
		private static int[] XmlType;
		private static int[] FieldType;
		public RequestAddress()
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
		
		/// <summary>
		/// Always false, because no field of this message is boolean or integer, so every name is
		/// refused.
		/// </summary>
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
			if (com.ms.vjsharp.lang.StringImpl.equals("Name", fieldName))
			{
				// This is a direct cast. A value of another type throws InvalidCastException,
				// while null is stored as null.
				this.Name = (Name) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientName", fieldName))
			{
				this.ClientName = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientAddress", fieldName))
			{
				this.ClientAddress = (ClientAddress) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ServerAddress", fieldName))
			{
				this.ServerAddress = (ServerAddress) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("Flags", fieldName))
			{
				// Flags starts null and becomes a one-element array on the first call. Each later
				// call copies into an array one longer, so n calls copy about n squared over two
				// elements in total.
				if (this.Flags == null)
				{
					this.Flags = new string[] { com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value) };
				}
				else
				{
					int count = this.Flags.Length;
					string[] grown = new string[count + 1];
					java.lang.System.arraycopy(this.Flags, 0, grown, 0, count);
					grown[count] = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
					this.Flags = grown;
				}
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("Credentials", fieldName))
			{
				this.Credentials = (Credentials) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientType", fieldName))
			{
				this.ClientType = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientCookie", fieldName))
			{
				if (this.ClientCookie == null)
				{
					// ClientCookie values are cast, not converted, so each element must already be
					// a ClientCookie.
					this.ClientCookie = new ClientCookie[] { (ClientCookie) value };
				}
				else
				{
					int count = this.ClientCookie.Length;
					ClientCookie[] grown = new ClientCookie[count + 1];
					java.lang.System.arraycopy(this.ClientCookie, 0, grown, 0, count);
					grown[count] = (ClientCookie) value;
					this.ClientCookie = grown;
				}
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("RetryKey", fieldName))
			{
				this.RetryKey = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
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
		
		/// <summary>
		/// Arrays are returned by reference, so changing an element of the returned Flags or
		/// ClientCookie array changes this message.
		/// </summary>
		public object getObjectField(string fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("Name", fieldName))
			{
				return this.Name;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientName", fieldName))
			{
				return this.ClientName;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientAddress", fieldName))
			{
				return this.ClientAddress;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ServerAddress", fieldName))
			{
				return this.ServerAddress;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("Flags", fieldName))
			{
				return this.Flags;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("Credentials", fieldName))
			{
				return this.Credentials;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientType", fieldName))
			{
				return this.ClientType;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientCookie", fieldName))
			{
				return this.ClientCookie;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("RetryKey", fieldName))
			{
				return this.RetryKey;
			}
			// Unlike setField, which returns false, this method treats an unrecognised name as an
			// error.
			throw new java.lang.IllegalArgumentException();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public object MemberwiseClone()
		{
			// The copy returned is the shallow one made by base.MemberwiseClone, so nested objects
			// and arrays are shared with the original.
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
