/*
 * Carries a logon credential set: an anonymous-user value, a user name, and nested Password and
 * Domain message objects. A generic reader sets each member through setField(string, object) using
 * the member's own name, and a writer reads them back through getObjectField with the same names.
 * String members go through genCastToString, while Password and Domain are stored by cast, so
 * those nested objects must already be built before they are handed in. A name that matches no
 * member makes setField return false and makes getObjectField throw IllegalArgumentException.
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
 * Credentials 
 */

[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class Credentials : com.obrotro.xml.rt.XmlMessage
{
	/* Anonymous user */
	public string AnonymousUser;
	/* User name */
	public string UserName;
	/* Password */
	public Password Password;
	/* Domain */
	public Domain Domain;
	
	// Constructor.
	public Credentials() : base()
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
	/// No member is a bool or an int, so both of these overloads turn down every name with false.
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
		if (StringImpl.equals("AnonymousUser", fieldName))
		{
			this.AnonymousUser = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
			return true;
		}
		else if (StringImpl.equals("UserName", fieldName))
		{
			this.UserName = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
			return true;
		}
		else if (StringImpl.equals("Password", fieldName))
		{
			// The cast throws InvalidCastException when value is of some other type; a null value
			// passes the cast and clears the member.
			this.Password = ((com.obrotro.xml.PNAgentProtocol.Password)value);
			return true;
		}
		else if (StringImpl.equals("Domain", fieldName))
		{
			this.Domain = ((com.obrotro.xml.PNAgentProtocol.Domain)value);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Each typed getter throws IllegalArgumentException for any name, since no member has its
	/// type.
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
		if (StringImpl.equals("AnonymousUser", fieldName))
		{
			return this.AnonymousUser;
		}
		else if (StringImpl.equals("UserName", fieldName))
		{
			return this.UserName;
		}
		else if (StringImpl.equals("Password", fieldName))
		{
			// Returns the nested object itself, not a copy, so changes made through it show in
			// this Credentials.
			return this.Password;
		}
		else if (StringImpl.equals("Domain", fieldName))
		{
			return this.Domain;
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
