/*
 * Represents a six-field response (Routing, SessionId, Annoyance, Duration, ErrorId and ErrorCode)
 * whose values are all held as strings and accessed by tag name. The static tables list the tags
 * with their codes in field order. setField and getObjectField walk the tags with ordinal
 * comparisons until one matches. Duration is a string like the rest, so setField(String, int)
 * returns false for it and getIntField throws; it can only be set or read as an Object.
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
	public sealed class ResponseLicense : XmlMessage
	{
		public String Routing;
		public String SessionId;
		public String Annoyance;
		public String Duration;
		public String ErrorId;
		public String ErrorCode;

		static private String[] XmlTag = {
			"Routing",
			"SessionId",
			"Annoyance",
			"Duration",
			"ErrorId",
			"ErrorCode",
		};

		static private int[] XmlType = {
			0,
			0,
			0,
			0,
			0,
			0,
		};

		/// <summary>
		/// All six entries hold the same code, matching the six fields that are all String. Entry i
		/// goes with XmlTag[i].
		/// </summary>
		static private int[] FieldType = {
			4,
			4,
			4,
			4,
			4,
			4,
		};

		public ResponseLicense()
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
		/// Passing a boxed number or any other non-String value throws InvalidCastException, even
		/// for Duration. An unknown name returns false.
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
			if ("Annoyance".Equals(fieldName))
			{
				Annoyance = (String)value;
				return true;
			}
			if ("Duration".Equals(fieldName))
			{
				Duration = (String)value;
				return true;
			}
			if ("ErrorId".Equals(fieldName))
			{
				ErrorId = (String)value;
				return true;
			}
			if ("ErrorCode".Equals(fieldName))
			{
				ErrorCode = (String)value;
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
			if ("Annoyance".Equals(fieldName))
			{
				return Annoyance;
			}
			if ("Duration".Equals(fieldName))
			{
				return Duration;
			}
			if ("ErrorId".Equals(fieldName))
			{
				return ErrorId;
			}
			if ("ErrorCode".Equals(fieldName))
			{
				return ErrorCode;
			}
			// Reached only when no tag matched, which includes a null name.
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
