/*
 * Turns the site's name-to-value settings into typed configuration objects, all at construction.
 * The constructor wraps the map in ConfigurationValues, checks DefaultLocale, then builds each
 * part in turn. The farm list depends on the access-method and client-deployment parts, so those
 * two are built first. Farm lines, the client address map and the client proxy list are parsed
 * here into farm, routing and proxy objects; every other part reads its own settings from the same
 * values. An unusable setting stops construction with a ConfigurationException naming it.
 */
using System;
using com.obrotro.wing.config;
using com.obrotro.wing.types;
using com.obrotro.wing.util;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// The configuration read from the site's WebInterface.conf (name=value lines).
	/// The farms are the settings Farm1, Farm2, ... each
	/// "host[,host...],Name:farm,XMLPort:80,Transport:HTTP,SSLRelayPort:443,TicketTimeToLive:200,RADETicketTimeToLive:100";
	/// the other settings are read by the part of the configuration they belong to.
	/// General settings: DefaultLocale (en), AllowCustomizeSettings (On), AutoLaunchDesktop (On),
	/// EnablePassthroughURLs (Off), RoamingUserEnabled (Off), MultiFarmAuthenticationMode (All),
	/// OverrideIcaClientname (Off), RequireLaunchReference (Off), RequestICAClientSecureChannel,
	/// NetworkTimeout (seconds, 60), and ClientAddressMap for the routing of client connections:
	/// pairs "subnet/mask,route" ("*" for any other address) where the route is Normal,
	/// Alternate, Translated, SG, SGAlternate or SGTranslated; the gateway routes use CSG_Server,
	/// CSG_ServerPort, CSG_STA_URL1, CSG_STA_URL2, ... and CSG_EnableSessionReliability, the
	/// translated ones CSG_AddressTranslation: pairs "internal host:port,external host:port".
	/// ClientProxy names the proxy clients use: triples "subnet/mask,type,address" ("*" for any
	/// other address) where the type is None, Auto, Client or SOCKS and the address "-" for none;
	/// Auto with no address where none is given.
	/// </summary>
	public class Configuration : WIConfiguration
	{
		/// <summary>
		/// Kept after construction because getAllowCustomizeSettings, getAutoLaunchDesktop,
		/// getEnablePassthroughURLs, isRoamingUserEnabled and getHash read from it on each call.
		/// </summary>
		private ConfigurationValues values;
		/// <summary>
		/// Holds MPSFarmConfig objects in Farm number order, from Farm1 up to the first missing
		/// number.
		/// </summary>
		private java.util.List farmConfigs;
		private GlobalConfiguration globalConfig;
		private ConnectionRoutingPolicy dmzRoutingPolicy;
		private ClientProxyPolicy clientProxyPolicy;
		private AuthenticationConfiguration authenticationConfig;
		private AppAccessMethodConfiguration appAccessMethodConfig;
		private ClientDeploymentConfiguration clientDeploymentConfig;
		private ClientConnectionConfiguration clientConnectionConfig;
		private WorkspaceControlConfiguration workspaceControlConfig;
		private UIConfiguration uiConfig;
		private BrandingConfiguration brandingConfig;
		private LocalisedTextConfiguration localisedTextConfig;
		private AccountSelfServiceConfiguration accountSelfServiceConfig;
		private DiagnosticLoggerConfiguration diagnosticLoggerConfig;
		private java.util.Locale defaultLocale;

		/// <summary>
		/// Reads the settings; a farm or a setting that cannot be used gives a
		/// ConfigurationException naming it.
		/// </summary>
		public Configuration(java.util.Map properties)
		{
			values = new ConfigurationValues(properties);
			// A null result from Locales.fromString fails the whole configuration, naming
			// DefaultLocale, before any other part is read.
			defaultLocale = Locales.fromString(values.getString("DefaultLocale", "en"));
			if (defaultLocale == null)
			{
				throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "DefaultLocale" });
			}
			// These two parts must exist before readFarms runs, because it asks them whether
			// streaming and the embedded RDP client are enabled when it chooses each farm's client
			// types.
			appAccessMethodConfig = new AppAccessMethodConfiguration(values);
			clientDeploymentConfig = new ClientDeploymentConfiguration(values);
			farmConfigs = readFarms(values, appAccessMethodConfig, clientDeploymentConfig);
			globalConfig = readGlobal(values);
			dmzRoutingPolicy = readRoutingPolicy(values);
			clientProxyPolicy = readClientProxyPolicy(values);
			authenticationConfig = new AuthenticationConfiguration(values);
			clientConnectionConfig = new ClientConnectionConfiguration(values);
			workspaceControlConfig = new WorkspaceControlConfiguration(values);
			uiConfig = new UIConfiguration(values);
			brandingConfig = new BrandingConfiguration(values);
			localisedTextConfig = new LocalisedTextConfiguration(values);
			accountSelfServiceConfig = new AccountSelfServiceConfiguration(values);
			diagnosticLoggerConfig = new DiagnosticLoggerConfiguration(values);
		}

		/// <summary>
		/// The farms, each launching with the clients the site offers: the remote client, the
		/// streaming client where resources are streamed, the remote desktop client where it is a
		/// launch client.
		/// </summary>
		private static java.util.List readFarms(ConfigurationValues values, AppAccessMethodConfiguration appAccessMethods, ClientDeploymentConfiguration clientDeployment)
		{
			java.util.List farms = new java.util.ArrayList();
			// Numbers are read in order and the loop stops at the first gap: with Farm1 and Farm3
			// set but no Farm2, only Farm1 is read.
			for (int i = 1; values.getString("Farm" + i) != null; i++)
			{
				String setting = "Farm" + i;
				// The parts are looked up by lower-case key, with the host list taken from the
				// empty key.
				java.util.Map parts = ConfigurationValues.splitParts(values.getString(setting));
				String name = (String)parts.get("name");
				java.util.List hosts = ConfigurationValues.splitList((String)parts.get(""));
				int port = parseInt((String)parts.get("xmlport"), 80, setting);
				String transport = (String)parts.get("transport");
				if (transport == null)
				{
					transport = "HTTP";
				}
				// A farm needs a name and at least one host. If either is missing, the exception
				// names the farm's setting, for example Farm2.
				if (name == null || hosts.size() == 0)
				{
					throw new ConfigurationException("InvalidConfigurationValue", new Object[] { setting });
				}
				java.util.List connections = new java.util.ArrayList();
				java.util.Iterator it = hosts.iterator();
				while (it.hasNext())
				{
					// Every host shares the farm's transport, XML port and SSL relay port. For
					// hosts srv1,srv2 with XMLPort:8080 and no Transport, this makes two HTTP
					// connections, srv1:8080 and srv2:8080, each with relay port 443.
					MPSConnectionConfig connection = new MPSConnectionConfig(transport, (String)it.next(), port);
					connection.setSSLRelayPort(parseInt((String)parts.get("sslrelayport"), 443, setting));
					connections.add(connection);
				}
				MPSFarmConfig farm = new MPSFarmConfig(name, connections);
				// The farm's own current ticket lifetimes serve as defaults, so an absent
				// TicketTimeToLive or RADETicketTimeToLive leaves the MPSFarmConfig value as it
				// was created.
				farm.setTicketTimeToLive(parseInt((String)parts.get("tickettimetolive"), farm.getTicketTimeToLive(), setting));
				farm.setRadeTicketTimeToLive(parseInt((String)parts.get("radetickettimetolive"), farm.getRadeTicketTimeToLive(), setting));
				// These client types are added to every farm according to site-wide settings, not
				// per farm: the streaming type when Streaming is an access method, and the RDP
				// type when Rdp-Embedded is a launch client.
				if (appAccessMethods.isEnabledAppAccessMethod(AppAccessMethod.STREAMING))
				{
					farm.getClientTypes().add(ClientType.RADE);
				}
				if (clientDeployment.isEnabledClient(com.obrotro.wi.types.MPSClientType.EMBEDDED_RDP))
				{
					farm.getClientTypes().add(ClientType.RDP);
				}
				farms.add(farm);
			}
			return farms;
		}

		private static int parseInt(String value, int defaultValue, String setting)
		{
			// An absent value takes the default. A value that is present but cannot be parsed
			// never falls back to the default.
			if (value == null)
			{
				return defaultValue;
			}
			int result;
			// Parsing uses invariant-culture integer rules, so surrounding white space and a
			// leading sign are allowed: " 80" gives 80 and "-1" gives -1. Input such as "80x", "",
			// or a number beyond the int range makes TryParse fail, and the exception names the
			// setting.
			if (!int.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out result))
			{
				throw new ConfigurationException("InvalidConfigurationValue", new Object[] { setting });
			}
			return result;
		}

		private static GlobalConfiguration readGlobal(ConfigurationValues values)
		{
			GlobalConfiguration global = new GlobalConfiguration();
			// When MultiFarmAuthenticationMode is absent, the GlobalConfiguration keeps whatever
			// mode it was created with.
			String mode = values.getString("MultiFarmAuthenticationMode");
			if (mode != null)
			{
				MultiFarmAuthMode authMode = null;
				// Each of the three modes is compared by its ToString, ignoring case. No match
				// leaves authMode null, which fails below.
				foreach (MultiFarmAuthMode m in new MultiFarmAuthMode[] { MultiFarmAuthMode.ALL, MultiFarmAuthMode.ANY, MultiFarmAuthMode.PRIMARY })
				{
					if (m.ToString().Equals(mode, StringComparison.OrdinalIgnoreCase))
					{
						authMode = m;
					}
				}
				if (authMode == null)
				{
					throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "MultiFarmAuthenticationMode" });
				}
				global.setMultiFarmAuthenticationMode(authMode);
			}
			global.setOverrideIcaClientname(values.getBoolean("OverrideIcaClientname", false));
			global.setRequireLaunchReference(values.getBoolean("RequireLaunchReference", false));
			global.setRequestClientSSLMode(values.getString("RequestICAClientSecureChannel"));
			// NetworkTimeout is given in seconds and stored in milliseconds. The product is
			// computed as a long, so the default 60 gives 60000.
			global.setNetworkTimeoutMillis(values.getInt("NetworkTimeout", 60) * 1000L);
			return global;
		}

		private static ConnectionRoutingPolicy readRoutingPolicy(ConfigurationValues values)
		{
			// The list is flat and is read as pairs of subnet and route name.
			java.util.List items = values.getList("ClientAddressMap");
			int any = findAnyAddress(items, 2);
			// The route of the last "*" entry becomes the default for addresses that no subnet
			// matches. Without such an entry the default is a plain route, the same as Normal.
			ConnectionRoutingPolicy policy = new ConnectionRoutingPolicy(any < 0 ? new SimpleConnectionRoute(false) : readRoute(values, (String)items.get(any + 1)));
			for (int i = 0; i + 1 < items.size(); i += 2)
			{
				String[] subnet = readSubnet(items, i, "ClientAddressMap");
				if (subnet != null)
				{
					policy.addRoute(subnet[0], subnet[1], readRoute(values, (String)items.get(i + 1)));
				}
			}
			return policy;
		}

		/// <summary>
		/// Where the last entry for any other address ("*") starts in the items of a setting made of
		/// entries of count items, each starting with its subnet; -1 for none.
		/// </summary>
		private static int findAnyAddress(java.util.List items, int count)
		{
			int any = -1;
			// Only complete entries are examined: with count 3 and 7 items, i takes 0 and 3, and
			// item 6 is ignored. A later "*" entry overwrites the position of an earlier one.
			for (int i = 0; i + count - 1 < items.size(); i += count)
			{
				// Both sides are typed as String, so this compares text, not references.
				if ((String)items.get(i) == "*")
				{
					any = i;
				}
			}
			return any;
		}

		/// <summary> The address and mask of the subnet ("subnet/mask") at index i; null for "*".</summary>
		private static String[] readSubnet(java.util.List items, int i, String setting)
		{
			String subnet = (String)items.get(i);
			if (subnet == "*")
			{
				return null;
			}
			int slash = subnet.IndexOf('/');
			if (slash < 0)
			{
				throw new ConfigurationException("InvalidConfigurationValue", new Object[] { setting });
			}
			return new String[] { subnet.Substring(0, slash), subnet.Substring(slash + 1) };
		}

		private static ConnectionRoute readRoute(ConfigurationValues values, String name)
		{
			// Route names are matched ignoring case. Any name other than the six listed fails,
			// naming ClientAddressMap.
			if (name.Equals("Normal", StringComparison.OrdinalIgnoreCase))
			{
				return new SimpleConnectionRoute(false);
			}
			if (name.Equals("Alternate", StringComparison.OrdinalIgnoreCase))
			{
				return new SimpleConnectionRoute(true);
			}
			if (name.Equals("Translated", StringComparison.OrdinalIgnoreCase))
			{
				return readAddressTranslation(values);
			}
			// SGTranslated is checked first because it decides two things: that the gateway branch
			// is taken, and which inner route that branch wraps.
			bool translated = name.Equals("SGTranslated", StringComparison.OrdinalIgnoreCase);
			if (name.Equals("SG", StringComparison.OrdinalIgnoreCase) || name.Equals("SGAlternate", StringComparison.OrdinalIgnoreCase) || translated)
			{
				String gateway = values.getString("CSG_Server");
				// All three gateway routes need CSG_Server, so a single SG entry anywhere in the
				// map is enough to fail the configuration without it.
				if (gateway == null)
				{
					throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "CSG_Server" });
				}
				java.util.List authorities = new java.util.ArrayList();
				// CSG_STA_URL settings are collected, in order, from 1 upward until the first
				// missing number, and they go into a single STAGroup.
				for (int i = 1; values.getString("CSG_STA_URL" + i) != null; i++)
				{
					authorities.add(values.getString("CSG_STA_URL" + i));
				}
				// The gateway route wraps an inner route: the address translation map for
				// SGTranslated, an alternate simple route for SGAlternate, and a plain one for SG.
				ConnectionRoute inner = translated ? (ConnectionRoute)readAddressTranslation(values) : new SimpleConnectionRoute(name.Equals("SGAlternate", StringComparison.OrdinalIgnoreCase));
				// Each call builds a new gateway route. The port is 443 and session reliability is
				// off unless set.
				return new SGConnectionRoute(inner, gateway, values.getInt("CSG_ServerPort", 443), new STAGroup(authorities),
					values.getBoolean("CSG_EnableSessionReliability", false));
			}
			throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "ClientAddressMap" });
		}

		private static AddressTranslationMap readAddressTranslation(ConfigurationValues values)
		{
			// This is read again for each Translated or SGTranslated route, so every such entry
			// gets its own map. Pairs are internal address then external address, and a trailing
			// unpaired item is ignored.
			java.util.List items = values.getList("CSG_AddressTranslation");
			AddressTranslationMap map = new AddressTranslationMap();
			for (int i = 0; i + 1 < items.size(); i += 2)
			{
				map.addTranslation(readAddress((String)items.get(i)), readAddress((String)items.get(i + 1)));
			}
			return map;
		}

		private static ServiceAddress readAddress(String address)
		{
			int colon = address.LastIndexOf(':');
			if (colon < 0)
			{
				throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "CSG_AddressTranslation" });
			}
			return new ServiceAddress(address.Substring(0, colon), parseInt(address.Substring(colon + 1), 0, "CSG_AddressTranslation"));
		}

		private static ClientProxyPolicy readClientProxyPolicy(ConfigurationValues values)
		{
			java.util.List items = values.getList("ClientProxy");
			int any = findAnyAddress(items, 3);
			// Without a "*" entry the default proxy is type Auto with no address.
			ClientProxyPolicy policy = new ClientProxyPolicy(any < 0 ? new ProxySpecification("Auto", null) : readProxy(items, any));
			for (int i = 0; i + 2 < items.size(); i += 3)
			{
				String[] subnet = readSubnet(items, i, "ClientProxy");
				if (subnet != null)
				{
					policy.addProxy(subnet[0], subnet[1], readProxy(items, i));
				}
			}
			return policy;
		}

		/// <summary> The proxy of the ClientProxy entry at index i: its type and address ("-" for none).</summary>
		private static ProxySpecification readProxy(java.util.List items, int i)
		{
			String address = (String)items.get(i + 2);
			// The type text is passed on unchecked; only "-" is turned into a null address.
			return new ProxySpecification((String)items.get(i + 1), address == "-" ? null : address);
		}

		public virtual java.util.List getMPSFarmConfigs()
		{
			return farmConfigs;
		}

		public virtual GlobalConfiguration getGlobalConfig()
		{
			return globalConfig;
		}

		public virtual ConnectionRoutingPolicy getDMZRoutingPolicy()
		{
			return dmzRoutingPolicy;
		}

		public virtual ClientProxyPolicy getClientProxyPolicy()
		{
			return clientProxyPolicy;
		}

		public virtual AuthenticationConfiguration getAuthenticationConfiguration()
		{
			return authenticationConfig;
		}

		public virtual AppAccessMethodConfiguration getAppAccessMethodConfiguration()
		{
			return appAccessMethodConfig;
		}

		public virtual ClientDeploymentConfiguration getClientDeploymentConfiguration()
		{
			return clientDeploymentConfig;
		}

		public virtual ClientConnectionConfiguration getClientConnectionConfiguration()
		{
			return clientConnectionConfig;
		}

		public virtual WorkspaceControlConfiguration getWorkspaceControlConfiguration()
		{
			return workspaceControlConfig;
		}

		public virtual UIConfiguration getUIConfiguration()
		{
			return uiConfig;
		}

		public virtual BrandingConfiguration getBrandingConfiguration()
		{
			return brandingConfig;
		}

		public virtual LocalisedTextConfiguration getLocalisedTextConfiguration()
		{
			return localisedTextConfig;
		}

		public virtual AccountSelfServiceConfiguration getAccountSelfServiceConfiguration()
		{
			return accountSelfServiceConfig;
		}

		public virtual DiagnosticLoggerConfiguration getDiagnosticLoggerConfiguration()
		{
			return diagnosticLoggerConfig;
		}

		/// <summary>
		/// Like the three getters after it, this reads from the values on each call instead of
		/// storing the result at construction.
		/// </summary>
		public virtual bool getAllowCustomizeSettings()
		{
			return values.getBoolean("AllowCustomizeSettings", true);
		}

		public virtual bool getAutoLaunchDesktop()
		{
			return values.getBoolean("AutoLaunchDesktop", true);
		}

		public virtual bool getEnablePassthroughURLs()
		{
			return values.getBoolean("EnablePassthroughURLs", false);
		}

		public virtual bool isRoamingUserEnabled()
		{
			return values.getBoolean("RoamingUserEnabled", false);
		}

		public virtual java.util.Locale getDefaultLocale()
		{
			return defaultLocale;
		}

		public virtual String getHash()
		{
			return values.getHash();
		}
	}
}
