/*
 * Holds a ticket object and its version string for one message. Both are reached by name through
 * setField and getObjectField, so generic marshalling code can build and read the message.
 */
namespace com.obrotro.xml.GalretiaSTAProtocol
{
	
	using System;
	
	public sealed class RequestData : com.obrotro.xml.rt.XmlMessage
	{
		public Ticket Ticket;
		public System.String TicketVersion;

		private static readonly System.String[] XmlTag;
		private static readonly int[] XmlType;
		private static readonly int[] FieldType;
		
		public RequestData()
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
		/// Neither field is a boolean or an int, so both typed overloads reject every name with
		/// false.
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
		/// The value must already have the field's type, a Ticket for "Ticket" and a string for
		/// "TicketVersion", or an InvalidCastException is thrown. A null value is stored.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if ("Ticket".Equals(fieldName))
			{
				this.Ticket = (Ticket) value;
				return true;
			}
			
			if ("TicketVersion".Equals(fieldName))
			{
				this.TicketVersion = (System.String) value;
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
		/// Unknown names throw here, whereas setField returns false for them.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if ("Ticket".Equals(fieldName))
			{
				return this.Ticket;
			}
			
			if ("TicketVersion".Equals(fieldName))
			{
				return this.TicketVersion;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
	}
}
