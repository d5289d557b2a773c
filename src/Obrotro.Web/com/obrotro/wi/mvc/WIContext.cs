/*
 * Bundles the per-request services a page needs into one object: configuration, web access,
 * environment adaptors, client info, user preferences, locale and platform utilities. The
 * constructor rejects any null part, and setCurrentLocale keeps that rule, so none of the stored
 * fields is ever null. Localized strings and log messages use a resource bundle factory that is
 * fetched from application attributes on each call. Every getString overload ends in the private
 * getString(LocalizableString, Locale), which falls back first to an "UnknownString" entry and
 * then to fixed English text.
 */
using System;
using java.util;
using com.obrotro.wi;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wi.config;
using com.obrotro.wi.util;


namespace com.obrotro.wi.mvc
{
	public sealed class WIContext
	{
        private WIConfiguration configuration;
        private WebAbstraction webAbstraction;
        private UserEnvironmentAdaptor userEnvAdaptor;
        private StaticEnvironmentAdaptor staticEnvAdaptor;
        private ClientInfo clientInfo;
        private UserPreferences userPrefs;
        private Locale currentLocale;
        private PlatformSpecificUtils utils;

		/// <summary>
		/// All eight arguments are required. A null in any one throws IllegalArgumentException
		/// before any field is assigned, so a partly filled context is never created.
		/// </summary>
		public WIContext(WIConfiguration configuration, WebAbstraction webAbstraction, UserEnvironmentAdaptor userEnvAdaptor, StaticEnvironmentAdaptor staticEnvAdaptor, ClientInfo clientInfo, UserPreferences userPrefs, Locale currentLocale, PlatformSpecificUtils utils)
		{
            if (configuration == null || webAbstraction == null ||
                userEnvAdaptor == null || staticEnvAdaptor == null ||
                clientInfo == null || userPrefs == null || currentLocale == null ||
                utils == null)
            {
                throw new java.lang.IllegalArgumentException("WIContext cannot be constructed with null constituents");
            }

            this.configuration = configuration;
            this.webAbstraction = webAbstraction;
            this.userEnvAdaptor = userEnvAdaptor;
            this.staticEnvAdaptor = staticEnvAdaptor;
            this.clientInfo = clientInfo;
            this.userPrefs = userPrefs;
            this.currentLocale = currentLocale;
            this.utils = utils;
		}

        public WIConfiguration getConfiguration()
        {
            return this.configuration;
        }

        public WebAbstraction getWebAbstraction()
        {
            return this.webAbstraction;
        }

        public UserEnvironmentAdaptor getUserEnvironmentAdaptor()
        {
            return this.userEnvAdaptor;
        }

        public StaticEnvironmentAdaptor getStaticEnvironmentAdaptor()
        {
            return this.staticEnvAdaptor;
        }

        public ClientInfo getClientInfo()
        {
            return this.clientInfo;
        }

        public UserPreferences getUserPreferences()
        {
            return this.userPrefs;
        }

        public PlatformSpecificUtils getUtils()
        {
            return this.utils;
        }

        public Locale getCurrentLocale()
        {
            return this.currentLocale;
        }

        /// <summary>
        /// Comes from the configuration, not from the user, so calling setCurrentLocale does not
        /// change it.
        /// </summary>
        public Locale getDefaultLocale()
        {
            return this.configuration.getDefaultLocale();
        }

        /// <summary>
        /// The overloads that take no locale read this value on every call, so a change here
        /// affects all later lookups and the bundle hash.
        /// </summary>
        public void setCurrentLocale(Locale currentLocale)
        {
            if (currentLocale == null)
            {
                throw new java.lang.IllegalArgumentException("WIContext cannot be constructed with null constituents");
            }

            this.currentLocale = currentLocale;
        }

        /// <summary>
        /// The bundle factory computes the hash for the bundle of the current locale, not the
        /// default one.
        /// </summary>
        public String getResourceBundleCryptoHash()
        {
            return this.getBundleFactory().getResourceBundleCryptoHash(this.getCurrentLocale());
        }

        public String getString(String key, Locale locale)
        {
            return this.getString(new LocalizableString(this.getBundleFactory(), key), locale);
        }

        public String getString(String key)
        {
            return this.getString(key, this.getCurrentLocale());
        }

        /// <summary>
        /// The arguments go into the LocalizableString and are substituted into the bundle message
        /// when it is rendered for the given locale.
        /// </summary>
        public String getString(String key, Object[] args, Locale locale)
        {
            return this.getString(new LocalizableString(this.getBundleFactory(), key, args), locale);
        }

        public String getString(String key, Object[] args)
        {
            return this.getString(key, args, this.getCurrentLocale());
        }

        /// <summary>
        /// The one- and two-string overloads wrap their arguments in an array and use the current
        /// locale. For example, getString(k, "a", "b") renders k with the arguments {"a", "b"}.
        /// </summary>
        public String getString(String key, String arg)
        {
            return this.getString(key, new Object[1] { arg });
        }

        public String getString(String key, String arg1, String arg2)
        {
            return this.getString(key, new Object[2] { arg1, arg2 });
        }

        public String log(MessageType msgType, String logMessageKey)
        {
            return this.log(msgType, logMessageKey, null);
        }

        /// <summary>
        /// The static adaptor is read from the web abstraction's application attributes rather than
        /// from the staticEnvAdaptor field. The result is whatever the diagnostic logger returns
        /// for the localizable message built from the key and arguments.
        /// </summary>
        public String log(MessageType msgType, String logMessageKey, Object[] logMessageArgs)
        {
            StaticEnvironmentAdaptor staticEnv = (StaticEnvironmentAdaptor)this.getWebAbstraction().getApplicationAttribute("com.obrotro.wi.StaticAdaptor");
            return staticEnv.getDiagnosticLogger().log(msgType, new LocalizableString(this.getBundleFactory(), logMessageKey, logMessageArgs));
        }
        
        /// <summary>
        /// Two-stage fallback: a missing key yields the localized "UnknownString" text, and if that
        /// key is also missing, a fixed English message is returned. Only MissingResourceException
        /// is caught; any other exception propagates to the caller.
        /// </summary>
        private String getString(LocalizableString str, Locale locale)
        {
            try
            {
                return str.toString(locale);
            }
			catch (MissingResourceException mre)
            {
                // If the string isn't a valid string ID, look up the 'Invalid string' string and return it.
                try
                {
                    return new LocalizableString(this.getBundleFactory(), "UnknownString").toString(locale);
                }
                catch (MissingResourceException mre2)
                {
                    // ...otherwise just return a hard-coded message.
                    return "The \"UnknownString\" message could not be found in the resource bundle.";
                }
            }
        }
        
        /// <summary>
        /// The factory is looked up by a fixed attribute name on every call, so all string lookups,
        /// hashes and log calls need it registered under that name. The cast throws if some other
        /// type is stored there.
        /// </summary>
        private ResourceBundleFactory getBundleFactory()
        {
            return (ResourceBundleFactory)this.getStaticEnvironmentAdaptor().getApplicationAttribute("com.obrotro.wi.ResourceBundleFactory");
        }
	}
}
