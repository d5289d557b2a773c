/*
 * Gathers the fields of this user-session request: credentials, client name, device id, session
 * context, a Tickets object and two string lists, ServerType and ClientType. Values arrive one at
 * a time through setField(string, object). The two list fields append each value, while the other
 * fields are overwritten. getObjectField returns fields by the same names and throws
 * IllegalArgumentException for any other name. The bool, int and int-array accessors accept no
 * name.
 */
namespace com.obrotro.xml.NFuseProtocol
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestDisconnectUserSessions : com.obrotro.xml.rt.XmlMessage
	{
		public Credentials Credentials;
		public string ClientName;
		public string DeviceId;
		/// <summary>
		/// Both list fields stay null until their first value, and after that they only grow, by
		/// one element per setField call.
		/// </summary>
		public string[] ServerType;
		public string[] ClientType;
		public SessionContext SessionContext;
		public Tickets Tickets;
		/// <summary>
		/// These arrays are static per class, shared by every instance and returned by reference
		/// from the getters.
		/// </summary>
		private static string[] XmlTag;
		private static int[] XmlType;
		private static int[] FieldType;
		public RequestDisconnectUserSessions()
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
		
		/// <summary>
		/// Returns false whatever the name, since no integer field exists.
		/// </summary>
		public bool setField(string fieldName, int value)
		{
			return false;
		}
		
		public bool setField(string fieldName, object value)
		{
			// Credentials, SessionContext and Tickets are cast directly. A value of the wrong type
			// throws InvalidCastException, and a null value clears the field.
			if (com.ms.vjsharp.lang.StringImpl.equals("Credentials", fieldName))
			{
				this.Credentials = (Credentials) value;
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
			if (com.ms.vjsharp.lang.StringImpl.equals("ServerType", fieldName))
			{
				if (this.ServerType == null)
				{
					this.ServerType = new string[] { com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value) };
				}
				else
				{
					// Append by copy: if ServerType holds three entries, grown has length 4.
					// Entries 0 to 2 are copied and the new one goes to index 3.
					int count = this.ServerType.Length;
					string[] grown = new string[count + 1];
					java.lang.System.arraycopy(this.ServerType, 0, grown, 0, count);
					grown[count] = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
					this.ServerType = grown;
				}
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientType", fieldName))
			{
				if (this.ClientType == null)
				{
					this.ClientType = new string[] { com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value) };
				}
				else
				{
					int count = this.ClientType.Length;
					string[] grown = new string[count + 1];
					java.lang.System.arraycopy(this.ClientType, 0, grown, 0, count);
					grown[count] = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
					this.ClientType = grown;
				}
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("SessionContext", fieldName))
			{
				this.SessionContext = (SessionContext) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("Tickets", fieldName))
			{
				this.Tickets = (Tickets) value;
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
		/// Returns the stored reference. List fields come back as the live arrays, or null if they
		/// were never set.
		/// </summary>
		public object getObjectField(string fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("Credentials", fieldName))
			{
				return this.Credentials;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientName", fieldName))
			{
				return this.ClientName;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("DeviceId", fieldName))
			{
				return this.DeviceId;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ServerType", fieldName))
			{
				return this.ServerType;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientType", fieldName))
			{
				return this.ClientType;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("SessionContext", fieldName))
			{
				return this.SessionContext;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("Tickets", fieldName))
			{
				return this.Tickets;
			}
			// An unrecognised name is an error here, although setField merely returns false for
			// it.
			throw new java.lang.IllegalArgumentException();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public object MemberwiseClone()
		{
			// The copy returned is shallow, so Credentials, SessionContext, Tickets and the
			// current list arrays are shared with the original.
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
