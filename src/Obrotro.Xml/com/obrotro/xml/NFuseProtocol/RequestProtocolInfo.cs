/*
 * Wraps a single ServerAddress value as a request message that generic code can set and read by
 * name. setField(String, Object) accepts only the name "ServerAddress", and getObjectField returns
 * the stored value. The one-entry static tables describe that tag for every instance.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

/**
	* Generated from XML document request.xml, MessageName RequestProtocolInfo
	*/
namespace com.obrotro.xml.NFuseProtocol
{
	//===========================================================================
	// RequestProtocolInfo - Request Message
	//
	// Request Protocol Information
	//===========================================================================
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestProtocolInfo
		: com.obrotro.xml.rt.XmlMessage
	{
		public ServerAddress ServerAddress; // ServerAddress
		private static System.String[] XmlTag = new System.String[] {
			"ServerAddress"
		}; // XmlTag

		private static int[] XmlType = new int[] {
			17
		}; // XmlType

		private static int[] FieldType = new int[] {
			17
		}; // FieldType

		//-----------------------------------------------------------------------
		public RequestProtocolInfo()
		{
		} // RequestProtocolInfo

		public System.String[] getXmlTag()
		{
			// Returns the shared one-element array, not a copy.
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
			// Only the exact name "ServerAddress" is accepted, and any other or null name returns
			// false. A value that is not a ServerAddress throws InvalidCastException at the cast.
			if ("ServerAddress".Equals(fieldName))
			{
				ServerAddress = (ServerAddress)value;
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
			if ("ServerAddress".Equals(fieldName))
				return ServerAddress;

			// Names other than "ServerAddress" throw here, unlike setField, which returns false
			// for them.
			throw new java.lang.IllegalArgumentException();
		} // getObjectField
	} // class RequestProtocolInfo
} // namespace NFuseProtocol
