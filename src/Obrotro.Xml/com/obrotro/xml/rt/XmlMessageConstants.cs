namespace com.obrotro.xml.rt
{
	/// <summary>
	/// Codes of the XmlType and FieldType tables, kept out of the XmlMessage interface, which
	/// cannot hold constants on this framework.
	/// </summary>
	public static class XmlMessageConstants
	{
		public const int XML_TYPE_STRING = 0;
		public const int XML_TYPE_OBJECT = 1;
		public const int FIELD_TYPE_ATTR = 0;
		public const int FIELD_TYPE_CONTENT = 1;
	}
}
