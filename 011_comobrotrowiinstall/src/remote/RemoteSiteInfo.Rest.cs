using System;
using com.obrotro.wi.install.config;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.util;

namespace com.obrotro.wi.install.remote
{
	public partial class RemoteSiteInfo
	{
		/// <summary> The Configuration Service a site's bootstrap.conf names in its
		/// ConfigurationLocation, in the format of the site's version (before 4.6 "host:port,...",
		/// from then on "host,...,Port:n,Transport:t,SSLRelayPort:n"); null when the site keeps its
		/// configuration in its own WebInterface.conf or the value can't be read.
		/// </summary>
		private ServiceSource parseRemoteConfigurationService(String configLocation, VersionNumber version)
		{
			if (configLocation == null)
			{
				return null;
			}
			try
			{
				if (version.compareTo(new VersionNumber(new int[] { 4, 6 })) < 0)
				{
					return ConfigurationSourceFactory.createFromOldBootstrapParameterString(configLocation);
				}
				return ConfigurationSourceFactory.createFromBootstrapParameterString(configLocation);
			}
			catch (ArgumentException e)
			{
				Logger.getLogger().log(typeof(RemoteSite), "Unreadable ConfigurationLocation " + configLocation + ": " + e.Message, MessageSeverity.WARNING);
				return null;
			}
		}

		/// <summary> The configuration files the Configuration Service keeps for the site. This
		/// library has no client for that service (the farm client's configuration transactions
		/// are missing), so none can be fetched: null, and the site counts as one whose
		/// configuration is not available.
		/// </summary>
		private java.util.Map getRemoteConfigs(ServiceSource configService, String siteIdRoot, VersionNumber version)
		{
			Logger.getLogger().log(typeof(RemoteSite), "No Configuration Service client: configuration of site " + siteIdRoot + " at " + configService.getServices() + " not fetched", MessageSeverity.WARNING);
			return null;
		}
	}
}
