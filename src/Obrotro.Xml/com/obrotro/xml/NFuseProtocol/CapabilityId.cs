/*
 * Holds a content string tagged with a type string, each reached by field name. "type" maps to
 * type, and the class's own name "CapabilityId" maps to content. Unknown keys return false from
 * setField and throw IllegalArgumentException from the getters.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.obrotro.xml.rt;
using com.obrotro.xml.NFuseProtocol;
namespace com.obrotro.xml.NFuseProtocol
{
[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class CapabilityId : XmlMessage
{
	public string type;
	/// <summary>
	/// Reached under the key "CapabilityId"; the key "content" is not recognised.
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
	/// <summary>
	/// No boolean or int fields exist, so both value-type overloads return false for every key.
	/// </summary>
	public bool setField(string fieldName, bool value)
	{
		return false;
	}
	public bool setField(string fieldName, int value)
	{
		return false;
	}
	/// <summary>
	/// A non-string value throws InvalidCastException, and a null value is stored as null.
	/// </summary>
	public bool setField(string fieldName, object value)
	{
		if (StringImpl.equals("type", fieldName))
		{
			this.type = (string)value;
			return true;
		}
		if (StringImpl.equals("CapabilityId", fieldName))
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
		if (StringImpl.equals("type", fieldName))
		{
			return this.type;
		}
		// Returns content, which stays null until it is set.
		if (StringImpl.equals("CapabilityId", fieldName))
		{
			return this.content;
		}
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
