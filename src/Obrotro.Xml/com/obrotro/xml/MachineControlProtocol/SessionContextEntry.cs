/*
 * Holds a name string and a content string, read and written through string keys. The key "name"
 * maps to name, and the class's own name "SessionContextEntry" maps to content. Unknown keys make
 * setField return false and make getObjectField throw IllegalArgumentException.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.obrotro.xml.rt;
using com.obrotro.xml.MachineControlProtocol;
namespace com.obrotro.xml.MachineControlProtocol
{
[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class SessionContextEntry : XmlMessage
{
	public string name;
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
		return false;
	}
	public bool setField(string fieldName, int value)
	{
		return false;
	}
	/// <summary>
	/// Both fields are plain assignments, so a repeated key overwrites the earlier value. A value
	/// that is not a string throws InvalidCastException.
	/// </summary>
	public bool setField(string fieldName, object value)
	{
		if (StringImpl.equals("name", fieldName))
		{
			this.name = (string)value;
			return true;
		}
		if (StringImpl.equals("SessionContextEntry", fieldName))
		{
			this.content = (string)value;
			return true;
		}
		return false;
	}
	/// <summary>
	/// There are no boolean, int or int-array fields, so these three getters throw for every key.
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
		if (StringImpl.equals("name", fieldName))
		{
			return this.name;
		}
		if (StringImpl.equals("SessionContextEntry", fieldName))
		{
			return this.content;
		}
		throw new java.lang.IllegalArgumentException();
	}
	[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	[JavaFlags(4227077)]
	public object MemberwiseClone()
	{
		ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
}
}
