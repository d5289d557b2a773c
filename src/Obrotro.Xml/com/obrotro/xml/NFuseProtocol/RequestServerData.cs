/*
 * Holds a server-data request made of two single strings, ServerType and ClientType, and exposes
 * them by name to generic message code. Other request messages in this namespace treat ServerType
 * and ClientType as repeated values, but here each setField call replaces the stored string. A
 * second value for the same name therefore overwrites the first.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

/**
	* Generated from XML document request.xml, MessageName RequestServerData
	*/
namespace com.obrotro.xml.NFuseProtocol
{
	//===========================================================================
	// RequestServerData - Request Message
	//
	// Requests server specific information
	//===========================================================================
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestServerData
		: com.obrotro.xml.rt.XmlMessage
	{
		public System.String ServerType; // ServerType
		public System.String ClientType; // ClientType
		private static System.String[] XmlTag = new System.String[] {
			"ServerType",
			"ClientType"
		}; // XmlTag

		/// <summary>
		/// Both entries line up by index with XmlTag and FieldType. They use the same codes as the
		/// plain String fields in the other messages here.
		/// </summary>
		private static int[] XmlType = new int[] {
			0,
			0
		}; // XmlType

		private static int[] FieldType = new int[] {
			7,
			7
		}; // FieldType

		//-----------------------------------------------------------------------
		public RequestServerData()
		{
		} // RequestServerData

		public System.String[] getXmlTag()
		{
			// Returns the shared static array; a change made through it is seen by every instance.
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

		public bool setField(System.String fieldName, System.Object value)
		{
			// Names are compared exactly. A null or unknown name leaves both fields untouched and
			// returns false, and a value that is not a String throws InvalidCastException.
			if ("ServerType".Equals(fieldName))
			{
				ServerType = (System.String)value;
				return true;
			}
			else if ("ClientType".Equals(fieldName))
			{
				ClientType = (System.String)value;
				return true;
			}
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
			if ("ServerType".Equals(fieldName))
				return ServerType;

			if ("ClientType".Equals(fieldName))
				return ClientType;

			// Any other name throws rather than returning null, because null is also what an unset
			// field returns.
			throw new java.lang.IllegalArgumentException();
		} // getObjectField
	} // class RequestServerData
} // namespace NFuseProtocol
