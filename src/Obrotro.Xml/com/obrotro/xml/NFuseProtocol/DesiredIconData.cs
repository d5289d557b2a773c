/*
 * Holds four strings, size, bpp, format and v, and exposes them by name for generic message
 * handling; the name "DesiredIconData" maps to v. Only the Object setter and getter know these
 * names, and the boolean and int paths refuse every name. XmlTag, XmlType and FieldType list the
 * four in that order, followed by a whitespace entry.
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
	public sealed class DesiredIconData : XmlMessage
	{
		public DesiredIconData()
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
		/// Each recognised name overwrites its field with the genCastToString result, so after
		/// repeated calls only the last value remains.
		/// </summary>
		public bool setField(String fieldName, Object value)
		{
			if (StringImpl.equals("size", fieldName))
			{
				size = __n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (StringImpl.equals("bpp", fieldName))
			{
				bpp = __n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (StringImpl.equals("format", fieldName))
			{
				format = __n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (StringImpl.equals("DesiredIconData", fieldName))
			{
				v = __n214b0f1c28eed475ce67c68b.genCastToString(value);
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
		/// Returns the field for a known name, which is null if it was never set. Any other name
		/// throws IllegalArgumentException.
		/// </summary>
		public Object getObjectField(String fieldName)
		{
			if (StringImpl.equals("size", fieldName))
			{
				return this.size;
			}
			if (StringImpl.equals("bpp", fieldName))
			{
				return bpp;
			}
			if (StringImpl.equals("format", fieldName))
			{
				return format;
			}
			if (StringImpl.equals("DesiredIconData", fieldName))
			{
				return v;
			}
			throw new IllegalArgumentException();
		}
		/// <summary>
		/// The returned copy is the shallow one from base.MemberwiseClone.
		/// </summary>
		public Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
		public String size;
		public String bpp;
		public String format;
		public String v;
		private static String[] XmlTag = new String[]
		{
			"size",
			"bpp",
			"format",
			"DesiredIconData",
			"\n  "
		};
		/// <summary>
		/// All four field entries share 400, and the fifth, paired with the whitespace tag, is 0.
		/// </summary>
		private static int[] XmlType = new int[]
		{
			400,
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
			0,
			0
		};
	}
}
