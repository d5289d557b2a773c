/*
 * Carries an application-data request. Its single-valued fields are a scope, group, credentials,
 * client name and address, session context and a CRC string. It also has five repeating lists:
 * DesiredDetails, DesiredIconData, AppName, ServerType and ClientType. A caller fills it with
 * repeated setField(string, object) calls, one per value; list fields grow by one element each
 * time and the rest are replaced. getObjectField reads the same twelve names back in the same
 * order of checks and throws IllegalArgumentException for anything else. The bool and int variants
 * refuse every name.
 */
namespace com.obrotro.xml.NFuseProtocol
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestAppData : com.obrotro.xml.rt.XmlMessage
	{
		public Scope Scope;
		/// <summary>
		/// Each array field here is null until its first value arrives. After that it holds values
		/// in the order they were set, duplicates included.
		/// </summary>
		public string[] DesiredDetails;
		public DesiredIconData[] DesiredIconData;
		public string[] AppName;
		public string[] ServerType;
		/// <summary>
		/// In this message ClientType is a list, whereas RequestAddress keeps a single ClientType
		/// string.
		/// </summary>
		public string[] ClientType;
		public Group Group;
		public Credentials Credentials;
		public string ClientName;
		public ClientAddress ClientAddress;
		public SessionContext SessionContext;
		public string CRC;
		/// <summary>
		/// There is one static copy for the class, and getXmlTag, getXmlType and getFieldType
		/// return these arrays without copying.
		/// </summary>
		private static string[] XmlTag;
		private static int[] XmlType;
		private static int[] FieldType;
		public RequestAppData()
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
		/// Returns false for any name, since no field here holds a bool or an int.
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
			// Names are tested one after another and the first match wins. A name that matches
			// none falls through to false at the end.
			if (com.ms.vjsharp.lang.StringImpl.equals("Scope", fieldName))
			{
				this.Scope = (Scope) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("DesiredDetails", fieldName))
			{
				if (this.DesiredDetails == null)
				{
					this.DesiredDetails = new string[] { com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value) };
				}
				else
				{
					// Growth example: if DesiredDetails holds ["a"], count is 1 and grown gets
					// length 2. "a" is copied to index 0 and the new value goes to index 1.
					int count = this.DesiredDetails.Length;
					string[] grown = new string[count + 1];
					java.lang.System.arraycopy(this.DesiredDetails, 0, grown, 0, count);
					grown[count] = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
					this.DesiredDetails = grown;
				}
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("DesiredIconData", fieldName))
			{
				if (this.DesiredIconData == null)
				{
					// List entries of object type are cast rather than converted. A value of the
					// wrong type throws InvalidCastException before the field is reassigned, so
					// the existing array stays as it was.
					this.DesiredIconData = new DesiredIconData[] { (DesiredIconData) value };
				}
				else
				{
					int count = this.DesiredIconData.Length;
					DesiredIconData[] grown = new DesiredIconData[count + 1];
					java.lang.System.arraycopy(this.DesiredIconData, 0, grown, 0, count);
					grown[count] = (DesiredIconData) value;
					this.DesiredIconData = grown;
				}
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("AppName", fieldName))
			{
				if (this.AppName == null)
				{
					this.AppName = new string[] { com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value) };
				}
				else
				{
					int count = this.AppName.Length;
					string[] grown = new string[count + 1];
					java.lang.System.arraycopy(this.AppName, 0, grown, 0, count);
					grown[count] = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
					this.AppName = grown;
				}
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
			if (com.ms.vjsharp.lang.StringImpl.equals("Group", fieldName))
			{
				this.Group = (Group) value;
				return true;
			}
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
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientAddress", fieldName))
			{
				this.ClientAddress = (ClientAddress) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("SessionContext", fieldName))
			{
				this.SessionContext = (SessionContext) value;
				return true;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("CRC", fieldName))
			{
				// CRC is stored as a string through the same conversion as the other text fields,
				// and nothing here checks its content.
				this.CRC = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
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
		/// Returns the live field, so arrays and nested objects come back by reference and edits
		/// made through them change this message.
		/// </summary>
		public object getObjectField(string fieldName)
		{
			if (com.ms.vjsharp.lang.StringImpl.equals("Scope", fieldName))
			{
				return this.Scope;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("DesiredDetails", fieldName))
			{
				return this.DesiredDetails;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("DesiredIconData", fieldName))
			{
				return this.DesiredIconData;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("AppName", fieldName))
			{
				return this.AppName;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ServerType", fieldName))
			{
				return this.ServerType;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientType", fieldName))
			{
				return this.ClientType;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("Group", fieldName))
			{
				return this.Group;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("Credentials", fieldName))
			{
				return this.Credentials;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientName", fieldName))
			{
				return this.ClientName;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("ClientAddress", fieldName))
			{
				return this.ClientAddress;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("SessionContext", fieldName))
			{
				return this.SessionContext;
			}
			if (com.ms.vjsharp.lang.StringImpl.equals("CRC", fieldName))
			{
				return this.CRC;
			}
			// An unmatched name throws here, while setField returns false for the same name.
			throw new java.lang.IllegalArgumentException();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			// The clone is shallow, so both copies share the same list arrays and editing an
			// element in place shows in both. A later setField append on one copy replaces only
			// that copy's array reference.
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
