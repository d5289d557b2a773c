/*
 * Models a message of five strings, a UserId and a growable list of AppInfo entries, all accessed
 * by tag name. The parallel XmlTag, XmlType and FieldType tables describe the seven fields in
 * index order. setField replaces scalar fields but treats AppInfo as repeating: each call appends
 * one element, so repeated AppInfo tags build the array in arrival order. getObjectField returns
 * the current values, including the array itself.
 */
using System;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;
using com.ms.vjsharp.cor;
using com.obrotro.xml.rt;

namespace com.obrotro.xml.RadeProtocol
{
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestResetSession : XmlMessage
	{
		public String Routing;
		public String SessionId;
		public String ClientId;
		public String ClientName;
		public String LicenseType;
		public UserId UserId;
		public AppInfo[] AppInfo;

		static private String[] XmlTag = {
			"Routing",
			"SessionId",
			"ClientId",
			"ClientName",
			"LicenseType",
			"UserId",
			"AppInfo",
		};

		static private int[] XmlType = {
			0,
			0,
			0,
			0,
			0,
			0,
			0,
		};

		/// <summary>
		/// Positions 5 and 6 (UserId and AppInfo) hold a different code from the five string fields
		/// before them. Keep this order matched to XmlTag.
		/// </summary>
		static private int[] FieldType = {
			4,
			4,
			4,
			4,
			4,
			5,
			5,
		};

		public RequestResetSession()
		{
		}

		public String[] getXmlTag()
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

		public bool setField(String fieldName, bool value)
		{
			return false;
		}

		public bool setField(String fieldName, int value)
		{
			return false;
		}

		public bool setField(String fieldName, Object value)
		{
			if ("Routing".Equals(fieldName))
			{
				Routing = (String)value;
				return true;
			}
			if ("SessionId".Equals(fieldName))
			{
				SessionId = (String)value;
				return true;
			}
			if ("ClientId".Equals(fieldName))
			{
				ClientId = (String)value;
				return true;
			}
			if ("ClientName".Equals(fieldName))
			{
				ClientName = (String)value;
				return true;
			}
			if ("LicenseType".Equals(fieldName))
			{
				LicenseType = (String)value;
				return true;
			}
			if ("UserId".Equals(fieldName))
			{
				UserId = (UserId)value;
				return true;
			}
			// Repeated calls add to the array instead of overwriting it, and a null value is
			// appended as a null element. Example: with two elements already held, num is 2, so a
			// three-slot array receives the old pair in slots 0 and 1 and the new value in slot 2.
			// Each append allocates a new array and copies into it, replacing the old array
			// instead of changing it, so a shallow clone's array is not affected.
			if ("AppInfo".Equals(fieldName))
			{
				if (AppInfo == null)
				{
					AppInfo[] appInfos = new AppInfo[1];
					appInfos[0] = (AppInfo)value;
					AppInfo = appInfos;
				}
				else
				{
					int num = AppInfo.Length;
					AppInfo[] array = new AppInfo[num + 1];
					java.lang.System.arraycopy(AppInfo, 0, array, 0, num);
					array[num] = (AppInfo)value;
					AppInfo = array;
				}
				return true;
			}
			return false;
		}

		public bool getBooleanField(String fieldName)
		{
			throw new IllegalArgumentException();
		}

		public int getIntField(String fieldName)
		{
			throw new IllegalArgumentException();
		}

		public int[] getIntArrayField(String fieldName)
		{
			throw new IllegalArgumentException();
		}

		public Object getObjectField(String fieldName)
		{
			if ("Routing".Equals(fieldName))
			{
				return Routing;
			}
			if ("SessionId".Equals(fieldName))
			{
				return SessionId;
			}
			if ("ClientId".Equals(fieldName))
			{
				return ClientId;
			}
			if ("ClientName".Equals(fieldName))
			{
				return ClientName;
			}
			if ("LicenseType".Equals(fieldName))
			{
				return LicenseType;
			}
			if ("UserId".Equals(fieldName))
			{
				return UserId;
			}
			if ("AppInfo".Equals(fieldName))
			{
				// Null until the first AppInfo is set. Callers get the live array, not a copy.
				return AppInfo;
			}
			throw new IllegalArgumentException();
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
