/*
 * Holds the fields of one launch-reference request message and lets generic message code fill and
 * read them by name. A caller sets values either through the public fields or through
 * setField(String, Object), and reads them back through getObjectField. The three static tables
 * give the message's tags and their type codes, and every instance shares them. This message has
 * no bool or int fields, so the bool and int accessors refuse every name.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

/**
	* Generated from XML document request.xml, MessageName RequestLaunchRef
	*/
namespace com.obrotro.xml.NFuseProtocol
{
	//===========================================================================
	// RequestLaunchRef - Request Message
	//
	// Launches a published application or desktop on the specified server farm
	//===========================================================================
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestLaunchRef
		: com.obrotro.xml.rt.XmlMessage
	{
		public System.String LaunchRefType; // LaunchRefType
		public System.String TicketTag; // TicketTag
		public System.String DeviceId; // DeviceId
		public SessionContext SessionContext; // SessionContext
		public Credentials Credentials; // Credentials
		public System.String TimetoLive; // TimetoLive
		/// <summary>
		/// XmlTag, XmlType and FieldType each hold seven entries that line up by index. The first
		/// tag is "LaunchRef", but setField and getObjectField match the field name
		/// "LaunchRefType", not "LaunchRef".
		/// </summary>
		private static System.String[] XmlTag = new System.String[] {
			"LaunchRef",
			"LaunchRefType",
			"TicketTag",
			"DeviceId",
			"SessionContext",
			"Credentials",
			"TimetoLive"
		}; // XmlTag

		private static int[] XmlType = new int[] {
			17,
			0,
			0,
			0,
			17,
			17,
			0
		}; // XmlType

		private static int[] FieldType = new int[] {
			17,
			7,
			7,
			7,
			17,
			17,
			7
		}; // FieldType

		//-----------------------------------------------------------------------
		public RequestLaunchRef()
		{
		} // RequestLaunchRef

		public System.String[] getXmlTag()
		{
			// Returns the shared static array itself, not a copy, so writing into it changes the
			// tags every instance reports.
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
			// No field of this message is a bool, so every name is refused with false rather than
			// an exception.
			return false;
		} // setField

		public bool setField(System.String fieldName, int value)
		{
			return false;
		} // setField

		public bool setField(System.String fieldName, System.Object value)
		{
			// Names are compared exactly with String.Equals, so case must match, and a null
			// fieldName matches nothing and falls through to false. A value of the wrong type for
			// the named field makes the cast throw InvalidCastException, while a null value is
			// stored as is.
			if ("LaunchRefType".Equals(fieldName))
			{
				LaunchRefType = (System.String)value;
				return true;
			}
			else if ("TicketTag".Equals(fieldName))
			{
				TicketTag = (System.String)value;
				return true;
			}
			else if ("DeviceId".Equals(fieldName))
			{
				DeviceId = (System.String)value;
				return true;
			}
			else if ("SessionContext".Equals(fieldName))
			{
				SessionContext = (SessionContext)value;
				return true;
			}
			else if ("Credentials".Equals(fieldName))
			{
				Credentials = (Credentials)value;
				return true;
			}
			else if ("TimetoLive".Equals(fieldName))
			{
				TimetoLive = (System.String)value;
				return true;
			}
			// Unknown names return false here, whereas getObjectField throws for the same names.
			return false;
		} // setField

		public bool getBooleanField(System.String fieldName)
		{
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
			if ("LaunchRefType".Equals(fieldName))
				return LaunchRefType;

			if ("TicketTag".Equals(fieldName))
				return TicketTag;

			if ("DeviceId".Equals(fieldName))
				return DeviceId;

			if ("SessionContext".Equals(fieldName))
				return SessionContext;

			if ("Credentials".Equals(fieldName))
				return Credentials;

			if ("TimetoLive".Equals(fieldName))
				return TimetoLive;

			// Any name not listed above, including null, throws instead of returning null, because
			// null is also a legal stored value for every field.
			throw new java.lang.IllegalArgumentException();
		} // getObjectField
	} // class RequestLaunchRef
} // namespace NFuseProtocol
