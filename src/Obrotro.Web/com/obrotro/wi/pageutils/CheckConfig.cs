/*
 * Validates the web configuration for each request and caches the results in the request context.
 * getConfiguration loads the configuration from an application-level provider once per request,
 * and checkConfiguration redirects the client to a static page when no configuration is found.
 * isValidConfiguration checks the default locale's language first, then runs
 * validateConfiguration. Both the true/false result and the configuration object are stored as
 * request attributes, so later calls in the same request reuse them. validateConfiguration checks
 * the authentication settings in a fixed order, and the first failing check sets the status
 * message it returns.
 */
using System;
using System.Text;

using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.mvc;
using com.obrotro.wi.types;
using com.obrotro.wi.util;

namespace com.obrotro.wi.pageutils
{
	public class CheckConfig
	{
		/// <summary>
		/// Request attribute that holds the cached true/false validity result, stored as a
		/// java.lang.Boolean.
		/// </summary>
		private const string CONFIG_VALID_REQUEST_CONTEXT_KEY = "com.obrotro.wi.Configuration.isValid";
		/// <summary>
		/// Request attribute that holds the configuration object loaded by getConfiguration.
		/// </summary>
		private const string CONFIG__REQUEST_CONTEXT_KEY = "com.obrotro.wi.Configuration";

		/// <summary>
		/// Returns false when the configuration is unusable. The answer is computed once per
		/// request: later calls read the cached Boolean and do not validate or log again.
		/// </summary>
		public static bool isValidConfiguration(WIContext wiContext)
		{
			WIConfiguration config = wiContext.getConfiguration();
			WebAbstraction web = wiContext.getWebAbstraction();
			bool retVal = true;
			Object cachedVal = web.getRequestContextAttribute(CONFIG_VALID_REQUEST_CONTEXT_KEY);
			if (cachedVal != null)
			{
				// The cast matches the java.lang.Boolean that is stored at the end of the else
				// branch.
				retVal = ((java.lang.Boolean)cachedVal).booleanValue();
			}
			else
			{
				// language manager not available
				if (!Include.getLanguageManager(wiContext.getStaticEnvironmentAdaptor()).isLanguageAvailable(((Configuration)config).getDefaultLocale()))
				{
					// When the default locale's language is unavailable, the result is false
					// without running validateConfiguration, and nothing is logged.
					retVal = false;
				}
				else
				{
					StatusMessage statusMessage = validateConfiguration(config, web);
					if (statusMessage!=null)
					{
						retVal = false;
						// A message is logged only when the status message has a non-empty display
						// key.
						String pageKey = statusMessage.getDisplayMessageKey();
						if (!com.obrotro.wing.util.Strings.isEmpty(pageKey))
							wiContext.log(statusMessage.getType(), pageKey);
					}
				}
				// The result is cached whichever branch produced it, including the early language
				// failure.
				web.setRequestContextAttribute(CONFIG_VALID_REQUEST_CONTEXT_KEY, new java.lang.Boolean(retVal));
			}
			return retVal;
		}

		/// <summary>
        /// Takes care of checking the WI configuration, and redirecting if no configuration.
		/// </summary>
		/// <param name="web"></param>
		/// <returns></returns>
		public static bool checkConfiguration(WebAbstraction web)
		{
			// When no configuration is found, the client is redirected and false is returned, so
			// callers should stop rendering the page.
			bool retVal = (getConfiguration(web) != null);
			if (!retVal)
			{
				doMissingConfigurationResponse(web);
			}
			return retVal;
		}

		public static void doMissingConfigurationResponse(WebAbstraction web)
		{
			web.clientRedirectToUrl("../html/noConfiguration.html");
		}

		public static WIConfiguration getConfiguration(WebAbstraction web)
		{
			WIConfiguration config = (WIConfiguration) web.getRequestContextAttribute(CONFIG__REQUEST_CONTEXT_KEY);
			// A null here can also mean an earlier call stored null because the provider was
			// missing. In that case the provider lookup is simply repeated.
			if(config == null)
			{
                ConfigurationProvider configProvider = (ConfigurationProvider)web.getApplicationAttribute("com.obrotro.wi.config.ConfigurationProvider");
				if(configProvider != null)
				{
					// Site information is passed to the provider before the configuration is
					// requested from it.
					configProvider.setSiteInfo(web.getBaseURL(), web.getApplicationPath());
					config = configProvider.getWIConfiguration();
				}
				web.setRequestContextAttribute(CONFIG__REQUEST_CONTEXT_KEY, (Object)config);
			}
			return config;
		}

		/// <summary>
		/// Validates the configuration file.
		/// Returns null if configuration is OK, or
		/// Returns a StatusMessage with a message for the user and a message for logging if a configuration error was found.
		/// </summary>
		/// <param name="wiConfig"></param>
		/// <param name="web"></param>
		/// <returns></returns>
		public static StatusMessage validateConfiguration(WIConfiguration wiConfig, WebAbstraction web)
		{
			// Configuration exists and is contextually vaild, check now for functionally valid elements
			AuthenticationConfiguration authConfig = wiConfig.getAuthenticationConfiguration();
			// Stays null unless a check fails. Null means the configuration is valid.
			StatusMessage statusMessage = null;

			if (authConfig==null)
			{
				statusMessage = new StatusMessage("NoAuthenticationMethods");
			}
			else if (authConfig.getAuthPoint() is WIAuthPoint)
			{
				WIAuthPoint authPoint = (WIAuthPoint)authConfig.getAuthPoint();

				// Anonymous authentication combined with roaming user support is rejected before
				// any explicit or SSO checks run.
				if (authPoint.isAuthMethodEnabled(WIAuthType.ANONYMOUS) && wiConfig.isRoamingUserEnabled()) 
				{
					statusMessage = new StatusMessage("AnonymousAuthAndRoamingUserEnabled");
				}
				else
				{
					// Check whether this server supports  the enabled Auth Types
					if (authPoint.isAuthMethodEnabled(WIAuthType.EXPLICIT)) 
					{
						AuthMethod explicitAuth = authPoint.getAuthMethod(WIAuthType.EXPLICIT);
						if (!Features.isNDSSupported() && (explicitAuth is ExplicitNDSAuth))
						{
							statusMessage = new StatusMessage("NDSUnsupported");
						}
                        else
                        {
                            // On .NET, a two-factor method requires a page named after the method
                            // to exist, for example a method named "Radius" needs
                            // "auth/radius.aspx". On Java, only RADIUSAuth is accepted.
                            TwoFactorAuthMethod twoFactorAuthMethod = explicitAuth.getTwoFactorAuth();
                            if (twoFactorAuthMethod != null)
                            {
                                if (Platform.isDotNet() && !web.contextPathExists(aspTwoFactorPage(twoFactorAuthMethod)))
                                {
                                    statusMessage = new StatusMessage("2FactorConfigError");
                                }
                                else if (Platform.isJava() && !(twoFactorAuthMethod is RADIUSAuth))
                                {
                                    statusMessage = new StatusMessage("2FactorConfigError");
                                }
                            }
                        }					
                    }
					// The SSO-support check runs only if the explicit and two-factor checks
					// passed, so the earlier error message is kept.
					if (statusMessage == null && !Features.isSSOSupported())
					{
						if (authPoint.isAuthMethodEnabled(WIAuthType.SINGLE_SIGN_ON) ||
							authPoint.isAuthMethodEnabled(WIAuthType.CERTIFICATE) ||
							authPoint.isAuthMethodEnabled(WIAuthType.CERTIFICATE_SINGLE_SIGN_ON) )
						{
							statusMessage = new StatusMessage("SSOUnsupported");
						}
					}
				}
			}
			else if (authConfig.getAuthPoint() is AGAuthPoint)
			{
				AGAuthPoint authPoint = (AGAuthPoint)authConfig.getAuthPoint();
				// For an AGAuthPoint, Java platforms accept only the EXPLICIT method. Any other
				// method reports "SSOUnsupported".
				if (Platform.isJava() && (authPoint.getAuthenticationMethod() != AGAuthenticationMethod.EXPLICIT))
				{
					statusMessage = new StatusMessage("SSOUnsupported");
				}
				else
				{
					statusMessage = null;
				}
			}
			else
			{
				// Any other kind of auth point is treated as valid.
				statusMessage = null;
			}
			return statusMessage;
		}




		private static String aspTwoFactorPage(TwoFactorAuthMethod authMethod)
		{
			StringBuilder aspTwoFactor = new StringBuilder();
			// Builds a path relative to the application, from the method name in lower case.
			aspTwoFactor.Append("auth/").Append(authMethod.getName().ToLower()).Append(".aspx");

			return aspTwoFactor.ToString();
		}



	}
}
