/*
 * Configures RADIUS two-factor authentication for explicit logins and records whether that
 * succeeded in a static flag shared by all callers. updateAuthFactory resets the flag to true and
 * replaces it with the outcome of configureRadius, but only when the explicit method's two-factor
 * setting is RADIUS. That method reads the shared secret from a configuration resource and applies
 * the NAS identity settings. It then hands the configuration to one RADIUSAuthenticatorFactory
 * kept as an application attribute, creating that factory on first use. Failures are logged and
 * turned into false rather than thrown.
 */
using System;
using com.obrotro.authenticators;
using com.obrotro.radius;
using com.obrotro.wi;
using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.types;
using com.obrotro.wi.util;
using com.obrotro.wing;
using com.obrotro.wing.util;

namespace com.obrotro.wi.pageutils
{
	/// <summary> Object that can be used to configure RADIUS authentication.</summary>
	public class RadiusConfig
    {
        /// <summary>
        /// Stays true when no RADIUS two-factor method is configured, so isConfigurationValid
        /// reports false only after a RADIUS setup attempt has failed.
        /// </summary>
        private static bool configurationValid = false;



        /// <summary> Updates the instance of the AuthenticatorFactory for a given radius configuration.</summary>
        /// <param name="wiAuthPoint"> authentication point
        /// </param>
        /// <param name="bundleFactory"> A resource bundle
        /// </param>
        /// <param name="staticEnvAdaptor"> static environment adaptor
        /// </param>
        /// <param name="appFileSystemPath"> application file system path
        /// </param>
        public static void updateAuthFactory(WIAuthPoint wiAuthPoint, ResourceBundleFactory bundleFactory, StaticEnvironmentAdaptor staticEnvAdaptor, string appFileSystemPath)
        {
            configurationValid = true; // reset to true
            if (wiAuthPoint != null && wiAuthPoint.getAuthMethod(WIAuthType.EXPLICIT) != null)
            {
                ExplicitAuth eAuth = (ExplicitAuth) wiAuthPoint.getAuthMethod(WIAuthType.EXPLICIT);
                TwoFactorAuthMethod twoFactorAuth = eAuth.getTwoFactorAuth();
                if (twoFactorAuth is RADIUSAuth)
                {
                    RADIUSAuth auth = (RADIUSAuth) twoFactorAuth;

                    configurationValid = configureRadius(auth, bundleFactory, staticEnvAdaptor, appFileSystemPath);
                }
            }
        }

        public static bool isConfigurationValid()
        {
            return configurationValid;
        }

        private static string getLogFilePath( StaticEnvironmentAdaptor staticEnvAdaptor, string appFileSystemPath)
		{
			// Builds the path used only in logged error messages; for example C:\app\ plus
			// /Config/ plus radius.txt becomes C:/app//Config/radius.txt, then
			// C:/app/Config/radius.txt, and on a non-Java platform C:\app\Config\radius.txt.
			string logFilePath = appFileSystemPath + staticEnvAdaptor.getConfigurationValue("RESOURCE-ROOT:Config") + staticEnvAdaptor.getConfigurationValue("RADIUS_SECRET_PATH");
			//treating resources path as a vfs path
			logFilePath = logFilePath.Replace('\\', '/');
			logFilePath = Strings.replace(logFilePath, "//", "/");
			if (!Platform.isJava())
			{
				logFilePath = logFilePath.Replace('/', '\\');					
			}
			return logFilePath;
		}

        private static bool configureRadius(RADIUSAuth radiusAuthSettings, ResourceBundleFactory bundleFactory, StaticEnvironmentAdaptor staticEnvAdaptor, string appFileSystemPath)
        {
            // determine the log file path.
			string logFilePath = getLogFilePath(staticEnvAdaptor, appFileSystemPath);
				
            try
            {
                // A null configuration skips the rest and falls through to return false without
                // logging anything.
                RadiusConfiguration radiusConfig = radiusAuthSettings.toRadiusConfiguration();

                if (radiusConfig != null)
                {
                    string secretPath = staticEnvAdaptor.getConfigurationValue("RADIUS_SECRET_PATH");

                    // to ensure that wi doesn't start if the secret file doesn't exist.
                    java.io.InputStream secretStream = staticEnvAdaptor.getResourceStream("Config", secretPath);
                    // A missing secret resource is reported as SecretReadError, so RADIUS is not
                    // marked valid.
                    if (secretStream != null)
                    {
                        // expect the first line of the file to be the secret.
						java.io.BufferedReader br = new java.io.BufferedReader(new UTF8InputStreamReader(secretStream));
                        // Only the first line is used; an empty stream gives null and raises
                        // SecretEmpty, while an empty first line is passed on as the secret.
                        string secret = br.readLine();
						secretStream.close();
						// secret being null or length == 0 seems to produce the same result.
						if (secret == null)
                        {
                            throw new AuthenticatorInitializationException("SecretEmpty");
                        }

                        radiusConfig.setSecret(secret);
                    }
                    else
                    {
                        throw new AuthenticatorInitializationException("SecretReadError");
                    }

                    string nasIdentifier = staticEnvAdaptor.getConfigurationValue("RADIUS_NAS_IDENTIFIER");
                    // A NAS identifier counts only if it has at least three characters; at least
                    // one of identifier or parseable IP address is required, and both are applied
                    // when both exist.
                    bool nasIdentifierAvailable = (nasIdentifier != null) && (nasIdentifier.Length >= 3);

                    string nasIpAddressStr = staticEnvAdaptor.getConfigurationValue("RADIUS_NAS_IP_ADDRESS");
                    sbyte[] nasIpAddress = Strings.parseIpAddress(nasIpAddressStr);
                    bool nasIpAddressAvailable = (nasIpAddress != null);

                    if (!nasIdentifierAvailable && !nasIpAddressAvailable)
                    {
                        throw new AuthenticatorInitializationException("NASIdentifierOrIPAddressRequired");
                    }

                    if (nasIdentifierAvailable)
                    {
                        radiusConfig.setNasIdentifier(nasIdentifier);
                    }
                    if (nasIpAddressAvailable)
                    {
                        radiusConfig.setNasIpAddress(nasIpAddress);
                    }
                    // The factory is shared across the application, so a later call reconfigures
                    // the same instance instead of creating a new one.
                    RADIUSAuthenticatorFactory radiusAuthenticatorFactory =
                        (RADIUSAuthenticatorFactory)staticEnvAdaptor.getApplicationAttribute("com.obrotro.authenticators.RADIUSAuthenticatorFactory");
                    if (radiusAuthenticatorFactory == null)
                    {
                        radiusAuthenticatorFactory = new RADIUSAuthenticatorFactory();
                        staticEnvAdaptor.setApplicationAttribute("com.obrotro.authenticators.RADIUSAuthenticatorFactory", radiusAuthenticatorFactory);
                    }
                    radiusAuthenticatorFactory.configure(radiusConfig);
                    return true;
                }
            }
            catch (ConfigurationException ex)
            {
                // unfortunately, the configuration utilities aren't consistent about returning
                // of configuration exceptions. i.e. refer to VariableSubstutionException
                staticEnvAdaptor.getDiagnosticLogger().log(MessageType.ERROR, new LocalizableString(bundleFactory, ex.getMessageKey(), ex.getMessageArguments()), ex);
            }
            catch (AuthenticatorInitializationException ex)
            {
                // Logged with the computed secret path as the message argument, so the log names
                // the file involved.
                staticEnvAdaptor.getDiagnosticLogger().log(MessageType.ERROR, new LocalizableString(bundleFactory, ex.getMessageKey(), logFilePath), ex);
            }
            catch (java.io.IOException ex)
            {
				staticEnvAdaptor.getDiagnosticLogger().log(MessageType.ERROR, new LocalizableString(bundleFactory, "SecretReadError", logFilePath), ex);
			}
			// Reached after any logged failure or a null configuration, which leaves
			// configurationValid false.
			return false;
        }
	}
}
