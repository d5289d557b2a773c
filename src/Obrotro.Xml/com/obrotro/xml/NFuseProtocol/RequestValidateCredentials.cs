/*
 * Wraps a single Credentials object as a request message that generic code fills and reads under
 * the name "Credentials". The one-entry static tables describe that tag and its type codes for
 * every instance. The bool and int accessors refuse all names.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

/**
	* Generated from XML document request.xml, MessageName RequestValidateCredentials
	*/
namespace com.obrotro.xml.NFuseProtocol
{
	//===========================================================================
	// RequestValidateCredentials - Request Message
	//
	// Validates a user's credentials
	//===========================================================================
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestValidateCredentials
		: com.obrotro.xml.rt.XmlMessage
	{
		public Credentials Credentials; // Credentials
		private static System.String[] XmlTag = new System.String[] {
			"Credentials"
		}; // XmlTag

		private static int[] XmlType = new int[] {
			17
		}; // XmlType

		private static int[] FieldType = new int[] {
			17
		}; // FieldType

		//-----------------------------------------------------------------------
		public RequestValidateCredentials()
		{
		} // RequestValidateCredentials

		public System.String[] getXmlTag()
		{
			// Hands back the shared static array; a change made through it is seen by every
			// instance.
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
			// The match is exact and case-sensitive. Any other name, or null, returns false
			// without touching the field, and a value that is not a Credentials throws
			// InvalidCastException.
			if ("Credentials".Equals(fieldName))
			{
				Credentials = (Credentials)value;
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
			// Returns null if Credentials has not been set, so the exception below is the only
			// signal of an unknown name.
			if ("Credentials".Equals(fieldName))
				return Credentials;

			throw new java.lang.IllegalArgumentException();
		} // getObjectField
	} // class RequestValidateCredentials
} // namespace NFuseProtocol
