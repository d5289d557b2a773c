/*
 * Holds a server address message with two string fields, addresstype and Address, which generic
 * XML code reads and writes by tag name. The tag names do not all match the member names: the
 * value stored in Address is read and written under the tag "ServerAddress". For this reason,
 * setField and getObjectField must be kept in line with the XmlTag array rather than with the
 * field names.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.RadeProtocol
{
	/// <summary> This is the Java binding file for the XDML message
	/// "ServerAddress".
	/// </summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class ServerAddress : com.obrotro.xml.rt.XmlMessage
	{

		public System.String addresstype;

		/// <summary>
		/// Reached by the tag "ServerAddress", not "Address": passing "Address" to setField returns
		/// false, and passing it to getObjectField throws.
		/// </summary>
		public System.String Address;

		/// <summary>
		/// Index 1 is the tag for the Address field. Renaming the field does not change this tag,
		/// and changing the tag means also editing both string comparisons below.
		/// </summary>
		private static System.String[] XmlTag = new System.String[]{"addresstype", "ServerAddress"};

		private static int[] XmlType = new int[]{2, 2};

		private static int[] FieldType = new int[]{2, 2};

		public ServerAddress():base()
		{
		}
		
		public System.String[] getXmlTag()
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
		
		public bool setField(System.String fieldName, bool value)
		{
			return false;
		}
		
		public bool setField(System.String fieldName, int value)
		{
			return false;
		}
		
		public bool setField(System.String fieldName, System.Object value)
		{
			if (StringImpl.equals("addresstype", fieldName))
			{
				this.addresstype = ((System.String) value);
				return true;
			}
			else if (StringImpl.equals("ServerAddress", fieldName))
			{
				this.Address = ((System.String) value);
				return true;
			}
			return false;
		}
		
		public bool getBooleanField(System.String fieldName)
		{
			{
				throw new java.lang.IllegalArgumentException();
			}
		}
		
		public int getIntField(System.String fieldName)
		{
			{
				throw new java.lang.IllegalArgumentException();
			}
		}
		
		public int[] getIntArrayField(System.String fieldName)
		{
			{
				throw new java.lang.IllegalArgumentException();
			}
		}
		
		public System.Object getObjectField(System.String fieldName)
		{
			if (StringImpl.equals("addresstype", fieldName))
			{
				return (System.String) addresstype;
			}
			else if (StringImpl.equals("ServerAddress", fieldName))
			{
				return (System.String) Address;
			}
			throw new java.lang.IllegalArgumentException();

		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
