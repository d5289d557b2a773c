// Shared test helper (compiled into Wing, WebPN, PNAgent, TwoFactor and SelfService tests): the
// environment a web site gives the engine, as plain maps.
using System.Collections.Generic;
using System.IO;
using com.obrotro.wing;
using com.obrotro.wing.util;

namespace TestSupport
{
	/// <summary>A component of the test's: version 1.0, no children.</summary>
	public abstract class TestComponent : Component
	{
		private readonly string description;
		protected TestComponent(string description) { this.description = description; }
		public string getComponentDescription() => description;
		public int getComponentVersionMajor() => 1;
		public int getComponentVersionMinor() => 0;
		public long getComponentRevision() => 0;
		public string getComponentVendor() => "test";
		public Component[] getChildComponents() => new Component[0];
	}

	/// <summary>
	/// The site's application: web.config settings, "Config" resources in a folder (none without
	/// one), and a log of the messages (or message keys) logged.
	/// </summary>
	public sealed class TestSite : TestComponent, StaticEnvironmentAdaptor, Logger
	{
		private readonly string confDir;
		private readonly java.util.Map attributes = new java.util.HashMap();
		public readonly Dictionary<string, string> settings = new Dictionary<string, string>();
		public readonly List<string> logged = new List<string>();
		/// <summary>
		/// Without confDir every getResourceStream returns null.
		/// </summary>
		public TestSite(string confDir = null) : base("test site") { this.confDir = confDir; }
		public java.io.InputStream getResourceStream(string root, string path)
		{
			// Path.Combine would drop the folder for a rooted path, so the leading '/' is trimmed
			// to keep "/WebInterface.conf" inside confDir. With no confDir the path is null and
			// File.Exists(null) is false, so every resource is missing.
			string file = confDir == null ? null : Path.Combine(confDir, path.TrimStart('/'));
			return File.Exists(file) ? new java.io.FileInputStream(file) : null;
		}
		public string[] listResourcePath(string root, string path) => new string[0];
		public string getConfigurationValue(string key) => settings.TryGetValue(key, out string v) ? v : null;
		public ResourceBundleFactory getResourceBundleFactory(string bundleName) => null;
		public object getApplicationAttribute(string name) => attributes.get(name);
		public void setApplicationAttribute(string name, object value) => attributes.put(name, value);
		public java.util.Locale getSystemLocale() => java.util.Locale.getDefault();
		public void overrideSystemLocale(java.util.Locale locale) { }
		public Logger getDiagnosticLogger() => this;
		public string log(MessageType severity, string msg) => Log(msg);
		public string log(MessageType severity, LocalizableString msg) => Log(msg.ToString());
		public string log(MessageType severity, string msg, java.lang.Throwable t) => Log(msg);
		public string log(MessageType severity, LocalizableString msg, java.lang.Throwable t) => Log(msg.ToString());
		/// <summary>
		/// Only the string and LocalizableString forms are recorded in logged. Tests asserting on
		/// logged see nothing logged through a Message.
		/// </summary>
		public string log(Message msg) => "";
		public string log(Component component, MessageType severity, string msg) => Log(msg);
		public string log(Component component, MessageType severity, LocalizableString msg) => Log(msg.ToString());
		public string log(Component component, MessageType severity, string msg, java.lang.Throwable t) => Log(msg);
		public string log(Component component, MessageType severity, LocalizableString msg, java.lang.Throwable t) => Log(msg.ToString());
		public string log(Component component, Message msg) => "";
		/// <summary>
		/// List&lt;T&gt; is not safe for concurrent Add. The lock keeps every entry when the engine
		/// logs from several threads.
		/// </summary>
		private string Log(string msg) { lock (logged) logged.Add(msg); return msg; }
	}

	/// <summary>The user's web session: state maps that outlive the page requests.</summary>
	public class TestUser : TestComponent, UserEnvironmentAdaptor
	{
		/// <summary>
		/// One state map serves session, client-session, user and device state, so a value put
		/// under one scope is seen under all of them. The session cache is a separate map.
		/// </summary>
		private readonly java.util.Map cache = new java.util.HashMap(), state = new java.util.HashMap();
		public TestUser() : base("test user") { }
		public java.util.Map getSessionCache() => cache;
		public java.util.Map getSessionState() => state;
		public java.util.Map getClientSessionState() => state;
		public java.util.Map getUserState() => state;
		public java.util.Map getDeviceState() => state;
		/// <summary>
		/// Nothing is saved elsewhere, so state is only recovered by reusing this same TestUser
		/// object.
		/// </summary>
		public void commitState() { }
		public bool isCommitted() => false;
		public void destroy() { }
	}
}
