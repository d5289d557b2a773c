/*
 * Stores two string values and exposes them through name-keyed accessors, so generic marshalling
 * code can fill and read them without knowing the concrete type. setField and getObjectField share
 * one name table: "authorityType" maps to authorityType, and "AuthorityID" maps to i.
 */
namespace com.obrotro.xml.GalretiaSTAProtocol
{
	
	using System;
	
	public sealed class AuthorityID : com.obrotro.xml.rt.XmlMessage
	{
		public System.String authorityType;
		public System.String i;

		private static readonly System.String[] XmlTag;
		private static readonly int[] XmlType;
		private static readonly int[] FieldType;
		
		public AuthorityID()
		{
		}

		
		public System.String[] getXmlTag()
		{
			return XmlTag;
		}

		
		public  int[] getXmlType()
		{
			return XmlType;
		}

		
		public int[] getFieldType()
		{
			return FieldType;
		}
		
		/// <summary>
		/// No boolean or int field exists here, so both typed overloads refuse every name by
		/// returning false.
		/// </summary>
		public bool setField(System.String fieldName, bool value)
		{
			return false;
		}
		
		public bool setField(System.String fieldName, int value)
		{
			return false;
		}
		
		/// <summary>
		/// Name matching is case-sensitive, and a null name matches nothing. A non-string value
		/// throws InvalidCastException, while a null value is stored as-is.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if ("authorityType".Equals(fieldName))
			{
				this.authorityType = (System.String) value;
				return true;
			}
			
			if ("AuthorityID".Equals(fieldName))
			{
				this.i = (System.String) value;
				return true;
			}
			
			return false;
		}
		
		public bool getBooleanField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public int getIntField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		public int[] getIntArrayField(System.String fieldName)
		{
			java.lang.IllegalArgumentException tempException = new java.lang.IllegalArgumentException();
			throw tempException;
		}
		
		/// <summary>
		/// Unlike setField, an unknown name throws here instead of returning a flag.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if ("authorityType".Equals(fieldName))
			{
				return this.authorityType;
			}
			
			if ("AuthorityID".Equals(fieldName))
			{
				return this.i;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
	}
}
