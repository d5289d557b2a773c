/*
 * Carries four string fields and lets name-driven code read and write them without reflection.
 * getXmlTag, getXmlType and getFieldType return static tables that line up by position with the
 * four fields. setField and getObjectField turn a tag string into the field it names. Only the
 * Object overload of setField stores a value: the bool and int overloads return false, and
 * getBooleanField, getIntField and getIntArrayField throw IllegalArgumentException for any name.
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
	public sealed class RequestRenewLicense : XmlMessage
	{
		public String Routing;
		public String SessionId;
		public String ClientId;
		public String ClientName;

		/// <summary>
		/// Order matters, because entry i of this array, XmlType and FieldType refer to the same
		/// field. The array is returned without copying, so changes made through getXmlTag affect
		/// every instance.
		/// </summary>
		static private String[] XmlTag = {
			"Routing",
			"SessionId",
			"ClientId",
			"ClientName",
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
			4,
			4,
		};

		public RequestRenewLicense()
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

		/// <summary>
		/// Unlike setField, an unrecognised name throws IllegalArgumentException here instead of
		/// returning false.
		/// </summary>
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
