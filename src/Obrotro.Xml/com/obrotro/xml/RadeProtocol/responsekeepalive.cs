/*
 * Holds the ErrorId and ErrorCode strings of a response and exposes them by tag name. getXmlTag,
 * getXmlType and getFieldType return index-aligned static arrays. The Object overloads of setField
 * and getObjectField compare the name against each tag in turn. The bool and int setters store
 * nothing and return false, and the boolean, int and int-array getters throw for every name.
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
	public sealed class ResponseKeepAlive : XmlMessage
	{
		public String ErrorId;
		public String ErrorCode;

		static private String[] XmlTag = {
			"ErrorId",
			"ErrorCode",
		};

		static private int[] XmlType = {
			0,
			0,
		};

		static private int[] FieldType = {
			4,
			4,
		};

		public ResponseKeepAlive()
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
		/// A later call with the same name overwrites the earlier value, and a null value is stored
		/// as null.
		/// </summary>
		public bool setField(String fieldName, Object value)
		{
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
			if ("ErrorId".Equals(fieldName))
			{
				return ErrorId;
			}
			if ("ErrorCode".Equals(fieldName))
			{
				return ErrorCode;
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
			// Hands all formatting to ObjectImpl.jloToString and adds nothing of its own.
			return ObjectImpl.jloToString(this);
		}
	}
}
