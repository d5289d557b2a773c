using System;
using com.obrotro.radius;

namespace com.obrotro.wi.config.auth
{
	/// <summary>
	/// A RADIUS server checks the passcode. RADIUSServers lists the servers (host or host:port,
	/// port 1812 by default), RADIUSLoadBalancing (Off) spreads requests over them, and
	/// RADIUSRetryMaximum sets the retries. The shared secret and the NAS identity are the web
	/// server's settings (RADIUS_SECRET_PATH, RADIUS_NAS_IDENTIFIER, RADIUS_NAS_IP_ADDRESS).
	/// </summary>
	public class RADIUSAuth : TwoFactorAuthMethod
	{
		private java.util.List servers;
		private bool loadBalancing;
		private int retryMaximum;

		public RADIUSAuth(ConfigurationValues values) : base("RADIUS")
		{
			servers = values.getList("RADIUSServers");
			loadBalancing = values.getBoolean("RADIUSLoadBalancing", false);
			retryMaximum = values.getInt("RADIUSRetryMaximum", -1);
		}

		/// <summary>
		/// The RADIUS client's configuration for these servers, without the secret; a
		/// ConfigurationException when no server is set.
		/// </summary>
		public virtual RadiusConfiguration toRadiusConfiguration()
		{
			if (servers.size() == 0)
			{
				throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "RADIUSServers" });
			}
			RadiusConfiguration config = RadiusClientFactory.getInstance().getDefaultConfiguration();
			config.setServers((String[])servers.toArray(new String[0]));
			config.setLoadBalancingEnabled(loadBalancing);
			if (retryMaximum >= 0)
			{
				config.setRetryMaximum(retryMaximum);
			}
			return config;
		}
	}
}
