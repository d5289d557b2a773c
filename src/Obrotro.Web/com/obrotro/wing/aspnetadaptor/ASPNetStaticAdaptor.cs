using System;
using System.Configuration;
using System.IO;
using System.Web;
using com.obrotro.wing;
using com.obrotro.wing.util;

namespace com.obrotro.wing.aspnetadaptor
{
	/// <summary>
	/// The application-wide environment of an ASP.NET site: application attributes, the
	/// settings of web.config's appSettings and the site's resource folders. A resource root
	/// such as "Config" names the folder given by the setting "RESOURCE-ROOT:Config" (a path
	/// from the site folder, e.g. "/conf"); without that setting the folder "/Config".
	/// The logger and the resource bundles are the subclass's.
	/// </summary>
	public abstract class ASPNetStaticAdaptor : StaticEnvironmentAdaptor
	{
		private const string DESCRIPTION = "ASP.NET Static Environment Adaptor";

		/// <summary> The prefix of the settings that place the resource roots.</summary>
		public const string RESOURCE_ROOT_PREFIX = "RESOURCE-ROOT:";

		private HttpApplicationState application;
		private string siteDirectory;

		protected ASPNetStaticAdaptor(HttpApplication app)
		{
			if (app == null)
			{
				throw new java.lang.IllegalArgumentException("The application cannot be null");
			}
			application = app.Application;
			siteDirectory = HttpRuntime.AppDomainAppPath;
		}

		public virtual string getConfigurationValue(string key)
		{
			return ConfigurationManager.AppSettings[key];
		}

		/// <summary> The file system folder of a resource root.</summary>
		private string getRootDirectory(string root)
		{
			string rootPath = getConfigurationValue(RESOURCE_ROOT_PREFIX + root);
			if (rootPath == null)
			{
				rootPath = "/" + root;
			}
			return Path.Combine(siteDirectory, rootPath.TrimStart('/', '\\'));
		}

		private string getResourceFile(string root, string path)
		{
			return Path.Combine(getRootDirectory(root), path.TrimStart('/', '\\'));
		}

		/// <summary>
		/// The entries of the folder path (which starts with "/") under the root, each as the
		/// folder path followed by its name, folders with a trailing "/"; null for no such folder.
		/// </summary>
		public virtual string[] listResourcePath(string root, string path)
		{
			string dir = getResourceFile(root, path);
			if (!Directory.Exists(dir))
			{
				return null;
			}
			string prefix = path.EndsWith("/") ? path : path + "/";
			string[] files = Directory.GetFiles(dir);
			string[] dirs = Directory.GetDirectories(dir);
			string[] result = new string[files.Length + dirs.Length];
			for (int i = 0; i < files.Length; i++)
			{
				result[i] = prefix + Path.GetFileName(files[i]);
			}
			for (int i = 0; i < dirs.Length; i++)
			{
				result[files.Length + i] = prefix + Path.GetFileName(dirs[i]) + "/";
			}
			return result;
		}

		/// <summary> The named file under the root, or null when there is none.</summary>
		public virtual java.io.InputStream getResourceStream(string root, string path)
		{
			string file = getResourceFile(root, path);
			if (!File.Exists(file))
			{
				return null;
			}
			return new java.io.FileInputStream(file);
		}

		public abstract ResourceBundleFactory getResourceBundleFactory(string bundleName);

		public abstract Logger getDiagnosticLogger();

		public virtual object getApplicationAttribute(string name)
		{
			return application[name];
		}

		public virtual void setApplicationAttribute(string name, object value)
		{
			application.Lock();
			try
			{
				application[name] = value;
			}
			finally
			{
				application.UnLock();
			}
		}

		/// <summary> The base keeps no locale of its own; a subclass gives it to its logger.</summary>
		public virtual void overrideSystemLocale(java.util.Locale locale)
		{
		}

		public virtual string getComponentDescription()
		{
			return DESCRIPTION;
		}

		public virtual int getComponentVersionMajor()
		{
			return 1;
		}

		public virtual int getComponentVersionMinor()
		{
			return 0;
		}

		public virtual long getComponentRevision()
		{
			return 0;
		}

		public virtual string getComponentVendor()
		{
			return "Obrotro Systems Inc.";
		}

		public virtual Component[] getChildComponents()
		{
			return new Component[0];
		}
	}
}
