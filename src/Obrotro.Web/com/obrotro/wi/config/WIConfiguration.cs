using System;
using com.obrotro.wing.config;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// The site's configuration as the pages see it: the engine's configuration (farms and
	/// global settings) and the parts the site itself uses.
	/// </summary>
	public interface WIConfiguration : com.obrotro.wing.config.Configuration
	{
		AuthenticationConfiguration getAuthenticationConfiguration();

		AppAccessMethodConfiguration getAppAccessMethodConfiguration();

		ClientDeploymentConfiguration getClientDeploymentConfiguration();

		ClientConnectionConfiguration getClientConnectionConfiguration();

		WorkspaceControlConfiguration getWorkspaceControlConfiguration();

		UIConfiguration getUIConfiguration();

		BrandingConfiguration getBrandingConfiguration();

		LocalisedTextConfiguration getLocalisedTextConfiguration();

		AccountSelfServiceConfiguration getAccountSelfServiceConfiguration();

		DiagnosticLoggerConfiguration getDiagnosticLoggerConfiguration();

		ConnectionRoutingPolicy getDMZRoutingPolicy();

		ClientProxyPolicy getClientProxyPolicy();

		bool getAllowCustomizeSettings();

		bool getAutoLaunchDesktop();

		bool getEnablePassthroughURLs();

		bool isRoamingUserEnabled();

		java.util.Locale getDefaultLocale();

		/// <summary> A hash of the settings, which changes whenever the configuration does.</summary>
		String getHash();
	}
}
