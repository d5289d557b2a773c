/*
 * Holds an address string and its addresstype, the same shape as CGPAddress, but content is keyed
 * by the class's own name "ClientAddress". Only the object accessors accept keys. For any other
 * key, and for every key in the boolean, int and int-array forms, setField returns false and the
 * getters throw IllegalArgumentException.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.obrotro.xml.rt;
using com.obrotro.xml.NFuseProtocol;
namespace com.obrotro.xml.NFuseProtocol
{
[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class ClientAddress : XmlMessage
{
	public string addresstype;
	/// <summary>
	/// Set and read under the key "ClientAddress", not "content".
	/// </summary>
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
	/// The addresstype key is checked first. A repeated key overwrites the earlier string, and a
	/// non-string value throws InvalidCastException.
	/// </summary>
	public bool setField(string fieldName, object value)
	{
		if (StringImpl.equals("addresstype", fieldName))
		{
			this.addresstype = (string)value;
			return true;
		}
		if (StringImpl.equals("ClientAddress", fieldName))
		{
			this.content = (string)value;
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
		if (StringImpl.equals("addresstype", fieldName))
		{
			return this.addresstype;
		}
		if (StringImpl.equals("ClientAddress", fieldName))
		{
			return this.content;
		}
		throw new java.lang.IllegalArgumentException();
	}
	[JavaFlags(4227077)]
	[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	public object MemberwiseClone()
	{
		// Shallow copy via base.MemberwiseClone; the ObjectImpl.clone result is discarded.
		ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
}
}
