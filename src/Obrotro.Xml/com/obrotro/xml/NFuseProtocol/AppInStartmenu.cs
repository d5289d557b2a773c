/*
 * Holds a boolean flag, a root string and a content string, each reached by field name. The bool
 * overloads handle only "value". The object overloads map "root" to root and the class's own name
 * "AppInStartmenu" to content. Other keys return false from setField and throw
 * IllegalArgumentException from the getters.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.obrotro.xml.rt;
using com.obrotro.xml.NFuseProtocol;
namespace com.obrotro.xml.NFuseProtocol
{
[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class AppInStartmenu : XmlMessage
{
	/// <summary>
	/// False until set through setField(string, bool). The object overload does not accept this
	/// key.
	/// </summary>
	public bool value;
	public string root;
	public string content;
	private static string[] XmlTag;
	private static int[] XmlType;
	private static int[] FieldType;
	[JavaFlags(4227073)]
	public override string ToString()
	{
		return ObjectImpl.jloToString(this);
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
		if (StringImpl.equals("value", fieldName))
		{
			this.value = value;
			return true;
		}
		return false;
	}
	public bool setField(string fieldName, int value)
	{
		return false;
	}
	public bool setField(string fieldName, object value)
	{
		if (StringImpl.equals("root", fieldName))
		{
			this.root = (string)value;
			return true;
		}
		// The key is the class name, not "content"; passing "content" returns false.
		if (StringImpl.equals("AppInStartmenu", fieldName))
		{
			this.content = (string)value;
			return true;
		}
		return false;
	}
	public bool getBooleanField(string fieldName)
	{
		if (StringImpl.equals("value", fieldName))
		{
			return this.value;
		}
		throw new java.lang.IllegalArgumentException();
	}
	/// <summary>
	/// No int fields exist, so every key throws.
	/// </summary>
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
		if (StringImpl.equals("root", fieldName))
		{
			return this.root;
		}
		if (StringImpl.equals("AppInStartmenu", fieldName))
		{
			return this.content;
		}
		throw new java.lang.IllegalArgumentException();
	}
	[JavaFlags(4227077)]
	[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	public object MemberwiseClone()
	{
		// The copy is shallow and shares the string references.
		ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
}
}
