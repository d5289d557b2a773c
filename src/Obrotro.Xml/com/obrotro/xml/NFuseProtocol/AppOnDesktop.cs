/*
 * Wraps a single boolean that can be read and written only through the bool overloads with the key
 * "value". Every object and int accessor rejects all keys: setField returns false and the getters
 * throw IllegalArgumentException.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.obrotro.xml.rt;
using com.obrotro.xml.NFuseProtocol;
namespace com.obrotro.xml.NFuseProtocol
{
[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class AppOnDesktop : XmlMessage
{
	public bool value;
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
	/// <summary>
	/// Any key other than "value" leaves the flag unchanged and returns false.
	/// </summary>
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
	/// <summary>
	/// There are no object fields, so even "value" is refused here.
	/// </summary>
	public bool setField(string fieldName, object value)
	{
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
	public int getIntField(string fieldName)
	{
		throw new java.lang.IllegalArgumentException();
	}
	public int[] getIntArrayField(string fieldName)
	{
		throw new java.lang.IllegalArgumentException();
	}
	/// <summary>
	/// Throws for every key, including "value", which can be reached only through getBooleanField.
	/// </summary>
	public object getObjectField(string fieldName)
	{
		throw new java.lang.IllegalArgumentException();
	}
	[JavaFlags(4227077)]
	[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	public object MemberwiseClone()
	{
		ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
}
}
