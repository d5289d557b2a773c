namespace com.obrotro.wing.core.xmlclient.util {
	/// <summary>
	/// An immutable name/value pair used to submit to the server in a url or as a
	/// response parameter.
	/// </summary>
	public class NameValuePair {

		private string name;
		private string value;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">the name associated with the value.</param>
		/// <param name="value">the value of the parameter.</param>
		public NameValuePair(string name, string value) {
			this.name = null;
			this.value = null;
			this.name = name;
			this.value = value;
		}

		/// <summary>
		/// Returns the name portion of the NameValuePair.
		/// </summary>
		/// <returns>the name portion of the NameValuePair.</returns>
		public string getName() {
			return name;
		}

		/// <summary>
		/// Returns the value portion of the NameValuePair.
		/// </summary>
		/// <returns>the value portion of the NameValuePair.</returns>
		public string getValue() {
			return value;
		}
	}
}
