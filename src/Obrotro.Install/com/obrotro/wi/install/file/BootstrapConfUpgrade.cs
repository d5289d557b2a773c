/*
 * Upgrades a bootstrap configuration: updateSettings rewrites its values in place, then
 * writeConfiguration substitutes those values into a template's tokens to write the destination
 * file. If run in that order, [CONFIG_LOCATION] is written as WebInterface.conf.
 */
using System;

namespace com.obrotro.wi.install.@file
{
	public partial class BootstrapConfUpgrade
	{

		/// <summary>
		/// The private constructor blocks instances, since every member is static.
		/// </summary>
		private BootstrapConfUpgrade() { }

		private static void updateSettings(BootstrapConfiguration config)
		{
			String isFederated = config.getPropertyValue("Federated");
			// The case-insensitive match means "on" or "ON" also counts; any other value, or a
			// missing property, leaves the authentication point unchanged.
			if (isFederated != null && isFederated.Equals("On", StringComparison.OrdinalIgnoreCase))
			{
				config.setPropertyValue("AuthenticationPoint", "3rdParty");
			}
			// This is set on every call and overwrites any existing location.
			config.setPropertyValue("ConfigurationLocation", "WebInterface.conf");
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		private static void writeConfiguration(BootstrapConfiguration config, String destPath, String templatePath)
		{
			String configFilename = config.getPropertyValue("ConfigurationLocation");
			String siteIDRoot = config.getPropertyValue("SiteIDRoot");
			String siteName = config.getPropertyValue("SiteName");
			String defaultLocale = config.getPropertyValue("DefaultLocale");
			String authPoint = config.getPropertyValue("AuthenticationPoint");
			String agPromptPassword = config.getPropertyValue("AGPromptPassword");
			String agAuthServiceURL = config.getPropertyValue("AGAuthServiceURL");

			String srcfile = templatePath;
			String destfile = destPath;
			String sourceEncoding = "UTF8";
			String destinationEncoding = "UTF8";

			FileCustomizer customizer;

			// Optional settings become whole "Name=value" lines: AuthenticationPoint "3rdParty"
			// gives "AuthenticationPoint=3rdParty". A null value replaces its token with an empty
			// string.
			FileCustomization[] custs = new FileCustomization[] {
				new TokenSubstitution("[CONFIG_LOCATION]", configFilename),
				new TokenSubstitution("[SITE_ID_ROOT]", siteIDRoot),
				new TokenSubstitution("[SITE_NAME]", siteName),
				new TokenSubstitution("[DEFAULT_LOCALE]", defaultLocale),
				new TokenSubstitution("[AUTH_POINT]", authPoint != null ? "AuthenticationPoint" + "=" + authPoint : ""),
				new TokenSubstitution("[AG_PROMPT_PASSWORD]", agPromptPassword != null ? "AGPromptPassword" + "=" + agPromptPassword : ""),
				new TokenSubstitution("[AG_AUTH_SERVICE_URL]", agAuthServiceURL != null ? "AGAuthServiceURL" + "=" + agAuthServiceURL : "")
			};

			customizer = new FileCustomizer(srcfile, destfile, sourceEncoding, destinationEncoding, custs);
			// Reads the template and writes the destination as UTF8; an IOException propagates to
			// the caller.
			customizer.customize();
		}
	}
}
