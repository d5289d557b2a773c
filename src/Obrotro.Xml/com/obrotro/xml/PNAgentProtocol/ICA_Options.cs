/*
 * Groups the session options into one message object: nested DisplaySize, ColorDepth, Audio,
 * TransparentKeyPassthrough and SpecialFolderRedirection objects plus a template-file name string.
 * A reader builds each nested object first and passes it to setField(string, object) under the
 * member's own name, where it is stored by cast; only ICA_TemplateFile goes through
 * genCastToString. A writer reads the same members back through getObjectField. Each name holds a
 * single value, so a second setField call with the same name replaces the first. An unknown name
 * makes setField return false and makes getObjectField throw IllegalArgumentException.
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
 * Session options
 */

[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class ICA_Options : com.obrotro.xml.rt.XmlMessage
{
	/* Preferred display size for the session */
	public DisplaySize DisplaySize;
	/* Preferred color depth for the session */
	public ColorDepth ColorDepth;
	/// <summary>
	/// Null until a setField call with the name "Audio" supplies an object; the members below
	/// behave the same way.
	/// </summary>
	public Audio Audio;
	public string ICA_TemplateFile;
	public TransparentKeyPassthrough TransparentKeyPassthrough;
	public SpecialFolderRedirection SpecialFolderRedirection;
	
	// Constructor.
	public ICA_Options() : base()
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
	/// These overloads return false for every name, since no member is a bool or an int.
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
		// Each name maps to exactly one member, so the order of the branches only affects how many
		// comparisons run.
		if (StringImpl.equals("DisplaySize", fieldName))
		{
			// A value of another type throws InvalidCastException; null passes the cast and clears
			// the member.
			this.DisplaySize = ((com.obrotro.xml.PNAgentProtocol.DisplaySize)value);
			return true;
		}
		else if (StringImpl.equals("ColorDepth", fieldName))
		{
			this.ColorDepth = ((com.obrotro.xml.PNAgentProtocol.ColorDepth)value);
			return true;
		}
		else if (StringImpl.equals("Audio", fieldName))
		{
			this.Audio = ((com.obrotro.xml.PNAgentProtocol.Audio)value);
			return true;
		}
		else if (StringImpl.equals("ICA_TemplateFile", fieldName))
		{
			// The template file is the only plain-string member, so only this branch uses
			// genCastToString.
			this.ICA_TemplateFile = com.ms.vjsharp.lang.__n214b0f1c28eed475ce67c68b.genCastToString(value);
			return true;
		}
		else if (StringImpl.equals("TransparentKeyPassthrough", fieldName))
		{
			this.TransparentKeyPassthrough = ((com.obrotro.xml.PNAgentProtocol.TransparentKeyPassthrough)value);
			return true;
		}
		else if (StringImpl.equals("SpecialFolderRedirection", fieldName))
		{
			this.SpecialFolderRedirection = ((com.obrotro.xml.PNAgentProtocol.SpecialFolderRedirection)value);
			return true;
		}
		return false;
	}

	/// <summary>
	/// The typed getters throw IllegalArgumentException for every name.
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
		// Returns each nested object itself, so changes made to it show through this container.
		if (StringImpl.equals("DisplaySize", fieldName))
		{
			return this.DisplaySize;
		}
		else if (StringImpl.equals("ColorDepth", fieldName))
		{
			return this.ColorDepth;
		}
		else if (StringImpl.equals("Audio", fieldName))
		{
			return this.Audio;
		}
		else if (StringImpl.equals("ICA_TemplateFile", fieldName))
		{
			return this.ICA_TemplateFile;
		}
		else if (StringImpl.equals("TransparentKeyPassthrough", fieldName))
		{
			return this.TransparentKeyPassthrough;
		}
		else if (StringImpl.equals("SpecialFolderRedirection", fieldName))
		{
			return this.SpecialFolderRedirection;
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
