/*
 * Holds one reply: an error id, a nested AuthorityID message, a ticket object, its version and an
 * int lifetime. Generic marshalling reaches each by name, with the int lifetime kept apart from
 * the others: it goes through the int setField overload and getIntField, while the other four go
 * through the object overloads.
 */
namespace com.obrotro.xml.GalretiaSTAProtocol
{
	
	using System;
	
	public sealed class ResponseTicket : com.obrotro.xml.rt.XmlMessage
	{
		public System.String ErrorId;
		public AuthorityID AuthorityID;
		public Ticket Ticket;
		public System.String TicketVersion;
		/// <summary>
		/// Defaults to 0 until set, so a reader cannot tell an unset lifetime from a zero one.
		/// </summary>
		public int TicketLifetime;

		private static readonly System.String[] XmlTag;
		private static readonly int[] XmlType;
		private static readonly int[] FieldType;
		
		public ResponseTicket()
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
		
		/// <summary>
		/// Only "TicketLifetime" is accepted here; passing that name to the object overload instead
		/// returns false.
		/// </summary>
		public bool setField(System.String fieldName, int value)
		{
			if ("TicketLifetime".Equals(fieldName))
			{
				this.TicketLifetime = value;
				return true;
			}
			
			return false;
		}
		
		public bool setField(System.String fieldName, System.Object value)
		{
			if ("ErrorId".Equals(fieldName))
			{
				this.ErrorId = (System.String) value;
				return true;
			}
			
			if ("AuthorityID".Equals(fieldName))
			{
				this.AuthorityID = (AuthorityID) value;
				return true;
			}
			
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
			if ("TicketLifetime".Equals(fieldName))
			{
				return this.TicketLifetime;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
		
		public int[] getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		}
		
		/// <summary>
		/// Asking for "TicketLifetime" here throws, because the int is reachable only through
		/// getIntField.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if ("ErrorId".Equals(fieldName))
			{
				return this.ErrorId;
			}
			
			if ("AuthorityID".Equals(fieldName))
			{
				return this.AuthorityID;
			}
			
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
