using System;
using System.Windows.Forms;

using com.obrotro.wi.install.@file;
using com.obrotro.wi.install.config;
using com.obrotro.wi.install.iis;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.registry;
using com.obrotro.wi.util;

namespace com.obrotro.wi.install.remote
{

/// <summary>
///  This class provides utility methods to handle Remote Configuration Service related functionality
///  in Web Interface Administration GUI.
/// </summary>

public class RemoteSite
{
	private static readonly System.String NL = System.Environment.NewLine;

	/// <summary> map of all remote sites to their config source and availability</summary>
	private static java.util.Map sites = new java.util.HashMap();

	/// <summary>
	/// Hide public constructor to ensure no instance can be created
	/// </summary>
	private RemoteSite()
	{
	}

	/// <summary>
	/// Discovers if this registered site uses any of the supported remote config sources
	/// </summary>
	/// <param name="site">the site (being upgraded from) containing the config sources to discover</param>
	public static bool isRemoteSite(RegisteredSite site)
	{
		bool isRemote = false;

		// Results are cached by site location. The remote lookup in the RemoteSiteInfo constructor
		// runs once per location, and later calls reuse it even if the remote state has changed.
		RemoteSiteInfo siteInfo = (RemoteSiteInfo) sites.get(site.getLocation());

		if (siteInfo != null)
		{
			isRemote = siteInfo.isRemote();
		}
		else
		{
			siteInfo = new RemoteSiteInfo(site);
			isRemote = siteInfo.isRemote();

			sites.put(site.getLocation(), siteInfo);
		}

		return isRemote;
	}

	/// <summary>
	/// Returns whether the configuration of this registered site could be obtained from its remote config source
	/// </summary>
	/// <param name="site">the site (being upgraded from) containing the config sources to discover</param>
	public static bool isConfigAvailable(RegisteredSite site)
	{
		// Throws unless isRemoteSite has already been called for this location, since only that
		// call fills the cache.
		RemoteSiteInfo siteInfo = (RemoteSiteInfo) sites.get(site.getLocation());

		if (siteInfo == null)
		{
			throw new java.lang.IllegalStateException("you need to call isRemoteSite method first");
		}

		return siteInfo.isRemoteConfigAvailable();
	}

	/// <summary> if the site has remote configuration, this method provides the content of WebInterface.conf file
	/// from the remote location
	/// </summary>
	/// <param name="site">the remote site</param>
	public static System.String getWebInterfaceConf(RegisteredSite site)
	{
		RemoteSiteInfo siteInfo = (RemoteSiteInfo) sites.get(site.getLocation());

		if (siteInfo == null)
		{
			throw new java.lang.IllegalStateException("you need to call isRemoteSite method first");
		}

		if (!siteInfo.isRemote())
		{
			throw new java.lang.IllegalArgumentException("site at " + site.getLocation().ToString() + " is not a remote site");
		}

		return siteInfo.getWebInterfaceConf();
	}

	/// <summary> if the site has remote configuration, this method provides the content of sessionconfiguration.xml, resourcetypes.xml
	/// and serverdata.xml files, as a map. keys are file names and the values are files' content
	/// </summary>
	/// <param name="site">the remote PNA site</param>
	public static java.util.Map getXmlConfigs(RegisteredSite site)
	{
		// The PNA check comes first, so a non-PNA site is rejected even before the cache is
		// consulted.
		if (!site.isPNA())
		{
			throw new java.lang.IllegalArgumentException("site at " + site.getLocation().ToString() + " is not a PNA site");
		}

		RemoteSiteInfo siteInfo = (RemoteSiteInfo) sites.get(site.getLocation());

		if (siteInfo == null)
		{
			throw new java.lang.IllegalStateException("you need to call isRemoteSite method first");
		}

		if (!siteInfo.isRemote())
		{
			throw new java.lang.IllegalArgumentException("site at " + site.getLocation().ToString() + " is not a remote site");
		}

		return siteInfo.getXmlConfigs();
	}

	/// <summary>
	/// if the site has remote configuration, this method stores the remote config files in to
	/// given directory
	/// </summary>
	/// <param name="site">the remote PNA site</param>
	public static void  saveConfigFilesTo(RegisteredSite site, System.String fileStoreDir)
	{
		RemoteSiteInfo siteInfo = (RemoteSiteInfo) sites.get(site.getLocation());

		// Unlike the other accessors, this does not check for a missing cache entry. It must
		// follow isRemoteSite for the same location.
		if (!siteInfo.isRemote())
		{
			throw new java.lang.IllegalArgumentException("site at " + site.getLocation().ToString() + " is not a remote site");
		}

		if (siteInfo.isRemoteConfigAvailable())
		{
			//save WebInterface.conf file
			writeFile(fileStoreDir, "WebInterface.conf", getWebInterfaceConf(site));

			// save sessionconfiguration.xml, servers.xml and resourcetypes.xml
			if (site.isPNA())
			{
				java.util.Map xmlConfigs = getXmlConfigs(site);

				java.util.Iterator keyIterator = xmlConfigs.keySet().iterator();
				while (keyIterator.hasNext())
				{
					System.String key = (System.String) keyIterator.next();
					System.String content = (System.String) xmlConfigs.get(key);

					int slashIndex = key.LastIndexOf('/');
					// Only the part of a key after its last '/' is used as the file name. For
					// example "dir/4.5/serverdata.xml" is saved as "serverdata.xml", and two keys
					// with the same last segment write to the same file.
					System.String filename = (slashIndex != - 1)?key.Substring(slashIndex + 1):key;
					writeFile(fileStoreDir, filename, content);
				}
			}
		}
		else
		{
			throw new java.lang.IllegalArgumentException("configuration for site " + site.getLocation().ToString() + " is not available");
		}
	}

	private static void  writeFile(System.String path, System.String filename, System.String content)
	{
		System.IO.StreamWriter writer = null;

		// Null or empty content writes no file at all, rather than an empty one.
		if (content != null && content.Length > 0)
		{
			try
			{
				// File.Create overwrites any existing file of that name.
				System.IO.FileStream outputStream = System.IO.File.Create(path + System.IO.Path.DirectorySeparatorChar + filename);

				writer = new System.IO.StreamWriter(outputStream);

				writer.Write(content);
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
		}
	}

	/// <summary>
	/// shows a warning GUI which indicates remote config issues and how to workaround if they occur. This method needs
	/// an HWND handle to be properly initialized so that the modal dialog is positioned correctly.
	/// </summary>
	/// <param name="actEnv">ActionEnvironment object that contains the window handle</param>
	/// <param name="sitesWithConfig">sites being upgraded that have available remote configurations</param>
	/// <param name="sitesWithoutConfig">sites being upgraded that don't have available remote configurations</param>
	/// <returns>true if user wants to continue with the upgrade without upgrading these sites, false otherwise</returns>
	public static bool  showWarningMessage(ActionEnvironment actEnv, java.util.List sitesWithConfig, java.util.List sitesWithoutConfig)
	{
		if (!sitesWithConfig.isEmpty() || !sitesWithoutConfig.isEmpty())
		{
			RemoteUpgradeMessage form = new RemoteUpgradeMessage(sitesWithConfig, sitesWithoutConfig, actEnv);

			DialogResult result = form.ShowDialog();

			// Both Cancel and No count as the user's choice. With no sites in either list, no
			// dialog is shown and false is returned.
			return result.Equals(DialogResult.Cancel) || result.Equals(DialogResult.No);
		}

		return false;
	}
} // End RemoteSite class

	/// <summary>
	///  This class holds the config sources and config availability status of each site being upgraded
	/// </summary>
	public partial class RemoteSiteInfo
	{
		private const int NETWORK_TIMEOUT_MILLIS = 5000;
		private const int NETWORK_RETRIES = 5;
		private const bool SOCKET_POOLING = false;
		private const int POOLED_SOCKETS = 0;

		private bool _isRemote;
		private bool _isRemoteConfigAvailable;
		private System.String _WebInterfaceConfig;
		private java.util.Map _XmlConfigs = new java.util.HashMap();

		/// <summary>true means this site uses a supported remote config source</summary>
		public virtual bool isRemote()
		{
			return _isRemote;
		}

		/// <summary>true means if config data was successfully obtained from the config source</summary>
		public virtual bool isRemoteConfigAvailable()
		{
			return _isRemoteConfigAvailable;
		}

		/// <summary>WebInterface.conf file's contents</summary>
		public virtual System.String getWebInterfaceConf()
		{
			return _WebInterfaceConfig;
		}

		/// <summary>map of the xml files sessionconfiguration.xml,
		/// serverdata.xml and resourcetypes.xml in the remote config directory
		/// </summary>
		public virtual java.util.Map getXmlConfigs()
		{
			return _XmlConfigs;
		}

		/// <summary>
		/// Both flags start false and are set only as each step succeeds. Any step that yields null
		/// leaves the site marked non-remote or with its configuration unavailable.
		/// </summary>
		public RemoteSiteInfo(RegisteredSite site)
		{
			_isRemoteConfigAvailable = false;
			_isRemote = false;

			// parse Bootstrap.conf
			BootstrapConfiguration bootstrap = parseBootstrap(site);

			if (bootstrap == null)
			{
				return ; // file parsing error
			}

			//parse config location data out of bootstrap
			System.String configLocation = bootstrap.getPropertyValue("ConfigurationLocation");

			ServiceSource configService = parseRemoteConfigurationService(configLocation, site.getVersion());

			if (configService != null)
			{
				// The site is marked remote as soon as a config service is found, before any
				// configuration has been fetched.
				_isRemote = true;

				// get configs from remote Configuration service
				java.util.Map allConfigs 
				    = getRemoteConfigs(configService, bootstrap.getPropertyValue("SiteIDRoot"), site.getVersion());

				if (allConfigs != null)
				{
					_WebInterfaceConfig = extractWebInterfaceConf(allConfigs);

					if (_WebInterfaceConfig != null)
					{
						_isRemoteConfigAvailable = true;

						if (site.isPNA())
						{
							_XmlConfigs = extractXmlConfigs(allConfigs);
							// For PNA sites, availability also requires at least one .xml entry.
							// Having WebInterface.conf alone is not enough.
							_isRemoteConfigAvailable = !_XmlConfigs.isEmpty();
						}
					}
				}
			}
		}

		private BootstrapConfiguration parseBootstrap(RegisteredSite site)
		{
			try
			{
				System.String webAppFolder = IISUtil.getWebappFSPath(site.getLocation());
				System.String bootstrapFile = webAppFolder + System.IO.Path.DirectorySeparatorChar + "conf" + System.IO.Path.DirectorySeparatorChar + "bootstrap.conf";
				BootstrapConfiguration bootstrap = new BootstrapConfiguration(bootstrapFile);
				return bootstrap;
			}
			catch (SiteLibException e)
			{
				// Expected if configuration file doesn't exist or is bad.
				Logger.getLogger().log(typeof(RemoteSite), "Exception occurred while discovering remote sites for version " + site.getVersion(), MessageSeverity.WARNING);
				// Only the stack trace text is logged. The exception itself is absorbed, and null
				// is returned to the constructor.
				Logger.getLogger().log(typeof(RemoteSite), e.StackTrace, MessageSeverity.WARNING);

				return null;
			}
		}

		private System.String extractWebInterfaceConf(java.util.Map configsMap)
		{
			java.util.Iterator keyIterator = configsMap.keySet().iterator();

			System.String webInterfaceConfigKey = null;
			while (keyIterator.hasNext())
			{
				System.String key = (System.String) keyIterator.next();
				// The first key found with this suffix wins. Map iteration order is not fixed, so
				// several matching keys give an arbitrary choice.
				if (key.EndsWith("WebInterface.conf"))
				{
					webInterfaceConfigKey = key;
					break;
				}
			}

			// With no matching key, a null key is looked up, so the result is null unless the map
			// holds a null key.
			System.String webInterfaceConf = (System.String) configsMap.get(webInterfaceConfigKey);
			return webInterfaceConf;
		}

		// extracts out of the config service a map of xml files sessionconfiguration, serverdata and resourcetypes
		// last part of 3-part ConfigurationService key is key and xml contents are the values
		// key for Config file "serverdata.xml":
		// "installdir" + key_version/serverdata.xml"
		// key for Config file "resourcetypes.xml":
		// "installdir" + key_version/resourcetypes.xml"
		// key for Config file "sessonconfiguration.xml":
		// "installdir"  + key_version/sessionconfiguration.xml" + "/" + userId (userId can be "default" or actual user)
		public virtual java.util.Map extractXmlConfigs(java.util.Map configsMap)
		{
			java.util.Map XmlConfigs = new java.util.HashMap();
			java.util.Iterator keyIterator = configsMap.keySet().iterator();

			while (keyIterator.hasNext())
			{
				System.String key = (System.String) keyIterator.next();
				if (key.EndsWith(".xml"))
				{
					XmlConfigs.put(key, configsMap.get(key));
				}
			}
			return XmlConfigs;
		}
		///<summary>
		/// Returns the valid Configuration Service client version (if the service is available in the system)
		/// given a Web Interface version. If the Configuration Service is not available, returns null.
		///</summary>
		private System.String getConfigurationServiceContactVersion(VersionNumber shortVersion)
		{
			System.String version = null;

			// Versions below 4.6 take the client version from the site manager file's version.
			// Later versions derive it from their own number.
			if (shortVersion.compareTo(new VersionNumber(new int[] { 4, 6 })) < 0)
			{
				// Web Interface 4.5 and below, get it from the Configuration Service registry key.
				RemoteSiteTool remoteSiteTool = new RemoteSiteTool(shortVersion);
				System.String sitemgrPath = remoteSiteTool.getSiteMgrPath();

				System.Diagnostics.FileVersionInfo fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(sitemgrPath);
				System.String sitemgrFileVersion = fileVersionInfo.FileVersion;
				VersionNumber sitemgrFileVersionNumber = new VersionNumber(sitemgrFileVersion);

				version = sitemgrFileVersionNumber.getComponent(0) + "." + sitemgrFileVersionNumber.getComponent(1) + "." + sitemgrFileVersionNumber.getComponent(2);

				if (sitemgrFileVersionNumber.getComponentCount() > 3)
				{
					version = version + "." + sitemgrFileVersionNumber.getComponent(3);
				}
				else
				{
					version = version + ".0";
				}
			}
			else
			{
				// Web Interface 5.0 and above use fixed component number and format (Web interface version + 0.0).
				version = shortVersion.getComponent(0) + "." + shortVersion.getComponent(1) + ".0.0";
			}

			return version;
		}
	} // End RemoteSiteInfo class
} // end namespace
