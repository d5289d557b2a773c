namespace com.obrotro.wing.core.xmlclient.util {
	/// <summary>
	/// An immutable name/value/target triplet used to submit to the server in a url or as a
	/// response parameter.
	/// </summary>
	public class NameValueTargetTriplet {
		private string name;
		private string value;
		private string target;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="name">the name associated with the value.</param>
		/// <param name="value">the value of the parameter.</param>
		/// <param name="target">the target parameter for the resource.</param>
		public NameValueTargetTriplet(string name, string value, string target) {
			this.name = "";
			this.value = "";
			this.target = "";
			if (name != null) {
				this.name = name;
			}
			if (value != null) {
				this.value = value;
			}
			if (target != null) {
				this.target = target;
			}
		} 
		
		/// <summary>
		/// Returns the name for the NameValueTargetTriplet.
		/// </summary>
		/// <returns>the name portion of the NameValueTargetTriplet.</returns>
		public string getName() {
			return name;
		}

		/// <summary>
		/// Returns the value for the NameValueTargetTriplet.
		/// </summary>
		/// <returns>the value portion of the NameValueTargetTriplet.</returns>
		public string getValue() {
			return value;
		}

		/// <summary>
		/// Returns the target for the NameValueTargetTriplet.
		/// </summary>
		/// <returns>the target portion of the NameValueTargetTriplet.</returns>
		public string getTarget() {
			return target;
		}
	}
}
