/*
 * Wraps a single string field, ErrorId, for reading and writing by name. One-element tag and type
 * tables describe it, setField assigns it when the name is "ErrorId", and getObjectField returns
 * it. Every other accessor rejects its input by returning false or throwing
 * IllegalArgumentException.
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
	public sealed class ResponseError : XmlMessage
	{
		public String ErrorId;

		/// <summary>
		/// A field added here needs matching entries at the same index in XmlType and FieldType,
		/// plus branches in setField and getObjectField.
		/// </summary>
		static private String[] XmlTag = {
			"ErrorId",
		};

		static private int[] XmlType = {
			0,
		};

		static private int[] FieldType = {
			4,
		};

		public ResponseError()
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
			if ("ErrorId".Equals(fieldName))
			{
				ErrorId = (String)value;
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
		/// Returns null when ErrorId was never set. Only a wrong name throws.
		/// </summary>
		public Object getObjectField(String fieldName)
		{
			if ("ErrorId".Equals(fieldName))
			{
				return ErrorId;
			}
			throw new IllegalArgumentException();
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
