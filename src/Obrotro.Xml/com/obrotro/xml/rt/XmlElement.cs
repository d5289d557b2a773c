namespace com.obrotro.xml.rt
{
	/// <summary>
	/// XmlType codes: element text, nested element, repeated element.
	/// </summary>
	public static class XmlElement
	{
		public const int PCDATA = 0;
		public const int ELEMENT = 1;
		public const int ARRAY = 2;
	}
}
