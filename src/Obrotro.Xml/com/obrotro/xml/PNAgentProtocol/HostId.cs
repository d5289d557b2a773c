/*
 * Holds a host identifier element split into its type attribute and its text content, for the
 * generic field-name-based reader and writer. setField(string, object) and getObjectField agree on
 * two names: "type" for the attribute and "HostId" for the text. Both values are stored as the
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
 * Host ID
 */

[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class HostId : com.obrotro.xml.rt.XmlMessage
{
	/* type attribute of the HostId element */
	public string type;
	/* Text content of the HostId element */
	public string Id;
	
	// Constructor.
	public HostId() : base()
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
		if (StringImpl.equals("type", fieldName))
		{
			this.type = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
			return true;
		}
		else if (StringImpl.equals("HostId", fieldName))
		{
			// The text is keyed by the element name "HostId", not the member name "Id". Using "Id"
			// gives false from setField and an exception from getObjectField.
			this.Id = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
			return true;
		}
		return false;
	}

	/// <summary>
	/// No bool or int members exist, so these getters throw IllegalArgumentException for every
	/// name.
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
		if (StringImpl.equals("type", fieldName))
		{
			return this.type;
		}
		else if (StringImpl.equals("HostId", fieldName))
		{
			return this.Id;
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
