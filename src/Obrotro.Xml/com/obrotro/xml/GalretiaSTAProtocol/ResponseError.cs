/*
 * Carries only an error id string, stored and read under the name "ErrorId". Every typed accessor
 * other than the object pair refuses all names.
 */
namespace com.obrotro.xml.GalretiaSTAProtocol
{
	
	using System;
	
	public sealed class ResponseError : com.obrotro.xml.rt.XmlMessage
	{
		public System.String ErrorId;

		private static readonly System.String[] XmlTag;
		private static readonly int[] XmlType;
		private static readonly int[] FieldType;
		
		public ResponseError()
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
		/// Returns false for any other name, so the caller can tell that the element was not taken.
		/// A non-string value throws InvalidCastException.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if ("ErrorId".Equals(fieldName))
			{
				this.ErrorId = (System.String) value;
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
		/// An unset id reads as null; a wrong name throws instead of returning null.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if ("ErrorId".Equals(fieldName))
			{
				return this.ErrorId;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
	}
}
