using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

/**
	* Generated from XML document request.xml, MessageName RequestReconnectSessionData
	*/
namespace com.obrotro.xml.NFuseProtocol
{
	//===========================================================================
	// RequestReconnectSessionData - Request Message
	//
	// Retrieves Reconnect Data for all user sessions which match the 
	// given filters.  The data includes a list of all matching sessions and their
	// associated session ids.  Sessions are filtered by how they are connected,
	// the type of application and whether they are connected or disconnected.
	// For example, if the application type filter is set to "web",
	// any disconnected seamless sessions would not be included in the list
	// of sessions.
	//===========================================================================
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestReconnectSessionData
		: com.obrotro.xml.rt.XmlMessage
	{
		public Credentials Credentials; // Credentials
		public System.String ClientName; // ClientName
		public System.String DeviceId; // DeviceId
		public System.String[] ServerType; // ServerType
		public System.String[] ClientType; // ClientType
		public System.String[] SessionType; // SessionType
		public SessionContext SessionContext; // SessionContext
		/// <summary>
		/// The three repeatable filters come first in tag order, before the single-value fields,
		/// and the serializer follows this order.
		/// </summary>
		private static System.String[] XmlTag = new System.String[] {
			"ServerType",
			"ClientType",
			"SessionType",
			"Credentials",
			"ClientName",
			"DeviceId",
			"SessionContext"
		}; // XmlTag

		/// <summary>
		/// The first three entries carry the code used for the string-array fields; keep them at
		/// the same indexes as ServerType, ClientType and SessionType.
		/// </summary>
		private static int[] XmlType = new int[] {
			65553,
			65553,
			65553,
			17,
			0,
			0,
			17
		}; // XmlType

		private static int[] FieldType = new int[] {
			65561,
			65561,
			65561,
			17,
			7,
			7,
			17
		}; // FieldType

		//-----------------------------------------------------------------------
		public RequestReconnectSessionData()
		{
		} // RequestReconnectSessionData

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
			return false;
		} // setField

		public bool setField(System.String fieldName, int value)
		{
			return false;
		} // setField

		/// <summary>
		/// Scalar fields are replaced on each call, while the three filter arrays append. Setting
		/// "SessionType" twice keeps both values rather than the last one.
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
				// Each call grows the array by exactly one. For example, length 3 becomes 4, with
				// the earlier elements copied in order and the new value at index 3.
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
					// A null field means no value has been added yet. The first call starts a
					// one-element array, even when the value is null.
					ServerType = new System.String[] { (System.String)value };
				}
				return true;
			}
			else if ("ClientType".Equals(fieldName))
			{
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
			else if ("SessionType".Equals(fieldName))
			{
				// SessionType follows the same append rule as the other two filters. There is no
				// way to clear it through setField.
				if (SessionType != null)
				{
					int n = SessionType.Length;
					System.String[] newArray = new System.String[n + 1];
					System.Array.Copy(SessionType, 0, newArray, 0, n);
					newArray[n]= (System.String)value;
					SessionType = newArray;
				}
				else
				{
					SessionType = new System.String[] { (System.String)value };
				}
				return true;
			}
			else if ("SessionContext".Equals(fieldName))
			{
				SessionContext = (SessionContext)value;
				return true;
			}
			// An unrecognised name returns false and changes nothing.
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

		/// <summary>
		/// The arrays are handed out by reference and not copied, so callers see later appends only
		/// if they read the field again.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if ("Credentials".Equals(fieldName))
				return Credentials;

			if ("ClientName".Equals(fieldName))
				return ClientName;

			if ("DeviceId".Equals(fieldName))
				return DeviceId;

			if ("ServerType".Equals(fieldName))
				return ServerType;

			if ("ClientType".Equals(fieldName))
				return ClientType;

			if ("SessionType".Equals(fieldName))
				return SessionType;

			if ("SessionContext".Equals(fieldName))
				return SessionContext;

			throw new java.lang.IllegalArgumentException();
		} // getObjectField
	} // class RequestReconnectSessionData
} // namespace NFuseProtocol
