/*
 * Gathers detail records into the repeatable lists Settings, ContentSettings, Icon and FileType,
 * plus one IconInfo object, and lets generic code build and read them by name. Each list name
 * passed to setField(String, Object) appends one element by reallocating the array, while IconInfo
 * is replaced on each call. getObjectField returns the whole array, or null before the first
 * append. The static tag and type arrays follow the same order as the fields.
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
	public sealed class Details : XmlMessage
	{
		public Details()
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
			// All four list names share this append pattern. A null array becomes a one-element
			// array; otherwise arraycopy moves the old entries into an array of length+1, and the
			// value goes at the index equal to the old length. Example: with two Settings stored,
			// a third call copies two entries, writes index 2 and leaves Length at 3.
			if (StringImpl.equals("Settings", fieldName))
			{
				if (this.Settings == null)
				{
					int num = 1;
					Settings[] array = (num >= 0) ? new Settings[num] : throw new NegativeArraySizeException();
					array[0] = (Settings)value;
					this.Settings = array;
				}
				else
				{
					int num2 = this.Settings.Length;
					int num = num2 + 1;
					Settings[] array = (num >= 0) ? new Settings[num] : throw new NegativeArraySizeException();
					java.lang.System.arraycopy(this.Settings, 0, array, 0, num2);
					array[num2] = (Settings)value;
					this.Settings = array;
				}
				return true;
			}
			if (StringImpl.equals("ContentSettings", fieldName))
			{
				if (this.ContentSettings == null)
				{
					int num = 1;
					ContentSettings[] array = (num >= 0) ? new ContentSettings[num] : throw new NegativeArraySizeException();
					array[0] = (ContentSettings)value;
					this.ContentSettings = array;
				}
				else
				{
					int num2 = this.ContentSettings.Length;
					int num = num2 + 1;
					ContentSettings[] array = (num >= 0) ? new ContentSettings[num] : throw new NegativeArraySizeException();
					java.lang.System.arraycopy(this.ContentSettings, 0, array, 0, num2);
					array[num2] = (ContentSettings)value;
					this.ContentSettings = array;
				}
				return true;
			}
			if (StringImpl.equals("Icon", fieldName))
			{
				// Icon holds strings, so each element goes through genCastToString instead of a
				// cast.
				if (Icon == null)
				{
					int num = 1;
					String[] array = (num >= 0) ? new String[num] : throw new NegativeArraySizeException();
					array[0] = __n214b0f1c28eed475ce67c68b.genCastToString(value);
					Icon = array;
				}
				else
				{
					int num2 = Icon.Length;
					int num = num2 + 1;
					String[] array = (num >= 0) ? new String[num] : throw new NegativeArraySizeException();
					java.lang.System.arraycopy(Icon, 0, array, 0, num2);
					array[num2] = __n214b0f1c28eed475ce67c68b.genCastToString(value);
					Icon = array;
				}
				return true;
			}
			if (StringImpl.equals("FileType", fieldName))
			{
				if (this.FileType == null)
				{
					int num = 1;
					FileType[] array = (num >= 0) ? new FileType[num] : throw new NegativeArraySizeException();
					array[0] = (FileType)value;
					this.FileType = array;
				}
				else
				{
					int num2 = this.FileType.Length;
					int num = num2 + 1;
					FileType[] array = (num >= 0) ? new FileType[num] : throw new NegativeArraySizeException();
					java.lang.System.arraycopy(this.FileType, 0, array, 0, num2);
					array[num2] = (FileType)value;
					this.FileType = array;
				}
				return true;
			}
			// IconInfo is not a list, so a later value overwrites the earlier one. A non-null
			// value of the wrong type throws InvalidCastException.
			if (StringImpl.equals("IconInfo", fieldName))
			{
				this.IconInfo = (IconInfo)value;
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
		/// The arrays are returned by reference, so changes to their elements show up in this
		/// message.
		/// </summary>
		public Object getObjectField(String fieldName)
		{
			if (StringImpl.equals("Settings", fieldName))
			{
				return this.Settings;
			}
			if (StringImpl.equals("ContentSettings", fieldName))
			{
				return this.ContentSettings;
			}
			if (StringImpl.equals("Icon", fieldName))
			{
				return Icon;
			}
			if (StringImpl.equals("FileType", fieldName))
			{
				return this.FileType;
			}
			if (StringImpl.equals("IconInfo", fieldName))
			{
				return this.IconInfo;
			}
			throw new IllegalArgumentException();
		}
		/// <summary>
		/// The base copy is shallow, so the clone points at the same arrays. An append on either
		/// instance replaces only that instance's array reference, while edits to elements are seen
		/// by both.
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
		public Settings[] Settings;
		public ContentSettings[] ContentSettings;
		public String[] Icon;
		public FileType[] FileType;
		public IconInfo IconInfo;
		private static String[] XmlTag = new String[]
		{
			"Settings",
			"ContentSettings",
			"Icon",
			"FileType",
			"IconInfo",
			"\n  "
		};
		/// <summary>
		/// Index-aligned with XmlTag; the Icon entry is 400 and the other field entries are 300.
		/// </summary>
		private static int[] XmlType = new int[]
		{
			300,
			300,
			400,
			300,
			300,
			0
		};
		private static int[] FieldType = new int[]
		{
			0,
			0,
			0,
			0,
			0,
			0
		};
	}
}
