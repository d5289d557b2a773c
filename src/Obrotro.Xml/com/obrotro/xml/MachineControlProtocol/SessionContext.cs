/*
 * Holds a growing list of SessionContextEntry objects behind string-keyed accessors. setField with
 * the key "SessionContextEntry" appends one entry, and getObjectField with that key returns the
 * array. Other keys make setField return false and make the getters throw
 * IllegalArgumentException.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.obrotro.xml.rt;
using com.obrotro.xml.MachineControlProtocol;
namespace com.obrotro.xml.MachineControlProtocol
{
[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class SessionContext : XmlMessage
{
	public SessionContextEntry[] SessionContextEntry;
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
	/// Appends rather than replaces. With two entries stored, a call copies both into a new
	/// three-slot array and puts value at index 2. A null value becomes a null element.
	/// </summary>
	public bool setField(string fieldName, object value)
	{
		if (StringImpl.equals("SessionContextEntry", fieldName))
		{
			if (this.SessionContextEntry == null)
			{
				this.SessionContextEntry = new SessionContextEntry[1];
				this.SessionContextEntry[0] = (SessionContextEntry)value;
			}
			else
			{
				int num = this.SessionContextEntry.Length;
				SessionContextEntry[] array = new SessionContextEntry[num + 1];
				java.lang.System.arraycopy(this.SessionContextEntry, 0, array, 0, num);
				array[num] = (SessionContextEntry)value;
				this.SessionContextEntry = array;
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
		if (StringImpl.equals("SessionContextEntry", fieldName))
		{
			// Returns the stored array itself, not a copy.
			return this.SessionContextEntry;
		}
		throw new java.lang.IllegalArgumentException();
	}
	[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	[JavaFlags(4227077)]
	public object MemberwiseClone()
	{
		// The copy returned is the shallow one from base.MemberwiseClone. It shares the entry
		// array with this object until either side appends.
		ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
}
}
