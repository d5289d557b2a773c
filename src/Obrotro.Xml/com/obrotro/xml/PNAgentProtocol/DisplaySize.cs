/*
 * Holds a preferred display size: a nested Value message object plus a growing list of option
 * strings. setField(string, object) either casts the value into Value or appends its
 * genCastToString result to Options, and getObjectField gives back the same members by name.
 * Unlike ColorDepth, whose Value is a plain string, this Value is a separate message object, so a
 * reader must build it before calling setField with the name "Value". An unknown name makes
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
 * Preferred display size for the session
 */

[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class DisplaySize : com.obrotro.xml.rt.XmlMessage
{
	public Value Value;
	public string[] Options;
	
	// Constructor.
	public DisplaySize() : base()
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
			// A value of the wrong type throws InvalidCastException here. A later call with the
			// same name replaces the earlier object rather than adding to it.
			this.Value = ((com.obrotro.xml.PNAgentProtocol.Value)value);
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
				// Each append copies the whole array into one that is a slot longer: starting from
				// null, three calls give arrays of length 1, 2 and 3, holding the strings in call
				// order.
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
			// Returns the stored array itself, so writing into it changes this object's options.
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
