using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

/**
	* Generated from XML document request.xml, MessageName RequestServerFarmData
	*/
namespace com.obrotro.xml.NFuseProtocol
{
	//===========================================================================
	// RequestServerFarmData - Request Message
	//
	// Requests server farm specific information
	// There is no content data for this message
	//===========================================================================
	[JavaInterfaces("1;com/obrotro/xml/rt/XmlMessage;")]
	public sealed class RequestServerFarmData
		: com.obrotro.xml.rt.XmlMessage
	{
		/// <summary>
		/// "Nil" is the only tag, so the serializer has one element to handle even though the
		/// message carries no data.
		/// </summary>
		public System.String Nil; // Nil
		private static System.String[] XmlTag = new System.String[] {
			"Nil"
		}; // XmlTag

		private static int[] XmlType = new int[] {
			0
		}; // XmlType

		/// <summary>
		/// The one entry uses the single-string code and has to match the String field.
		/// </summary>
		private static int[] FieldType = new int[] {
			7
		}; // FieldType

		//-----------------------------------------------------------------------
		public RequestServerFarmData()
		{
		} // RequestServerFarmData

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
		/// Only "Nil" is recognised. Its value is stored as given, and null is allowed.
		/// </summary>
		public bool setField(System.String fieldName, System.Object value)
		{
			if ("Nil".Equals(fieldName))
			{
				Nil = (System.String)value;
				return true;
			}
			return false;
		} // setField

		/// <summary>
		/// With no bool, int or int-array fields, these getters always throw.
		/// </summary>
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
		/// Returns null until "Nil" has been set.
		/// </summary>
		public System.Object getObjectField(System.String fieldName)
		{
			if ("Nil".Equals(fieldName))
				return Nil;

			throw new java.lang.IllegalArgumentException();
		} // getObjectField
	} // class RequestServerFarmData
} // namespace NFuseProtocol
