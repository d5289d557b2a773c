/*
 * Holds a ticket request message in public fields and lets generic code set and read them by name.
 * setField(String, Object) assigns one field per call, replacing any earlier value, and
 * getObjectField returns the stored reference. Three shared static tables give the tags and their
 * type codes in the same order. No field is a bool or int, so those accessors refuse all names.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

/**
	* Generated from XML document request.xml, MessageName RequestTicket
	*/
namespace com.obrotro.xml.NFuseProtocol
{
	//===========================================================================
	// RequestTicket - Request Message
	//
	// Issue tickets for user applications and desktops
	//===========================================================================
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestTicket
		: com.obrotro.xml.rt.XmlMessage
	{
		public Credentials Credentials; // Credentials
		public TicketType TicketType; // TicketType
		public System.String TicketTag; // TicketTag
		public System.String TimetoLive; // TimetoLive
		public System.String LaunchRef; // LaunchRef
		public SessionContext SessionContext; // SessionContext
		/// <summary>
		/// Tags are listed in a different order from the field declarations, with TicketType first.
		/// XmlType and FieldType follow this tag order, not the declaration order.
		/// </summary>
		private static System.String[] XmlTag = new System.String[] {
			"TicketType",
			"TicketTag",
			"TimetoLive",
			"LaunchRef",
			"Credentials",
			"SessionContext"
		}; // XmlTag

		private static int[] XmlType = new int[] {
			17,
			0,
			0,
			0,
			17,
			17
		}; // XmlType

		private static int[] FieldType = new int[] {
			17,
			7,
			7,
			7,
			17,
			17
		}; // FieldType

		//-----------------------------------------------------------------------
		public RequestTicket()
		{
		} // RequestTicket

		public System.String[] getXmlTag()
		{
			return XmlTag;
		} // getXmlTag

		public int[] getXmlType()
		{
			return XmlType;
		} // getXmlType

		public int[] getFieldType()
		{
			return FieldType;
		} // getFieldType

		public bool setField(System.String fieldName, bool value)
		{
			// Always false, because this message has no bool field.
			return false;
		} // setField

		public bool setField(System.String fieldName, int value)
		{
			return false;
		} // setField

		public bool setField(System.String fieldName, System.Object value)
		{
			// Each branch matches one exact field name and casts the value to that field's type.
			// TicketType must be given a TicketType object, not a string, or the cast throws
			// InvalidCastException. A null fieldName matches no branch.
			if ("Credentials".Equals(fieldName))
			{
				Credentials = (Credentials)value;
				return true;
			}
			else if ("TicketType".Equals(fieldName))
			{
				TicketType = (TicketType)value;
				return true;
			}
			else if ("TicketTag".Equals(fieldName))
			{
				TicketTag = (System.String)value;
				return true;
			}
			else if ("TimetoLive".Equals(fieldName))
			{
				TimetoLive = (System.String)value;
				return true;
			}
			else if ("LaunchRef".Equals(fieldName))
			{
				LaunchRef = (System.String)value;
				return true;
			}
			else if ("SessionContext".Equals(fieldName))
			{
				SessionContext = (SessionContext)value;
				return true;
			}
			// Unrecognised names give false here, whereas getObjectField throws for them.
			return false;
		} // setField

		public bool getBooleanField(System.String fieldName)
		{
			// Thrown for every name, including the names of fields this message does have.
			throw new java.lang.IllegalArgumentException();
		} // getBooleanField

		public int getIntField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		} // getIntField

		public int[] getIntArrayField(System.String fieldName)
		{
			throw new java.lang.IllegalArgumentException();
		} // getIntArrayField

		public System.Object getObjectField(System.String fieldName)
		{
			if ("Credentials".Equals(fieldName))
				return Credentials;

			if ("TicketType".Equals(fieldName))
				return TicketType;

			if ("TicketTag".Equals(fieldName))
				return TicketTag;

			if ("TimetoLive".Equals(fieldName))
				return TimetoLive;

			if ("LaunchRef".Equals(fieldName))
				return LaunchRef;

			if ("SessionContext".Equals(fieldName))
				return SessionContext;

			throw new java.lang.IllegalArgumentException();
		} // getObjectField
	} // class RequestTicket
} // namespace NFuseProtocol
