/*
 * Holds a content-settings message made of three strings, two nested message objects, a growable
 * NamedValue array and two flags, all reachable by name through the XmlMessage accessors. Boolean
 * names go through setField(String, bool) and getBooleanField; every other name goes through
 * setField(String, Object) and getObjectField. The static XmlTag, XmlType and FieldType arrays are
 * index-aligned, describe the fields in tag order and end with a whitespace entry.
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
	public sealed class ContentSettings : XmlMessage
	{
		public bool RemoteAccessEnabled;

		public ContentSettings()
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
			if (StringImpl.equals("appisdisabled", fieldName))
			{
				appisdisabled = value;
				return true;
			}
			if (StringImpl.equals("RemoteAccessEnabled", fieldName))
			{
				RemoteAccessEnabled = value;
				return true;
			}
			return false;
		}
		public bool setField(String fieldName, int value)
		{
			return false;
		}
		/// <summary>
		/// Strings pass through genCastToString. AppOnDesktop and AppInStartmenu are plain casts,
		/// so a non-null value of another type throws InvalidCastException, while null is stored.
		/// NamedValue appends to its array instead of replacing it.
		/// </summary>
		public bool setField(String fieldName, Object value)
		{
			if (StringImpl.equals("Folder", fieldName))
			{
				Folder = __n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (StringImpl.equals("Description", fieldName))
			{
				Description = __n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (StringImpl.equals("ContentAddress", fieldName))
			{
				ContentAddress = __n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (StringImpl.equals("AppOnDesktop", fieldName))
			{
				this.AppOnDesktop = (AppOnDesktop)value;
				return true;
			}
			if (StringImpl.equals("AppInStartmenu", fieldName))
			{
				this.AppInStartmenu = (AppInStartmenu)value;
				return true;
			}
			if (StringImpl.equals("NamedValue", fieldName))
			{
				// The first value creates a one-element array. Each later value is placed in a new
				// array one element longer, after the old entries are copied across. Example:
				// three calls leave a length-3 array in call order, and each call costs a full
				// copy.
				if (this.NamedValue == null)
				{
					int num = 1;
					NamedValue[] array = (num >= 0) ? new NamedValue[num] : throw new NegativeArraySizeException();
					array[0] = (NamedValue)value;
					this.NamedValue = array;
				}
				else
				{
					int num2 = this.NamedValue.Length;
					int num = num2 + 1;
					NamedValue[] array = (num >= 0) ? new NamedValue[num] : throw new NegativeArraySizeException();
					java.lang.System.arraycopy(this.NamedValue, 0, array, 0, num2);
					array[num2] = (NamedValue)value;
					this.NamedValue = array;
				}
				return true;
			}
			return false;
		}
		public bool getBooleanField(String fieldName)
		{
			if (StringImpl.equals("appisdisabled", fieldName))
			{
				return appisdisabled;
			}
			if (StringImpl.equals("RemoteAccessEnabled", fieldName))
			{
				return RemoteAccessEnabled;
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
			if (StringImpl.equals("Folder", fieldName))
			{
				return Folder;
			}
			if (StringImpl.equals("Description", fieldName))
			{
				return Description;
			}
			if (StringImpl.equals("ContentAddress", fieldName))
			{
				return ContentAddress;
			}
			if (StringImpl.equals("AppOnDesktop", fieldName))
			{
				return this.AppOnDesktop;
			}
			if (StringImpl.equals("AppInStartmenu", fieldName))
			{
				return this.AppInStartmenu;
			}
			if (StringImpl.equals("NamedValue", fieldName))
			{
				return this.NamedValue;
			}
			throw new IllegalArgumentException();
		}
		/// <summary>
		/// The result of ObjectImpl.clone is not what gets returned. The copy comes from
		/// base.MemberwiseClone, which is shallow, so the clone shares the NamedValue array and the
		/// nested messages with the original.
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

		public bool appisdisabled;
		public String Folder;
		public String Description;
		public String ContentAddress;
		public AppOnDesktop AppOnDesktop;
		public AppInStartmenu AppInStartmenu;
		public NamedValue[] NamedValue;
		private static String[] XmlTag = new String[]
		{
			"Folder",
			"Description",
			"ContentAddress",
			"AppOnDesktop",
			"AppInStartmenu",
			"NamedValue",
			"RemoteAccessEnabled",
			"\n    "
		};
		/// <summary>
		/// Parallel to XmlTag by index. The AppOnDesktop, AppInStartmenu and NamedValue entries
		/// carry 300, the string and flag entries carry 400, and the trailing whitespace entry
		/// carries 0.
		/// </summary>
		private static int[] XmlType = new int[]
		{
			400,
			400,
			400,
			300,
			300,
			300,
			400,
			0
		};
		private static int[] FieldType = new int[]
		{
			0,
			0,
			0,
			0,
			0,
			0,
			0,
			0
		};
	}
}
