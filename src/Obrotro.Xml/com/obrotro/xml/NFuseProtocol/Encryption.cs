/*
 * Holds an encryption message with a boolean, minimum, set through setField(String, bool), and a
 * string, x, set under the name "Encryption" through setField(String, Object). Each getter matches
 * only its own name, so asking getObjectField for "minimum" throws IllegalArgumentException. The
 * static arrays list both tags plus a whitespace entry.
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
	public sealed class Encryption : XmlMessage
	{
		public Encryption()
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
		/// <summary>
		/// Only "minimum" is accepted here, so the string field cannot be set through this
		/// overload.
		/// </summary>
		public bool setField(String fieldName, bool value)
		{
			if (StringImpl.equals("minimum", fieldName))
			{
				this.minimum = value;
				return true;
			}
			return false;
		}
		public bool setField(String fieldName, int value)
		{
			return false;
		}
		public bool setField(String fieldName, Object value)
		{
			if (StringImpl.equals("Encryption", fieldName))
			{
				x = __n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			return false;
		}
		public bool getBooleanField(String fieldName)
		{
			if (StringImpl.equals("minimum", fieldName))
			{
				return minimum;
			}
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
			if (StringImpl.equals("Encryption", fieldName))
			{
				return x;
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
		/// <summary>
		/// Stays false until setField("minimum", ...) is called with true.
		/// </summary>
		public bool minimum;
		public String x;
		private static String[] XmlTag = new String[]
		{
			"minimum",
			"Encryption",
			"\n    "
		};
		private static int[] XmlType = new int[]
		{
			400,
			400,
			0
		};
		/// <summary>
		/// As in Domain, the entry at index 1, paired with the "Encryption" tag, is 2, while the
		/// rest are 0.
		/// </summary>
		private static int[] FieldType = new int[]
		{
			0,
			2,
			0
		};
	}
}
