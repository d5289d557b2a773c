namespace com.obrotro.wing
{
	/// <summary>
	/// The engine's view of its host application: configuration values, resources, message
	/// bundles, application-wide attributes and the diagnostic log.
	/// </summary>
	public interface StaticEnvironmentAdaptor : Component
	{
		/// <summary>
		/// The names under path in the resource root named root.
		/// </summary>
		string[] listResourcePath(string root, string path);

		/// <summary>
		/// Opens path in the resource root named root (for example "Config").
		/// </summary>
		/// <exception cref="java.io.IOException">if the resource cannot be read</exception>
		java.io.InputStream getResourceStream(string root, string path);

		string getConfigurationValue(string key);

		com.obrotro.wing.util.ResourceBundleFactory getResourceBundleFactory(string bundleName);

		object getApplicationAttribute(string name);

		void setApplicationAttribute(string name, object value);

		Logger getDiagnosticLogger();
	}
}
