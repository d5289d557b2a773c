/*
 * Stores a message with three string fields and exposes them to generic code by name through the
 * XmlMessage methods. setField(String, Object) and getObjectField dispatch on the names "name",
 * "target" and "ClientCookie", and the last of these maps to field u. The boolean and int paths
 * accept no names. getXmlTag, getXmlType and getFieldType return static arrays whose entries line
 * up by index with those names, followed by a trailing whitespace entry.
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
	public sealed class ClientCookie : XmlMessage
	{
		public ClientCookie()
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
		/// Stores the genCastToString result of value in the matching field. Any other name returns
		/// false, so the caller can tell the value was not taken.
		/// </summary>
		public bool setField(String fieldName, Object value)
		{
			if (StringImpl.equals("name", fieldName))
			{
				name = __n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (StringImpl.equals("target", fieldName))
			{
				target = __n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (StringImpl.equals("ClientCookie", fieldName))
			{
				u = __n214b0f1c28eed475ce67c68b.genCastToString(value);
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
		/// An unknown name throws IllegalArgumentException rather than returning null, so null here
		/// only means the field was never set.
		/// </summary>
		public Object getObjectField(String fieldName)
		{
			if (StringImpl.equals("name", fieldName))
			{
				return name;
			}
			if (StringImpl.equals("target", fieldName))
			{
				return target;
			}
			if (StringImpl.equals("ClientCookie", fieldName))
			{
				return u;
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
		public String name;
		public String target;
		public String u;
		private static String[] XmlTag = new String[]
		{
			"name",
			"target",
			"ClientCookie",
			"\n    "
		};
		private static int[] XmlType = new int[]
		{
			400,
			400,
			400,
			0
		};
		private static int[] FieldType = new int[]
		{
			0,
			0,
			0,
			0
		};
	}
}
