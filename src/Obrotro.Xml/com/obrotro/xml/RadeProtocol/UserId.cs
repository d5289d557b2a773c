/*
 * Represents a user identity message built from a string UserName and a nested Domain message,
 * filled and read through the XmlMessage name-based methods. The second entry of XmlType and
 * FieldType differs from the entry used for the string field. Values arrive through
 * setField(String, Object) and come back unchanged from getObjectField.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.obrotro.xml.RadeProtocol
{
	/// <summary> This is the Java binding file for the XDML message
	/// "UserId".
	/// </summary>
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class UserId : com.obrotro.xml.rt.XmlMessage
	{

		public System.String UserName;

		public Domain Domain;

		private static System.String[] XmlTag = new System.String[]{"UserName", "Domain"};

		/// <summary>
		/// Position 1 carries code 1 for Domain, while position 0 carries code 2 for the string
		/// UserName. The same pairing of code 1 with non-string message fields recurs in the other
		/// messages here.
		/// </summary>
		private static int[] XmlType = new int[]{2, 1};

		private static int[] FieldType = new int[]{2, 1};

		public UserId():base()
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
		
		/// <summary>
		/// The Domain branch casts to Domain, so a value of any other type throws
		/// InvalidCastException. The Domain object is stored by reference, not copied.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if (StringImpl.equals("UserName", fieldName))
			{
				this.UserName = ((System.String) value);
				return true;
			}
			else if (StringImpl.equals("Domain", fieldName))
			{
				this.Domain = ((Domain) value);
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
			if (StringImpl.equals("UserName", fieldName))
			{
				return (System.String) UserName;
			}
			else if (StringImpl.equals("Domain", fieldName))
			{
				return this.Domain;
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
