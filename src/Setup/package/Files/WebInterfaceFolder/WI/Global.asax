<%@ Application Language="C#" %>
<%@ Import Namespace="com.obrotro.authentication.web" %>
<%@ Import Namespace="com.obrotro.wi.aspnetenvironment" %>
<%@ Import Namespace="com.obrotro.wi.config" %>
<%@ Import Namespace="com.obrotro.wi.config.auth" %>
<%@ Import Namespace="com.obrotro.wi.localization" %>
<%@ Import Namespace="com.obrotro.wi.pageutils" %>
<%@ Import Namespace="com.obrotro.wi.util" %>
<%@ Import Namespace="com.obrotro.wing.config" %>
<%@ Import Namespace="com.obrotro.wing.util" %>
<%@ Import Namespace="com.obrotro.wing.webpn" %>
<script runat="server">
/// The site's start. The application's attributes get the static adaptor, the configuration
/// provider of conf/WebInterface.conf, the site's resource bundles, the language and client
/// managers, the WebPN builder and "WebPNs", the WebPN over the configured farms, and the
/// authentication settings (below). Without a usable configuration only the first two are set, and
/// the pages send the browser to the no-configuration page.
void Application_Start(object sender, EventArgs e)
{
	WIASPNetStaticAdaptor staticAdaptor = new WIASPNetStaticAdaptor(this);
	Application[AppAttributeKey.STATIC_ADAPTOR] = staticAdaptor;
	ConfigurationProvider provider = new ConfigurationProvider(Server.MapPath("~/conf/WebInterface.conf"));
	Application[AppAttributeKey.CONFIGURATION_PROVIDER] = provider;
	WIConfiguration config = provider.getWIConfiguration();
	if (config == null)
	{
		return;
	}
	staticAdaptor.setDiagnosticLoggerConfiguration(config.getDiagnosticLoggerConfiguration());

	Application[AppAttributeKey.RESOURCE_BUNDLE_FACTORY] = new CachedChainedResourceBundleFactory(new ResourceBundleFactory[] {
		staticAdaptor.getResourceBundleFactory("wi_strings"), staticAdaptor.getResourceBundleFactory("common_strings") });
	Application[AppAttributeKey.LANGUAGE_MANAGER] = new WILanguageManager(staticAdaptor, config.getDefaultLocale());
	Application[AppAttributeKey.CLIENT_MANAGER] = new ClientManager(staticAdaptor, config.getClientDeploymentConfiguration());

	// The farm sources route clients as the configuration's client address map says, through
	// its client proxy.
	WebPNBuilder builder = WebPNBuilder.getInstance();
	java.util.Map policies = new java.util.HashMap();
	policies.put("ConnectionRoutingPolicy", config.getDMZRoutingPolicy());
	policies.put("ClientProxyPolicy", config.getClientProxyPolicy());
	builder.setProperty(WebPNBuilder.PROP_MPSSOURCE_FACTORY_PARAMS, policies);
	Application[AppAttributeKey.WEBPN_BUILDER] = builder;
	java.util.List webPNs = new java.util.ArrayList();
	webPNs.add(builder.createWebPN(config, staticAdaptor));
	Application["WebPNs"] = webPNs;
	updateAuthentication(config);
}

/// The RADIUS authenticator factory of the two-factor logon pages, made from the configuration's
/// RADIUS servers and web.config's RADIUS settings, and the authentication settings (with the time
/// they were read) that the logon filter holds each session to; made again when WebInterface.conf
/// changes.
static WIConfiguration authenticationConfiguration;

void Application_BeginRequest(object sender, EventArgs e)
{
	ConfigurationProvider provider = (ConfigurationProvider) Application[AppAttributeKey.CONFIGURATION_PROVIDER];
	WIConfiguration config = provider == null ? null : provider.getWIConfiguration();
	if (config != null && config != authenticationConfiguration)
	{
		updateAuthentication(config);
	}
}

void updateAuthentication(WIConfiguration config)
{
	authenticationConfiguration = config;
	RadiusConfig.updateAuthFactory(config.getAuthenticationConfiguration().getAuthPoint() as WIAuthPoint,
		(ResourceBundleFactory) Application[AppAttributeKey.RESOURCE_BUNDLE_FACTORY], (com.obrotro.wing.StaticEnvironmentAdaptor) Application[AppAttributeKey.STATIC_ADAPTOR], HttpRuntime.AppDomainAppPath);
	Application[AuthenticationFilter.CONFIG_OBJECT_KEY] = new PropertyUpdateConfig(config.getAuthenticationConfiguration().getSettings());
	Application[AuthenticationFilter.CONFIG_TIMESTAMP_KEY] = DateTime.UtcNow;
}
</script>
