/*
 * Holds one AppDataSet message: a Scope, any number of AppData and ClientCookie children, and
 * several string and MPSError fields, all reached by field name through setField and
 * getObjectField. The two array fields grow by one on each set, while the rest are overwritten. It
 * has no boolean or int fields. Those overloads of setField return false, and those getters throw
 * IllegalArgumentException, for every key.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.obrotro.xml.rt;
using com.obrotro.xml.NFuseProtocol;
namespace com.obrotro.xml.NFuseProtocol
{
[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
public sealed class AppDataSet : XmlMessage
{
	public Scope Scope;
	/// <summary>
	/// Null until the first AppData is set. After that, each set replaces it with a copy one
	/// element longer, keeping arrival order.
	/// </summary>
	public AppData[] AppData;
	public ClientCookie[] ClientCookie;
	public string RadeLicenseType;
	public string ErrorId;
	public string BrowserError;
	public MPSError MPSError;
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
	/// Unknown keys return false and change nothing. A value of the wrong type for a known key
	/// throws InvalidCastException.
	/// </summary>
	public bool setField(string fieldName, object value)
	{
		if (StringImpl.equals("Scope", fieldName))
		{
			this.Scope = (Scope)value;
			return true;
		}
		if (StringImpl.equals("AppData", fieldName))
		{
			if (this.AppData == null)
			{
				this.AppData = new AppData[1];
				this.AppData[0] = (AppData)value;
			}
			else
			{
				// With one AppData stored, num is 1: a two-slot array gets the old element at
				// index 0 and value at index 1.
				int num = this.AppData.Length;
				AppData[] array = new AppData[num + 1];
				java.lang.System.arraycopy(this.AppData, 0, array, 0, num);
				array[num] = (AppData)value;
				this.AppData = array;
			}
			return true;
		}
		if (StringImpl.equals("ClientCookie", fieldName))
		{
			if (this.ClientCookie == null)
			{
				this.ClientCookie = new ClientCookie[1];
				this.ClientCookie[0] = (ClientCookie)value;
			}
			else
			{
				int num2 = this.ClientCookie.Length;
				ClientCookie[] array2 = new ClientCookie[num2 + 1];
				java.lang.System.arraycopy(this.ClientCookie, 0, array2, 0, num2);
				array2[num2] = (ClientCookie)value;
				this.ClientCookie = array2;
			}
			return true;
		}
		// Scalar fields are simply overwritten, so the last value set for a key wins.
		if (StringImpl.equals("RadeLicenseType", fieldName))
		{
			this.RadeLicenseType = (string)value;
			return true;
		}
		if (StringImpl.equals("ErrorId", fieldName))
		{
			this.ErrorId = (string)value;
			return true;
		}
		if (StringImpl.equals("BrowserError", fieldName))
		{
			this.BrowserError = (string)value;
			return true;
		}
		if (StringImpl.equals("MPSError", fieldName))
		{
			this.MPSError = (MPSError)value;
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
		if (StringImpl.equals("Scope", fieldName))
		{
			return this.Scope;
		}
		// Returns the live array, or null if no AppData was ever set.
		if (StringImpl.equals("AppData", fieldName))
		{
			return this.AppData;
		}
		if (StringImpl.equals("ClientCookie", fieldName))
		{
			return this.ClientCookie;
		}
		if (StringImpl.equals("RadeLicenseType", fieldName))
		{
			return this.RadeLicenseType;
		}
		if (StringImpl.equals("ErrorId", fieldName))
		{
			return this.ErrorId;
		}
		if (StringImpl.equals("BrowserError", fieldName))
		{
			return this.BrowserError;
		}
		if (StringImpl.equals("MPSError", fieldName))
		{
			return this.MPSError;
		}
		throw new java.lang.IllegalArgumentException();
	}
	[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	[JavaFlags(4227077)]
	public object MemberwiseClone()
	{
		// Shallow copy: the clone shares child objects and arrays with this instance.
		ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
}
}
