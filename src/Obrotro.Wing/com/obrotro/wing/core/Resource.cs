namespace com.obrotro.wing.core
{
	/// <summary>
	/// An application, desktop, document, folder or session: named attributes, each holding one
	/// or more values, and named behaviours. Resources with the same "Obrotro.Id" are equal.
	/// </summary>
	public interface Resource
	{
		/// <summary>
		/// The attribute's first value, or null when it has none.
		/// </summary>
		object getAttribute(string name);

		/// <summary>
		/// The string form of the attribute's first value, or null.
		/// </summary>
		string getAttributeString(string name);

		/// <summary>
		/// The string forms of the attribute's values, or null when it has none.
		/// </summary>
		string[] getAttributeStringValues(string name);

		/// <summary>
		/// The attribute's values, or null when it has none.
		/// </summary>
		object[] getAttributeValues(string name);

		/// <summary>
		/// The attribute's first value as a boolean (a Boolean, or a string "true" in any case),
		/// or defaultValue when the attribute has no value.
		/// </summary>
		bool getBooleanAttribute(string name, bool defaultValue);

		/// <summary>
		/// Gives the attribute this one value; null removes the attribute.
		/// </summary>
		void setAttribute(string name, object value);

		/// <summary>
		/// Gives the attribute these values; null removes the attribute.
		/// </summary>
		void setAttributeValues(string name, object[] values);

		void appendAttributeValue(string name, object value);

		void removeAttribute(string name);

		/// <summary>
		/// The names of the attributes that have values, as strings.
		/// </summary>
		java.util.Iterator getAttributeNames();

		/// <summary>
		/// The named behaviour, or null when the resource does not have it.
		/// </summary>
		Behavior getBehavior(string name);

		void setBehavior(string name, Behavior behavior);
	}
}
