/*
 * Holds an error id, two string payloads and a nested TicketData object, each set and read by its
 * exact field name so generic marshalling code can fill it from a reply. All four are object
 * fields, so the bool, int and int-array accessors match no name.
 */
namespace com.obrotro.xml.GalretiaSTAProtocol
{
	
	using System;
	
	public sealed class ResponseData : com.obrotro.xml.rt.XmlMessage
	{
		public System.String ErrorId;
		public System.String Data;
		public System.String XData;
		public TicketData TicketData;

		private static readonly System.String[] XmlTag;
		private static readonly int[] XmlType;
		private static readonly int[] FieldType;
		
		public ResponseData()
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
		/// Checks names in the same order as getObjectField. A value of the wrong type for the
		/// matched field throws InvalidCastException, and nothing is stored.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if ("ErrorId".Equals(fieldName))
			{
				this.ErrorId = (System.String) value;
				return true;
			}
			
			if ("Data".Equals(fieldName))
			{
				this.Data = (System.String) value;
				return true;
			}
			
			if ("XData".Equals(fieldName))
			{
				this.XData = (System.String) value;
				return true;
			}
			
			if ("TicketData".Equals(fieldName))
			{
				this.TicketData = (TicketData) value;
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
		/// Returns null for a field that was never set; a name outside the four throws
		/// IllegalArgumentException.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if ("ErrorId".Equals(fieldName))
			{
				return this.ErrorId;
			}
			
			if ("Data".Equals(fieldName))
			{
				return this.Data;
			}
			
			if ("XData".Equals(fieldName))
			{
				return this.XData;
			}
			
			if ("TicketData".Equals(fieldName))
			{
				return this.TicketData;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
	}
}
