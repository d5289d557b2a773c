/*
 * Holds a domain message of two strings: type, and w, which is set and read under the name
 * "Domain". Only the Object setter and getter accept names; the other setters refuse every name
 * and the other getters throw. XmlTag lists "type" and "Domain" plus a whitespace entry, aligned
 * with XmlType and FieldType.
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
	public sealed class Domain : XmlMessage
	{
		public Domain()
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
		/// An unmatched name returns false and leaves both fields unchanged.
		/// </summary>
		public bool setField(String fieldName, Object value)
		{
			if (StringImpl.equals("type", fieldName))
			{
				type = __n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (StringImpl.equals("Domain", fieldName))
			{
				w = __n214b0f1c28eed475ce67c68b.genCastToString(value);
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
		/// Throws IllegalArgumentException for any name other than "type" or "Domain".
		/// </summary>
		public Object getObjectField(String fieldName)
		{
			if (StringImpl.equals("type", fieldName))
			{
				return type;
			}
			if (StringImpl.equals("Domain", fieldName))
			{
				return w;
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
		public String type;
		public String w;
		private static String[] XmlTag = new String[]
		{
			"type",
			"Domain",
			"\n    "
		};
		private static int[] XmlType = new int[]
		{
			400,
			400,
			0
		};
		/// <summary>
		/// Differs from the other entries only at index 1, the "Domain" tag, which holds 2 instead
		/// of 0.
		/// </summary>
		private static int[] FieldType = new int[]
		{
			0,
			2,
			0
		};
	}
}
