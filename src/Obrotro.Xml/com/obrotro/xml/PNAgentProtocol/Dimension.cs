/*
 * Holds a display width and height, both kept as strings, for the generic field-name-based reader
 * and writer. setField(string, object) matches "Width" or "Height" exactly, stores the
 * genCastToString result and returns true. getObjectField returns the same two members under the
 * same names and throws IllegalArgumentException for any other name, so the two methods form a
 * matching pair. Nothing here converts the strings to numbers.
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
 * Preferred display size for the session; consists of two parameters
 */

[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class Dimension : com.obrotro.xml.rt.XmlMessage
{
	/* Display width */
	public string Width;
	/* Display height */
	public string Height;
	
	// Constructor.
	public Dimension() : base()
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
		// Names are matched exactly against the literal, so "width" in lower case falls through
		// every branch and the method returns false.
		if (StringImpl.equals("Width", fieldName))
		{
			this.Width = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
			return true;
		}
		else if (StringImpl.equals("Height", fieldName))
		{
			this.Height = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
			return true;
		}
		return false;
	}

	/// <summary>
	/// All three typed getters reject every name, because both members are strings.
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
		if (StringImpl.equals("Width", fieldName))
		{
			return this.Width;
		}
		else if (StringImpl.equals("Height", fieldName))
		{
			return this.Height;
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
