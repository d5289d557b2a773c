namespace com.obrotro.xml.rt
{
	/// <summary>
	/// A protocol message. Its public fields hold the attributes, child elements and element text;
	/// the marshaller reaches them by tag through setField and the get*Field methods.
	/// </summary>
	public interface XmlMessage
	{
		bool setField(string fieldName, bool value);
		bool setField(string fieldName, int value);
		bool setField(string fieldName, object value);
		bool getBooleanField(string fieldName);
		int getIntField(string fieldName);
		object getObjectField(string fieldName);
	}
}
