/*
 * Holds a message with three string fields and one AppInfo object, and lets generic code read and
 * write them by tag name. Three static arrays, aligned by index, give each field's tag and two
 * codes. setField and getObjectField map a tag string to the matching field using ordinal,
 * case-sensitive comparisons. Only object-valued access works: the bool and int overloads of
 * setField return false, and the typed getters throw.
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
	public sealed class RequestPreLaunchError : XmlMessage
	{
		public String Routing;
		public String ClientName;
		public AppInfo AppInfo;
		public String Reason;

		/// <summary>
		/// Every instance shares this array, and getXmlTag returns it as it is. Index i here, in
		/// XmlType and in FieldType all describe the same field, so a new field needs an entry in
		/// all three arrays.
		/// </summary>
		static private String[] XmlTag = {
			"Routing",
			"ClientName",
			"AppInfo",
			"Reason",
		};

		static private int[] XmlType = {
			0,
			0,
			0,
			0,
		};

		static private int[] FieldType = {
			4,
			4,
			5,
			4,
		};

		public RequestPreLaunchError()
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

		/// <summary>
		/// A value of the wrong type throws InvalidCastException at the cast, and a null value
		/// clears the field. An unknown or null name returns false instead of throwing.
		/// </summary>
		public bool setField(String fieldName, Object value)
		{
			if ("Routing".Equals(fieldName))
			{
				Routing = (String)value;
				return true;
			}
			if ("ClientName".Equals(fieldName))
			{
				ClientName = (String)value;
				return true;
			}
			if ("AppInfo".Equals(fieldName))
			{
				AppInfo = (AppInfo)value;
				return true;
			}
			if ("Reason".Equals(fieldName))
			{
				Reason = (String)value;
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
			if ("ClientName".Equals(fieldName))
			{
				return ClientName;
			}
			if ("AppInfo".Equals(fieldName))
			{
				return AppInfo;
			}
			if ("Reason".Equals(fieldName))
			{
				return Reason;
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
