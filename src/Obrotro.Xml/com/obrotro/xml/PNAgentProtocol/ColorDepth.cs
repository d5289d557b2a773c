/*
 * Holds one color-depth element as a message object that a generic reader and writer fill and read
 * by field name instead of by member access. setField(string, object) either stores the string
 * result of genCastToString in Value or appends it to Options. getObjectField returns the same
 * members under the same names. The bool and int overloads of setField and the typed getters
 * accept no name, because every member here is a string or a string array. An unknown name makes
 * setField return false and makes getObjectField throw IllegalArgumentException.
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
 * Preferred color depth for the session
 */

[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class ColorDepth : com.obrotro.xml.rt.XmlMessage
{
	public string Value;
	/// <summary>
	/// Stays null until the first setField call with the name "Options"; after that it grows by one
	/// entry per call, in call order.
	/// </summary>
	public string[] Options;
	
	// Constructor.
	public ColorDepth() : base()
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
		if (StringImpl.equals("Value", fieldName))
		{
			this.Value = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
			return true;
		}
		else if (StringImpl.equals("Options", fieldName))
		{
			if (this.Options == null)
			{
				this.Options = new string[] { com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value) };
			}
			else
			{
				// Example: with two options stored, count is 2, so a length-3 array is built,
				// indexes 0 and 1 are copied over, and the new string goes into index 2. Duplicate
				// strings are kept.
				int count = this.Options.Length;
				string[] grown = new string[count + 1];
				java.lang.System.arraycopy(this.Options, 0, grown, 0, count);
				grown[count] = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
				this.Options = grown;
			}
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
		if (StringImpl.equals("Value", fieldName))
		{
			return this.Value;
		}
		else if (StringImpl.equals("Options", fieldName))
		{
			return this.Options;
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
