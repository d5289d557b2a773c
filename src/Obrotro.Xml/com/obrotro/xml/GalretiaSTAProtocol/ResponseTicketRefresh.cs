/*
 * Holds an error id string and an int lifetime for one reply, each reached by name through the
 * accessor that matches its type. The lifetime uses setField(string, int) and getIntField, and the
 * error id uses the object overload and getObjectField.
 */
namespace com.obrotro.xml.GalretiaSTAProtocol
{
	
	using System;
	
	public sealed class ResponseTicketRefresh : com.obrotro.xml.rt.XmlMessage
	{
		public System.String ErrorId;
		/// <summary>
		/// Reads as 0 when never set, which is the int default.
		/// </summary>
		public int TicketLifetime;

		private static readonly System.String[] XmlTag;
		private static readonly int[] XmlType;
		private static readonly int[] FieldType;
		
		public ResponseTicketRefresh()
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
		/// Any other name returns false without changing the lifetime.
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
		/// Only "ErrorId" is known here; asking for the lifetime throws IllegalArgumentException.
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
