/*
 * Holds a password element as its encoding attribute and its text content, for the generic
 * field-name-based reader and writer. setField(string, object) and getObjectField agree on two
 * names: "encoding" for the attribute and "Password" for the text. Both values are stored as the
 * genCastToString result. Any other name makes setField return false and makes getObjectField
 * throw IllegalArgumentException.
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
 * Password
 */

[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class Password : com.obrotro.xml.rt.XmlMessage
{
	/* Encoding of the password */
	public string encoding;
	/* Text content of the Password element */
	public string Text;
	
	// Constructor.
	public Password() : base()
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
		if (StringImpl.equals("encoding", fieldName))
		{
			this.encoding = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
			return true;
		}
		else if (StringImpl.equals("Password", fieldName))
		{
			// The text is reached under the element name "Password". The member name "Text"
			// matches no branch, so setField returns false and getObjectField throws.
			this.Text = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
			return true;
		}
		return false;
	}

	/// <summary>
	/// No bool or int members exist, so these getters throw for every name.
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
		if (StringImpl.equals("encoding", fieldName))
		{
			return this.encoding;
		}
		else if (StringImpl.equals("Password", fieldName))
		{
			return this.Text;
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
