/*
 * Collects the parts of one message: two repeatable string lists, a pair of data strings and two
 * nested message objects, all written and read by field name. Each setField call for a list name
 * appends one value instead of replacing the list, so a reader that meets repeated elements can
 * feed them in one at a time and keep their order. getObjectField hands back the stored objects
 * directly.
 */
namespace com.obrotro.xml.GalretiaSTAProtocol
{
	
	using System;
	
	public sealed class RequestTicket : com.obrotro.xml.rt.XmlMessage
	{
		
		/// <summary>
		/// Stays null until the first value is added, so readers must treat null as an empty list.
		/// </summary>
		public System.String[] AllowedTicketType;
		public System.String[] AllowedAuthorityIDType;
		public System.String Data;
		public System.String XData;
		public TicketData TicketData;
		public Control Control;

		private static readonly System.String[] XmlTag;
		private static readonly int[] XmlType;
		private static readonly int[] FieldType;
		
		public RequestTicket()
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
		/// For the two list names, the method grows the array by one and copies the old items. For
		/// example, after the values "a" and then "b", AllowedTicketType is ["a","b"] and has been
		/// reallocated twice. Any other matched name overwrites its field.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if ("AllowedTicketType".Equals(fieldName))
			{
				// The first value creates a one-element array, because there is no existing array
				// to copy from yet.
				if (this.AllowedTicketType == null)
				{
					System.String[] tempArray = new System.String[1];
					tempArray[0] = (System.String) value;
					this.AllowedTicketType = tempArray;
				}
				else
				{
					int oldLength = this.AllowedTicketType.Length;
					System.String[] tempArray = new System.String[oldLength + 1];
					// Copies the old items into positions 0 through oldLength-1, so the new value
					// lands last and the order is kept.
					System.Array.Copy(this.AllowedTicketType, 0, tempArray, 0, oldLength);
					tempArray[oldLength] = (System.String) value;
					this.AllowedTicketType = tempArray;
				}
				
				return true;
			}
			
			if ("AllowedAuthorityIDType".Equals(fieldName))
			{
				if (this.AllowedAuthorityIDType == null)
				{
					System.String[] tempArray = new System.String[1];
					tempArray[0] = (System.String) value;
					this.AllowedAuthorityIDType = tempArray;
				}
				else
				{
					int oldLength = this.AllowedAuthorityIDType.Length;
					System.String[] tempArray = new System.String[oldLength + 1];
					System.Array.Copy(this.AllowedAuthorityIDType, 0, tempArray, 0, oldLength);
					tempArray[oldLength] = (System.String) value;
					this.AllowedAuthorityIDType = tempArray;
				}
				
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
			
			if ("Control".Equals(fieldName))
			{
				this.Control = (Control) value;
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
		/// Arrays are returned as the same reference held here, so a caller that changes one also
		/// changes this message.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if ("AllowedTicketType".Equals(fieldName))
			{
				return this.AllowedTicketType;
			}
			
			if ("AllowedAuthorityIDType".Equals(fieldName))
			{
				return this.AllowedAuthorityIDType;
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
			
			if ("Control".Equals(fieldName))
			{
				return this.Control;
			}
			
			throw new java.lang.IllegalArgumentException();
		}
	}
}
