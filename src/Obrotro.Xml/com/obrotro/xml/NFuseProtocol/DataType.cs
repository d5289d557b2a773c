/*
 * Wraps a single string, value, as a message whose only settable and readable name is "value".
 * Every other name is refused, by setField returning false or by the getters throwing
 * IllegalArgumentException. The static arrays describe that one field plus a trailing whitespace
 * entry.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using java.lang;
using java.util;
using com.obrotro.xml.rt;
namespace com.obrotro.xml.NFuseProtocol
{
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class DataType : XmlMessage
	{
		public DataType()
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
		/// The parameter shadows the field, so this.value is needed to assign the field. The stored
		/// string is the result of genCastToString.
		/// </summary>
		public bool setField(String fieldName, Object value)
		{
			if (StringImpl.equals("value", fieldName))
			{
				this.value = __n214b0f1c28eed475ce67c68b.genCastToString(value);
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
			if (StringImpl.equals("value", fieldName))
			{
				return value;
			}
			throw new IllegalArgumentException();
		}
		public Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		public String value;
		/// <summary>
		/// Holds two entries, the field name and a whitespace string, which XmlType and FieldType
		/// match index for index.
		/// </summary>
		private static String[] XmlTag = new String[]
		{
			"value",
			"\n      "
		};
		private static int[] XmlType = new int[]
		{
			400,
			0
		};
		private static int[] FieldType = new int[]
		{
			0,
			0
		};
	}
}
