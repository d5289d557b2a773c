/*
 * Represents the top-level resource request: the requested resource, the client's type, name and
 * address, the logon method, credentials, host and session identifiers, cookies and session
 * options. A generic reader fills it through setField(string, object) one element at a time, and a
 * writer reads it through getObjectField; both are keyed by the member's own name. Plain strings
 * are stored as the genCastToString result, nested objects are stored by cast, and the two array
 * members, ClientType and ClientCookie, gain one entry per call. An unknown name makes setField
 * return false and makes getObjectField throw IllegalArgumentException.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.obrotro.xml.PNAgentProtocol
{
    #region Using Directives
using java.lang;
using com.obrotro.xml.rt;

#endregion

/**
 * PNAgent resource request
 */

[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class PNAgentResourceRequest : com.obrotro.xml.rt.XmlMessage
{
	/* Name of the requested resource */
	public string Resource;
	/* Client device type */
	public string[] ClientType;
	/// <summary>
	/// Built separately and handed in whole through setField with the name "Credentials".
	/// </summary>
	public Credentials Credentials;
	/* Host ID */
	public HostId HostId;
	public string SessionId;
	/* Client device name */
	public string ClientName;
	/* Address of the client device */
	public string ClientAddress;
	/* Logon method used */
	public string LogonMethod;
	/// <summary>
	/// Null until the first "ClientCookie" call; each later call adds one cookie at the end.
	/// </summary>
	public ClientCookie[] ClientCookie;
	public ICA_Options ICA_Options;
	
	// Constructor.
	public PNAgentResourceRequest() : base()
	{
	}

	static private string[] XmlTag;
	static private int[] XmlType;
	static private int[] FieldType;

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
	/// No member is a bool or an int, so both overloads reject every name.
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
		if (StringImpl.equals("Resource", fieldName))
		{
			this.Resource = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
			return true;
		}
		else if (StringImpl.equals("ClientType", fieldName))
		{
			// The array starts unset, so the first call creates a one-element array instead of
			// copying.
			if (this.ClientType == null)
			{
				this.ClientType = new string[] { com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value) };
			}
			else
			{
				// Example: with ["a", "b"] stored, count is 2, so a length-3 array receives both
				// copied entries plus the new string at index 2, giving ["a", "b", new].
				// Duplicates are kept.
				int count = this.ClientType.Length;
				string[] grown = new string[count + 1];
				java.lang.System.arraycopy(this.ClientType, 0, grown, 0, count);
				grown[count] = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				this.ClientType = grown;
			}
			return true;
		}
		else if (StringImpl.equals("Credentials", fieldName))
		{
			// A later call with the same name replaces the stored object.
			this.Credentials = ((com.obrotro.xml.PNAgentProtocol.Credentials)value);
			return true;
		}
		else if (StringImpl.equals("HostId", fieldName))
		{
			this.HostId = ((com.obrotro.xml.PNAgentProtocol.HostId)value);
			return true;
		}
		else if (StringImpl.equals("SessionId", fieldName))
		{
			this.SessionId = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
			return true;
		}
		else if (StringImpl.equals("ClientName", fieldName))
		{
			this.ClientName = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
			return true;
		}
		else if (StringImpl.equals("ClientAddress", fieldName))
		{
			this.ClientAddress = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
			return true;
		}
		else if (StringImpl.equals("LogonMethod", fieldName))
		{
			this.LogonMethod = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
			return true;
		}
		else if (StringImpl.equals("ClientCookie", fieldName))
		{
			if (this.ClientCookie == null)
			{
				// The cast throws InvalidCastException for any other type; a null value passes the
				// cast and is stored as a null entry.
				this.ClientCookie = new com.obrotro.xml.PNAgentProtocol.ClientCookie[] { ((com.obrotro.xml.PNAgentProtocol.ClientCookie)value) };
			}
			else
			{
				// This uses the same grow-by-one copy as ClientType, so n cookies cost n array
				// allocations and about n squared over two element copies in total.
				int count = this.ClientCookie.Length;
				com.obrotro.xml.PNAgentProtocol.ClientCookie[] grown = new com.obrotro.xml.PNAgentProtocol.ClientCookie[count + 1];
				java.lang.System.arraycopy(this.ClientCookie, 0, grown, 0, count);
				grown[count] = ((com.obrotro.xml.PNAgentProtocol.ClientCookie)value);
				this.ClientCookie = grown;
			}
			return true;
		}
		else if (StringImpl.equals("ICA_Options", fieldName))
		{
			this.ICA_Options = ((com.obrotro.xml.PNAgentProtocol.ICA_Options)value);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Each typed getter throws IllegalArgumentException for any name.
	/// </summary>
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
		if (StringImpl.equals("Resource", fieldName))
		{
			return this.Resource;
		}
		else if (StringImpl.equals("ClientType", fieldName))
		{
			// Returns the stored array itself, not a copy, so changes made by a caller show in
			// this request.
			return this.ClientType;
		}
		else if (StringImpl.equals("Credentials", fieldName))
		{
			return this.Credentials;
		}
		else if (StringImpl.equals("HostId", fieldName))
		{
			return this.HostId;
		}
		else if (StringImpl.equals("SessionId", fieldName))
		{
			return this.SessionId;
		}
		else if (StringImpl.equals("ClientName", fieldName))
		{
			return this.ClientName;
		}
		else if (StringImpl.equals("ClientAddress", fieldName))
		{
			return this.ClientAddress;
		}
		else if (StringImpl.equals("LogonMethod", fieldName))
		{
			return this.LogonMethod;
		}
		else if (StringImpl.equals("ClientCookie", fieldName))
		{
			return this.ClientCookie;
		}
		else if (StringImpl.equals("ICA_Options", fieldName))
		{
			return this.ICA_Options;
		}
		throw new java.lang.IllegalArgumentException();
	}
	[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	public object MemberwiseClone()
	{
		com.ms.vjsharp.lang.ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
	[JavaFlags(4227073)]
	public override string ToString()
	{
		return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
	}
}
}
