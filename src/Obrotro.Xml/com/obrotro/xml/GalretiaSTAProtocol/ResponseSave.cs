/*
 * Holds an error id and an acceptance value for one reply. Both are stored as strings and reached
 * by name through setField and getObjectField.
 */
namespace com.obrotro.xml.GalretiaSTAProtocol
{
	
	using System;
	
	public sealed class ResponseSave : com.obrotro.xml.rt.XmlMessage
	{
		public System.String ErrorId;
		/// <summary>
		/// Kept as a string, not a bool, so it goes through the object overloads and the boolean
		/// accessors never see it.
		/// </summary>
		public System.String Accepted;

		private static readonly System.String[] XmlTag;
		private static readonly int[] XmlType;
		private static readonly int[] FieldType;
		
		public ResponseSave()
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
		
		public bool setField(System.String fieldName, bool value)
		{
			return false;
		}
		
		public bool setField(System.String fieldName, int value)
		{
			return false;
		}
		
		/// <summary>
		/// Names are case-sensitive. A non-string value throws InvalidCastException, and a null
		/// value is stored.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if ("ErrorId".Equals(fieldName))
			{
				this.ErrorId = (System.String) value;
				return true;
			}
			
			if ("Accepted".Equals(fieldName))
			{
				this.Accepted = (System.String) value;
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
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// Unknown names throw IllegalArgumentException; fields that were never set return null.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if ("ErrorId".Equals(fieldName))
			{
				return this.ErrorId;
			}
			
			if ("Accepted".Equals(fieldName))
			{
				return this.Accepted;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
	}
}
