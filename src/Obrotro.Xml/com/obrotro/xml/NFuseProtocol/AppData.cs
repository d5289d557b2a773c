/*
 * Holds the fields of one AppData message and lets callers reach them by field name through
 * setField and the get*Field methods. Strings and single child objects are assigned, and a later
 * set overwrites an earlier one. Details, IconData and ClientType are arrays that grow by one on
 * every set. SeqNo is the only int field and is reached only through the int overloads; no field
 * takes a boolean. Keys a method does not list make setField return false and make the getters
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
public sealed class AppData : XmlMessage
{
	public string type;
	public string InName;
	public string FName;
	public Details[] Details;
	public IconData[] IconData;
	/// <summary>
	/// Stays 0 until set through setField(string, int) with the key "SeqNo". The object overload
	/// does not accept this key.
	/// </summary>
	public int SeqNo;
	public DataType DataType;
	public string ServerType;
	/// <summary>
	/// Collects one string per ClientType set, in arrival order.
	/// </summary>
	public string[] ClientType;
	public string RadeOfflineMode;
	public HostId HostId;
	public string SessionId;
	public Permissions Permissions;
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
	/// <summary>
	/// Only "SeqNo" is accepted here. An int passed with any other key, including an object field's
	/// name, returns false and changes nothing.
	/// </summary>
	public bool setField(string fieldName, int value)
	{
		if (StringImpl.equals("SeqNo", fieldName))
		{
			this.SeqNo = value;
			return true;
		}
		return false;
	}
	/// <summary>
	/// Keys are tested in a fixed order and the first match wins. Each branch casts value to the
	/// field's type, so a mismatched value throws InvalidCastException.
	/// </summary>
	public bool setField(string fieldName, object value)
	{
		if (StringImpl.equals("type", fieldName))
		{
			this.type = (string)value;
			return true;
		}
		if (StringImpl.equals("InName", fieldName))
		{
			this.InName = (string)value;
			return true;
		}
		if (StringImpl.equals("FName", fieldName))
		{
			this.FName = (string)value;
			return true;
		}
		if (StringImpl.equals("Details", fieldName))
		{
			// First Details element: the null array is replaced by a one-slot array.
			if (this.Details == null)
			{
				this.Details = new Details[1];
				this.Details[0] = (Details)value;
			}
			else
			{
				// For later elements: with num at 3, a four-slot array receives copies of indexes
				// 0 to 2, value lands at index 3, and the new array then replaces the field.
				int num = this.Details.Length;
				Details[] array = new Details[num + 1];
				java.lang.System.arraycopy(this.Details, 0, array, 0, num);
				array[num] = (Details)value;
				this.Details = array;
			}
			return true;
		}
		if (StringImpl.equals("IconData", fieldName))
		{
			if (this.IconData == null)
			{
				this.IconData = new IconData[1];
				this.IconData[0] = (IconData)value;
			}
			else
			{
				// Same grow-by-one append as Details, so building n icons allocates n arrays.
				int num2 = this.IconData.Length;
				IconData[] array2 = new IconData[num2 + 1];
				java.lang.System.arraycopy(this.IconData, 0, array2, 0, num2);
				array2[num2] = (IconData)value;
				this.IconData = array2;
			}
			return true;
		}
		if (StringImpl.equals("DataType", fieldName))
		{
			this.DataType = (DataType)value;
			return true;
		}
		if (StringImpl.equals("ServerType", fieldName))
		{
			this.ServerType = (string)value;
			return true;
		}
		if (StringImpl.equals("ClientType", fieldName))
		{
			if (this.ClientType == null)
			{
				this.ClientType = new string[1];
				this.ClientType[0] = (string)value;
			}
			else
			{
				int num3 = this.ClientType.Length;
				string[] array3 = new string[num3 + 1];
				java.lang.System.arraycopy(this.ClientType, 0, array3, 0, num3);
				array3[num3] = (string)value;
				this.ClientType = array3;
			}
			return true;
		}
		if (StringImpl.equals("RadeOfflineMode", fieldName))
		{
			this.RadeOfflineMode = (string)value;
			return true;
		}
		if (StringImpl.equals("HostId", fieldName))
		{
			this.HostId = (HostId)value;
			return true;
		}
		if (StringImpl.equals("SessionId", fieldName))
		{
			this.SessionId = (string)value;
			return true;
		}
		if (StringImpl.equals("Permissions", fieldName))
		{
			this.Permissions = (Permissions)value;
			return true;
		}
		return false;
	}
	public bool getBooleanField(string fieldName)
	{
		throw new java.lang.IllegalArgumentException();
	}
	/// <summary>
	/// Mirrors setField(string, int): SeqNo is the only key that does not throw.
	/// </summary>
	public int getIntField(string fieldName)
	{
		if (StringImpl.equals("SeqNo", fieldName))
		{
			return this.SeqNo;
		}
		throw new java.lang.IllegalArgumentException();
	}
	public int[] getIntArrayField(string fieldName)
	{
		throw new java.lang.IllegalArgumentException();
	}
	/// <summary>
	/// Array fields come back as the live array, not a copy, and are null if no element was ever
	/// set.
	/// </summary>
	public object getObjectField(string fieldName)
	{
		if (StringImpl.equals("type", fieldName))
		{
			return this.type;
		}
		if (StringImpl.equals("InName", fieldName))
		{
			return this.InName;
		}
		if (StringImpl.equals("FName", fieldName))
		{
			return this.FName;
		}
		if (StringImpl.equals("Details", fieldName))
		{
			return this.Details;
		}
		if (StringImpl.equals("IconData", fieldName))
		{
			return this.IconData;
		}
		if (StringImpl.equals("DataType", fieldName))
		{
			return this.DataType;
		}
		if (StringImpl.equals("ServerType", fieldName))
		{
			return this.ServerType;
		}
		if (StringImpl.equals("ClientType", fieldName))
		{
			return this.ClientType;
		}
		if (StringImpl.equals("RadeOfflineMode", fieldName))
		{
			return this.RadeOfflineMode;
		}
		if (StringImpl.equals("HostId", fieldName))
		{
			return this.HostId;
		}
		if (StringImpl.equals("SessionId", fieldName))
		{
			return this.SessionId;
		}
		if (StringImpl.equals("Permissions", fieldName))
		{
			return this.Permissions;
		}
		throw new java.lang.IllegalArgumentException();
	}
	[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	[JavaFlags(4227077)]
	public object MemberwiseClone()
	{
		// The result is a shallow copy: arrays and child objects are shared with this instance. An
		// append on either side swaps in a new array and leaves the other side untouched.
		ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
}
}
