/*
 * Carries a ticket, its version and two string payloads for one message, each stored and read by
 * its exact field name through setField and getObjectField. The name lists in both methods must be
 * kept in step when a field is added.
 */
namespace com.obrotro.xml.GalretiaSTAProtocol
{
	
	using System;
	
	public sealed class RequestSave : com.obrotro.xml.rt.XmlMessage
	{
		public Ticket Ticket;
		public System.String TicketVersion;
		public System.String Data;
		public System.String XData;

		private static readonly System.String[] XmlTag;
		private static readonly int[] XmlType;
		private static readonly int[] FieldType;
		
		public RequestSave()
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
		/// All four fields take object values, so the bool and int overloads reject every name.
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
		/// Names are checked in order with case-sensitive equality, and the first match casts and
		/// stores the value. A value of the wrong type throws InvalidCastException before any field
		/// changes.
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
		/// Returns null for a field that was never set; a name outside the four throws.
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
			
			if ("Data".Equals(fieldName))
			{
				return this.Data;
			}
			
			if ("XData".Equals(fieldName))
			{
				return this.XData;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
	}
}
