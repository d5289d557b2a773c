/*
 * Represents a three-field message whose string fields are filled and read by tag name. Static tag
 * and type tables, indexed in step with each other, describe the fields to callers, and setField
 * and getObjectField hold the name-to-field dispatch. Every field is a string, so the bool and int
 * setters report false and the typed getters reject every name.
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
	public sealed class RequestNewHost : XmlMessage
	{
		public String Routing;
		public String SessionId;
		public String ClientId;

		static private String[] XmlTag = {
			"Routing",
			"SessionId",
			"ClientId",
		};

		static private int[] XmlType = {
			0,
			0,
			0,
		};

		static private int[] FieldType = {
			4,
			4,
			4,
		};

		public RequestNewHost()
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
		/// Each branch compares the name with an ordinal, case-sensitive Equals, so "routing" does
		/// not match, and a null name falls through to false.
		/// </summary>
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
			throw new IllegalArgumentException();
		}

		/// <summary>
		/// The copy comes from base.MemberwiseClone, which is shallow, so the clone shares the same
		/// string references. The value returned by ObjectImpl.clone is not used.
		/// </summary>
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
