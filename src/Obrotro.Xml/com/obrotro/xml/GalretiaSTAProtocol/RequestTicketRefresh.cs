/*
 * Holds one string and exposes it under the name "Ticket" for generic marshalling. Here the ticket
 * is plain text, not the Ticket object used by RequestData and RequestSave.
 */
namespace com.obrotro.xml.GalretiaSTAProtocol
{
	
	using System;
	
	public sealed class RequestTicketRefresh : com.obrotro.xml.rt.XmlMessage
	{
		public System.String Ticket;

		private static readonly System.String[] XmlTag;
		private static readonly int[] XmlType;
		private static readonly int[] FieldType;
		
		public RequestTicketRefresh()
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
		/// A non-string value throws InvalidCastException, and a null value is stored. Any name
		/// other than "Ticket" returns false and leaves the field unchanged.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if ("Ticket".Equals(fieldName))
			{
				this.Ticket = (System.String) value;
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
		/// Unknown names throw IllegalArgumentException instead of returning a flag; an unset field
		/// returns null.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if ("Ticket".Equals(fieldName))
			{
				return this.Ticket;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
	}
}
