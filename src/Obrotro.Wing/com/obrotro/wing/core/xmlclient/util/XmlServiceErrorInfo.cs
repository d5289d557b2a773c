using System;
using System.Collections;
using com.obrotro.wing.types;
using com.obrotro.wing.util;

namespace com.obrotro.wing.core.xmlclient.util {
	
	/// <summary>
	/// A simple class used to hold error information generated while generating
	/// XMLService requests. The requestClass and errorId must be specified at
	/// construction.
	/// </summary>
	public class XmlServiceErrorInfo {
		private string requestClass;
		private string errorId;
		private string[] args;
		private string internalErrorType;
		private string internalErrorValue;
		private java.util.Map properties;
		private ErrorResolution[] resolutions;
		
		/// <summary>
		/// Build a XmlServiceErrorInfo class specifying the request that was to be
		/// generated, and the error ID that has occurred.
		///
		/// Parameters:
		/// requestClass The class name of the request whose generation caused the error
		/// errorId      The ID of the error that resulted from the generation of the
		///              provided request class.
		///
		/// Throws: IllegalArgumentException If requestClass is null or empty.
		/// </summary>
		public XmlServiceErrorInfo(string requestClass, string errorId) {
			this.requestClass = null;
			this.errorId = null;
			args = null;
			internalErrorType = null;
			internalErrorValue = null;
			properties = null;
			resolutions = null;
			// Only requestClass is checked; errorId may be null or empty.
			if (Strings.isEmpty(requestClass)) {
				throw new ArgumentException("Must specify a request class");	// (not externalized: developer error)
			}
			this.requestClass = requestClass;
			this.errorId = errorId;
		}
		
		
		/// <summary>
		/// Build a XmlServiceErrorInfo class specifying the request that was to be
		/// generated, and the error ID that has occurred.
		///
		/// Parameters:
		/// requestClass The class name of the request whose generation caused the error
		/// errorId      The ID of the error that resulted from the generation of the
		///              provided request class.
		///
		/// Throws: IllegalArgumentException If requestClass is null or empty.
		/// </summary>
		public XmlServiceErrorInfo(string requestClass, string errorId, string[] args) 
		: this(requestClass, errorId) {
			this.args = args;
		}
		
		public string getRequestClass() {
			return requestClass;
		}
		
		public string getErrorId() {
			return errorId;
		}
		
		public void setErrorId(string errorId) {
			this.errorId = errorId;
		}
		
		public string[] getArguments() {
			return args;
		}
		
		public void setArguments(string[] args) {
			this.args = args;
		}
		
		public java.util.Map getProperties() {
			return properties;
		}

		public void setSuggestedResolutions(ErrorResolution[] resolutions) {
			this.resolutions = resolutions;
		}

		public ErrorResolution[] getSuggestedResolutions() {
			return resolutions;
		}

		public void setProperties(java.util.Map properties) {
			this.properties = properties;
		}
		
		public string getInternalErrorType() {
			return internalErrorType;
		}
		
		public void setInternalErrorType(string errorType) {
			internalErrorType = errorType;
		}
		
		public string getInternalErrorValue() {
			return internalErrorValue;
		}
		
		public void setInternalErrorValue(string errorValue) {
			internalErrorValue = errorValue;
		}
		
		/// <summary>
		/// Optional sections are added only when their field is not null, so an error with no
		/// extras prints as: XmlServiceErrorInfo for error ID "x" [Request class: C; ].
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			result.Append("XmlServiceErrorInfo for error ID \"" + errorId + "\" ");	// (not externalized: used for debugging only).
			result.Append("[");
			result.Append("Request class: " + requestClass + "; ");	// (not externalized: used for debugging only).
			if (args != null) {
				result.Append(this.arrayToString("Arguments", args));
			}
			if (internalErrorType != null) {
				result.Append("Internal error type: " + internalErrorType + "; ");	// (not externalized: used for debugging only).
			}
			if (internalErrorValue != null) {
				result.Append("Internal error value: " + internalErrorValue + "; ");	// (not externalized: used for debugging only).
			}
			if (properties != null) {
				result.Append(this.mapToString("Properties", properties));
			}
			if (resolutions != null) {
				result.Append(this.arrayToString("Suggested Resolutions", resolutions));
			}
			
			result.Append("]");
			return result.ToString();
		}
		
		/// <summary>
		/// Elements are joined with commas and null elements go through StringBuilder.Append. A
		/// null arr throws, so callers check first.
		/// </summary>
		private string arrayToString(string name, object[] arr) {
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			result.Append(name + ": ");	// (not externalized: used for debugging only).
			for (int i = 0; i < arr.Length; ++i) {
				if (i > 0) {
					result.Append(",");
				}
				result.Append(arr[i]);
			}
			result.Append("; ");
			return result.ToString();
		}
		
		/// <summary>
		/// Only the dictionary's values are printed, not its keys, and the order is whatever the
		/// dictionary enumerates.
		/// </summary>
		private string mapToString(string name, java.util.Map m) {
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			result.Append(name + ": ");	// (not externalized: used for debugging only).
			java.util.Iterator it = m.keySet().iterator();
			bool first = true;
			while (it.hasNext())
			{
				if (first == true) {
					first = false;
				} else {
					result.Append(",");
				}
				result.Append(m.get(it.next()));
			} // end while
			
			// Ends with ";" with no trailing space, unlike arrayToString.
			result.Append(";");
			return result.ToString();
		}
	}
}
