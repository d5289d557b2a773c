/*
 * Carries a credentials message with string fields LinkAuthenticated, AnonymousUser and UserName,
 * nested Password and Domain messages, and a list of ID messages. All of them are set and read by
 * name through setField(String, Object) and getObjectField. The boolean and int setters accept no
 * names, and the matching getters always throw IllegalArgumentException. XmlTag lists the field
 * names in declaration order, and XmlType and FieldType align with it index for index.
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
	public sealed class Credentials : XmlMessage
	{
		public Credentials()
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
			if (StringImpl.equals("LinkAuthenticated", fieldName))
			{
				LinkAuthenticated = __n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (StringImpl.equals("ID", fieldName))
			{
				// ID accumulates values. A null array starts at one element; otherwise the
				// existing entries are copied into an array one longer and the new ID goes last.
				// Repeated calls therefore keep arrival order.
				if (this.ID == null)
				{
					int num = 1;
					ID[] array = (num >= 0) ? new ID[num] : throw new NegativeArraySizeException();
					array[0] = (ID)value;
					this.ID = array;
				}
				else
				{
					int num2 = this.ID.Length;
					int num = num2 + 1;
					ID[] array = (num >= 0) ? new ID[num] : throw new NegativeArraySizeException();
					java.lang.System.arraycopy(this.ID, 0, array, 0, num2);
					array[num2] = (ID)value;
					this.ID = array;
				}
				return true;
			}
			if (StringImpl.equals("AnonymousUser", fieldName))
			{
				AnonymousUser = __n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			if (StringImpl.equals("UserName", fieldName))
			{
				UserName = __n214b0f1c28eed475ce67c68b.genCastToString(value);
				return true;
			}
			// Password and Domain are direct casts. A non-null object of another type throws
			// InvalidCastException, and null clears the field.
			if (StringImpl.equals("Password", fieldName))
			{
				this.Password = (Password)value;
				return true;
			}
			if (StringImpl.equals("Domain", fieldName))
			{
				this.Domain = (Domain)value;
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
			if (StringImpl.equals("LinkAuthenticated", fieldName))
			{
				return LinkAuthenticated;
			}
			if (StringImpl.equals("ID", fieldName))
			{
				return this.ID;
			}
			if (StringImpl.equals("AnonymousUser", fieldName))
			{
				return AnonymousUser;
			}
			if (StringImpl.equals("UserName", fieldName))
			{
				return UserName;
			}
			if (StringImpl.equals("Password", fieldName))
			{
				return this.Password;
			}
			if (StringImpl.equals("Domain", fieldName))
			{
				return this.Domain;
			}
			throw new IllegalArgumentException();
		}
		/// <summary>
		/// Returns the shallow base.MemberwiseClone copy, so the ID array and the Password and
		/// Domain objects are shared with the original instead of duplicated.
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

		public String LinkAuthenticated;
		public ID[] ID;
		public String AnonymousUser;
		public String UserName;
		public Password Password;
		public Domain Domain;
		private static String[] XmlTag = new String[]
		{
			"LinkAuthenticated",
			"ID",
			"AnonymousUser",
			"UserName",
			"Password",
			"Domain",
			"\n    "
		};
		/// <summary>
		/// Index-aligned with XmlTag: 300 sits at the ID, Password and Domain entries, and 400 sits
		/// at the string entries.
		/// </summary>
		private static int[] XmlType = new int[]
		{
			400,
			300,
			400,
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
			0,
			0
		};
	}
}
