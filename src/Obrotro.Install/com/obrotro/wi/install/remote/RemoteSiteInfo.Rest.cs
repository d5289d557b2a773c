using System;
using com.obrotro.wi.install.config;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.util;
using com.obrotro.wing.core.xmlclient;
using com.obrotro.wing.core.xmlclient.transactions.config;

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

		/// <summary> The configuration files the Configuration Service keeps for the site, file
		/// (chunk) id to content, from the first of its services that answers; null, and the site
		/// counts as one whose configuration is not available, when none does.
		/// </summary>
		private java.util.Map getRemoteConfigs(ServiceSource configService, String siteIdRoot, VersionNumber version)
		{
			IOConfig ioConfig = new IOConfig(NETWORK_TIMEOUT_MILLIS, NETWORK_RETRIES, SOCKET_POOLING, POOLED_SOCKETS, new DummyStaticEnvAdaptor());
			try
			{
				java.util.Iterator services = configService.getServices().iterator();
				while (services.hasNext())
				{
					String service = (String) services.next();
					try
					{
						ConfigurationTransaction transaction = new ConfigurationTransaction(ioConfig, configService.getTransportType(), service, configService.getServicePort(), service, configService.getSslRelayPort());
						transaction.setComponentInstanceId(siteIdRoot);
						transaction.setComponentVersion(getConfigurationServiceContactVersion(version));
						transaction.Transact();
						return transaction.getConfiguration();
					}
					catch (Exception e)
					{
						Logger.getLogger().log(typeof(RemoteSite), "Configuration of site " + siteIdRoot + " not fetched from " + service + ": " + e.Message, MessageSeverity.WARNING);
					}
				}
				return null;
			}
			finally
			{
				ioConfig.dispose();
			}
		}
	}
}
