/*
 * Carries one log-off-user-sessions request message as public fields and lets generic code fill
 * and read it by field name. setField(String, Object) assigns the single-valued fields and appends
 * to the two string-array fields, ServerType and ClientType. Repeated values for either array name
 * therefore accumulate in the order they arrive. getObjectField returns whatever has been stored.
 * The static tag and type tables are shared by all instances and are returned without copying.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

/**
	* Generated from XML document request.xml, MessageName RequestLogoffUserSessions
	*/
namespace com.obrotro.xml.NFuseProtocol
{
	//===========================================================================
	// RequestLogoffUserSessions - Request Message
	//
	// Logs off all client sessions, including disconnected sessions
	// Activates all inactive sessions under the same user name, then logs off 
	// each session
	//===========================================================================
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestLogoffUserSessions
		: com.obrotro.xml.rt.XmlMessage
	{
		public Credentials Credentials; // Credentials
		public System.String ClientName; // ClientName
		public System.String DeviceId; // DeviceId
		public System.String[] ServerType; // ServerType
		public System.String[] ClientType; // ClientType
		public SessionContext SessionContext; // SessionContext
		public Tickets Tickets; // Tickets
		private static System.String[] XmlTag = new System.String[] {
			"ServerType",
			"ClientType",
			"Credentials",
			"ClientName",
			"DeviceId",
			"SessionContext",
			"Tickets"
		}; // XmlTag

		/// <summary>
		/// Seven entries that line up by index with XmlTag and FieldType. The two array-valued tags
		/// at the front carry codes that differ from those of the single string fields, so moving a
		/// tag means moving its codes in both tables too.
		/// </summary>
		private static int[] XmlType = new int[] {
			65553,
			65553,
			17,
			0,
			0,
			17,
			17
		}; // XmlType

		private static int[] FieldType = new int[] {
			65561,
			65561,
			17,
			7,
			7,
			17,
			17
		}; // FieldType

		//-----------------------------------------------------------------------
		public RequestLogoffUserSessions()
		{
		} // RequestLogoffUserSessions

		public System.String[] getXmlTag()
		{
			// Callers get the shared array, not a copy, so writing into it affects every instance.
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
			return false;
		} // setField

		public bool setField(System.String fieldName, int value)
		{
			return false;
		} // setField

		/// <summary>
		/// Names must match exactly, including case, and a null fieldName falls through to false. A
		/// value of the wrong type throws InvalidCastException at the cast.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if ("Credentials".Equals(fieldName))
			{
				Credentials = (Credentials)value;
				return true;
			}
			else if ("ClientName".Equals(fieldName))
			{
				ClientName = (System.String)value;
				return true;
			}
			else if ("DeviceId".Equals(fieldName))
			{
				DeviceId = (System.String)value;
				return true;
			}
			else if ("ServerType".Equals(fieldName))
			{
				// Each call appends rather than replaces: the first call creates a one-element
				// array, and later calls copy the old array into one a slot longer. For example,
				// with ServerType holding ["a"], passing "b" gives n = 1 and a new array of length
				// 2, with "a" copied to index 0 and "b" written to index 1. A null value is
				// appended as a null element, and no name clears the array.
				if (ServerType != null)
				{
					int n = ServerType.Length;
					System.String[] newArray = new System.String[n + 1];
					System.Array.Copy(ServerType, 0, newArray, 0, n);
					newArray[n]= (System.String)value;
					ServerType = newArray;
				}
				else
				{
					ServerType = new System.String[] { (System.String)value };
				}
				return true;
			}
			else if ("ClientType".Equals(fieldName))
			{
				// Same append rule as ServerType, applied to ClientType.
				if (ClientType != null)
				{
					int n = ClientType.Length;
					System.String[] newArray = new System.String[n + 1];
					System.Array.Copy(ClientType, 0, newArray, 0, n);
					newArray[n]= (System.String)value;
					ClientType = newArray;
				}
				else
				{
					ClientType = new System.String[] { (System.String)value };
				}
				return true;
			}
			else if ("SessionContext".Equals(fieldName))
			{
				SessionContext = (SessionContext)value;
				return true;
			}
			else if ("Tickets".Equals(fieldName))
			{
				Tickets = (Tickets)value;
				return true;
			}
			// Unknown names give false here, but getObjectField throws for them.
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
			if ("Credentials".Equals(fieldName))
				return Credentials;

			if ("ClientName".Equals(fieldName))
				return ClientName;

			if ("DeviceId".Equals(fieldName))
				return DeviceId;

			// Returns the live array held by this message, not a copy. It is null until something
			// is assigned, either directly to the field or by an append through setField.
			if ("ServerType".Equals(fieldName))
				return ServerType;

			if ("ClientType".Equals(fieldName))
				return ClientType;

			if ("SessionContext".Equals(fieldName))
				return SessionContext;

			if ("Tickets".Equals(fieldName))
				return Tickets;

			throw new java.lang.IllegalArgumentException();
		} // getObjectField
	} // class RequestLogoffUserSessions
} // namespace NFuseProtocol
