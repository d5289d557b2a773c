/*
 * Static page helpers that decide whether the client detection wizard should run and in which
 * mode, build launch links and their script attributes, resolve the effective user preferences and
 * locale, and report whether workspace control and reconnect at login apply. Much of their state
 * lives in session and application dictionaries reached through the environment adaptors. The
 * wizard state under "sWizardInfo", the frame suffix, the remembered browser locale and the icon
 * cache are each created on first request and reused afterwards. Several answers build on one
 * another: workspaceControlEnabled feeds isWorkspaceControlEnabled, which gates
 * getReconnectAtLoginUrl and logOffApplications. Saving preferences can also trigger a fresh
 * locale resolution.
 */
using System;
using System.Text;

using com.obrotro.authentication.web;
using com.obrotro.wi.clientdetect;
using com.obrotro.wi.clientdetect.type;
using com.obrotro.wi.config;
using com.obrotro.wi.localization;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils.clientdetection;
using com.obrotro.wi.types;
using com.obrotro.wi.util;
using com.obrotro.wing.types;
using com.obrotro.wing.webpn;
using com.obrotro.wing;
using com.obrotro.wing.util;

namespace com.obrotro.wi.pageutils
{
    /// <summary>
    /// Holds no instance state; every member is static, so the public constructor only makes
    /// instantiation possible.
    /// </summary>
    public class Include
    {
        public Include()
        {
        }

        /// <summary>
        /// Starts from false and looks at the mode only when clientWizardSupported passes, so an
        /// unknown or unsupported platform rejects every mode. SILENT is then always allowed. AUTO
        /// needs the automatic wizard enabled in deployment config and no AGE embedded or indirect
        /// mode. ADVANCED needs a user choice among several remote clients, no AGE embedded or
        /// indirect mode, and remote access enabled. Any other mode stays false.
        /// </summary>
        public static bool isWizardModeSupported(WIContext wiContext, Mode wizardMode)
        {
            bool isWizardSupportedInMode = false;
            ClientDeploymentConfiguration deploymentConfig = wiContext.getConfiguration().getClientDeploymentConfiguration();
            AppAccessMethodConfiguration appAccessMethodConfig = wiContext.getConfiguration().getAppAccessMethodConfiguration();
            bool remoteAccessDisabled = (!appAccessMethodConfig.isEnabledAppAccessMethod(AppAccessMethod.REMOTE));
            // Each check also passes on its own whenever the cached wizard state reports a RADE
            // client available.
            bool lpfClientAvailAndCapable = (getOsRadeCapable(wiContext) && getBrowserRadePluginCapable(wiContext));

            bool isAgeSessionReliabilityMode = (AGEUtilities.isAGEEmbeddedOrIndirectMode(wiContext));

            if (clientWizardSupported(wiContext))
            {
                if (wizardMode.Equals(Mode.SILENT))
                {
                    isWizardSupportedInMode = true;
                }
                else if (wizardMode.Equals(Mode.AUTO))
                {
                    isWizardSupportedInMode = deploymentConfig.getEnableClientWizardAuto() && (!isAgeSessionReliabilityMode);
                    // Overrides the AUTO result above, so with remote access disabled an enabled
                    // automatic wizard still yields false unless the client is RADE capable.
                    if (remoteAccessDisabled && !lpfClientAvailAndCapable) isWizardSupportedInMode = false;
                }
                else if (wizardMode.Equals(Mode.ADVANCED))
                {
                    isWizardSupportedInMode = getAllowUserToCustomizeClient(wiContext) && (!isAgeSessionReliabilityMode) && (appAccessMethodConfig.isEnabledAppAccessMethod(AppAccessMethod.REMOTE));
                }
            }

            return isWizardSupportedInMode;
        }

        public static ClientDetectionWizardState getWizardState(WIContext wiContext)
        {
            ClientDetectionWizardState sWizardInfo = getWizardState(wiContext.getUserEnvironmentAdaptor());
            return sWizardInfo;
        }

        /// <summary>
        /// Returns the per-session wizard state, creating it on first use and caching it in session
        /// state under "sWizardInfo", so later calls get the same object along with any results set
        /// on it. A new state is seeded from detection values held in the client session state.
        /// </summary>
        public static ClientDetectionWizardState getWizardState(UserEnvironmentAdaptor uea)
        {
            java.util.Map clientSessionState = uea.getClientSessionState();

            var sWizardInfo = (ClientDetectionWizardState)uea.getSessionState().get("sWizardInfo");

            if (sWizardInfo == null)
            {

                sWizardInfo = new ClientDetectionWizardState();

                String remoteClientDetected = (string)clientSessionState.get("remoteClientDetected");
                String streamingClientDetected = (string)clientSessionState.get("streamingClientDetected");
                String alternateResult = (String)clientSessionState.get("alternateResult");
                String icoStatus = (string)clientSessionState.get("icoStatus");
                String rdpClassId = (string)clientSessionState.get("rdpClassId");

                // && binds tighter than ||, so results are applied when the remote, streaming and
                // ICO values are all present, or whenever alternateResult is present even if the
                // others are null; rdpClassId may be null in either case.
                if ((remoteClientDetected != null) && (streamingClientDetected != null) && (icoStatus != null) || alternateResult != null)
                {
                    sWizardInfo.setDetectionResult(remoteClientDetected, streamingClientDetected, alternateResult, rdpClassId, icoStatus);
                }
                // Stored even when no results were applied, so an empty state is cached and these
                // client session values are not read again for this session.
                uea.getSessionState().put("sWizardInfo", sWizardInfo);
            }
            return sWizardInfo;
        }

        /// <summary>
        /// Checks the client kind that matches the available access. With remote access present,
        /// the wizard is needed when no remote client result is recorded yet and automatic mode
        /// offers at least one remote client; otherwise the same test uses streaming clients. A
        /// streaming or local ICA upgrade prompt, or an invalid detection result, forces true
        /// regardless.
        /// </summary>
        public static bool isNextPageWizard(WIContext wiContext)
        {
            ClientDetectionWizardState sWizardInfo = getWizardState(wiContext);
            bool nextPageIsWizard = false;

            if (DetectionUtils.getRemoteAccessPresent(wiContext))
            {
                nextPageIsWizard = (!sWizardInfo.hasRemoteClientResult()) && (DetectionUtils.createRemoteClientList(wiContext, Mode.AUTO).size() > 0);
            }
            else
            {
                nextPageIsWizard = (!sWizardInfo.hasStreamingClientResult()) && (DetectionUtils.createStreamingClientList(wiContext, Mode.AUTO).size() > 0);
            }

            if (nextPageIsWizard || DetectionUtils.promptForStreamingUpgrade(wiContext) || DetectionUtils.promptForLocalIcaUpgrade(wiContext) || !DetectionUtils.isValidClientDetectionResult(wiContext))
            {
                nextPageIsWizard = true;
            }

            return nextPageIsWizard;
        }

        /// <summary>
        /// Only acts when the automatic wizard is supported. A RADE detection start cookie takes
        /// priority and sends the user to the wizard pre-input page for streaming clients.
        /// Otherwise the wizard page becomes the first page after login only if isNextPageWizard
        /// says so, and when neither applies the initial post-login page is left unchanged.
        /// </summary>
        public static void setNextPageToWizardIfRequired(WIContext wiContext)
        {
            if (isWizardModeSupported(wiContext, Mode.AUTO))
            {
                WebAbstraction web = wiContext.getWebAbstraction();
                if (DetectionUtils.getRadeDetectionStartCookie(wiContext))
                {
                    PageHistory.setInitialPostLoginPage(web, "../site/" + Constants.PAGE_WIZARD_PRE_INPUT + "?" + "CLIENT_TYPE" + "=" + Constants.VAL_ACCESS_METHOD_STREAMING);
                }
                else if (isNextPageWizard(wiContext))
                {
                    PageHistory.setInitialPostLoginPage(web, "../site/" + Constants.PAGE_WIZARD_PRE_INPUT + "?" + "POSTLOGINSTARTPAGE" + "=" + "True");
                }
            }
        }

        public static bool clientWizardSupported(WIContext wiContext)
        {
            ClientInfo clientInfo = wiContext.getClientInfo();
            // Requires both a known platform and an OS that WizardUtil accepts.
            bool isSupported = osSupported(wiContext) && WizardUtil.isWizardSupportedOS(clientInfo);
            return isSupported;
        }

        public static bool osSupported(WIContext wiContext)
        {
            // Compares against the literal platform name "Unknown"; == on C# strings compares
            // their values.
            bool platformUnknown = (wiContext.getClientInfo().getPlatform() == "Unknown");
            return !platformUnknown;
        }

        /**
           <summary>
             Helper function to determine whether the session sharing key should be encrypted or not.
           </summary>
        */
        public static bool obfuscateSessionSharingKey(WIContext wiContext)
        {
            // True exactly when AGE integration is disabled.
            bool obfuscateKey = !AGEUtilities.isAGEIntegrationEnabled(wiContext);
            return obfuscateKey;
        }

        private static string createFrameSuffix()
        {
            // Swaps every '-' in the generated value for '_'; for example "a-b-c" becomes "a_b_c".
            string base64Str = MPSClientNames.generateUnique();
            string result = base64Str.Replace('-', '_');

            return result;
        }

        public static bool doIcaLaunchViaScripting(WIContext wiContext)
        {
            ClientDetectionWizardState sWizardInfo = getWizardState(wiContext);
            // Needs both a platform that passes isICOSupportedPlatform (IE on 32- or 64-bit
            // Windows) and a wizard state reporting that scripted local ICA launch is possible.
            bool use = (isICOSupportedPlatform(wiContext) && sWizardInfo.isScriptedLocalIcaLaunchPossible());
            return use;
        }

        public static bool isICOSupportedPlatform(WIContext wiContext)
        {
            ClientInfo clientInfo = wiContext.getClientInfo();
            bool isIcaLaunchViaScripting = (clientInfo.isIE() && (clientInfo.osWin32() || clientInfo.osWin64()));
            return isIcaLaunchViaScripting;
        }

        public static bool getAllowUserToCustomizeClient(WIContext wiContext)
        {
            // True only for remote-only access, meaning remote present and streaming absent,
            // combined with more than one available remote client. For example, two remote clients
            // and no streaming give true, while a single remote client gives false.
            bool remoteOnly = DetectionUtils.getRemoteAccessPresent(wiContext) && !DetectionUtils.getStreamingAccessPresent(wiContext);
            bool hasMultipleClients = DetectionUtils.getAvailableRemoteClients(wiContext).size() > 1;
            bool allowClients = (remoteOnly && hasMultipleClients);
            return allowClients;
        }

        public static bool getAllowUserToCustomizeJavaPackages(WIContext wiContext)
        {
            ClientDeploymentConfiguration deploymentConfig = wiContext.getConfiguration().getClientDeploymentConfiguration();
            // All four parts must hold: the deployment allows Java package customisation; the Java
            // client is enabled or Java fallback is in manual or auto mode; the device is neither
            // WinCE nor Symbian; and the user can choose a client or the platform-adjusted default
            // remote client is Java.
            bool allowJavaPackages = (deploymentConfig.getAllowCustomizeJavaPackages() && (deploymentConfig.isEnabledClient(MPSClientType.JAVA) || DetectionUtils.isJavaFallbackModeEnabled(wiContext, JavaFallbackMode.MANUAL) || DetectionUtils.isJavaFallbackModeEnabled(wiContext, JavaFallbackMode.AUTO)) && !(wiContext.getClientInfo().osWinCE() || wiContext.getClientInfo().osSymbian()) && (getAllowUserToCustomizeClient(wiContext) || getDefaultRemoteClient(wiContext).Equals(MPSClientType.JAVA)));

            return allowJavaPackages;
        }

        /// <summary>
        /// Copies each segment up to a double quote, appends a backslash and the quote, then
        /// appends the tail after the last quote. For example a"b becomes a\"b, and a string with
        /// no quotes comes back unchanged.
        /// </summary>
        public static string escapeDoubleQuotes(String str)
        {
            String buffer = "";
            int idx;
            int from = 0;

            // The search resumes one past each quote found, so adjacent quotes are each escaped:
            // "" becomes \"\".
            for (; (idx = str.IndexOf("\"", from)) >= 0; from = idx + 1)
            {
                buffer = buffer + str.Substring(from, idx - from) + '\\' + '"';
            }

            buffer = buffer + str.Substring(from);
            return buffer;
        }

        /// <summary>
        /// Builds the site defaults the same way saveUserPrefsInternal does, with built-in defaults
        /// overridden by configuration, and adjusts their client type for the requesting platform.
        /// The user's own preferences play no part.
        /// </summary>
        private static MPSClientType getDefaultRemoteClient(WIContext wiContext)
        {
            UserPreferences defaultPref = UserPreferences.getDefaults();
            UserPreferences configDefaults = defaultPref.overriddenBy(new UserPreferences(wiContext.getConfiguration()));
            return modifyClientForPlatform(wiContext, configDefaults.getClientType());
        }

        public static bool getBrowserRadePluginCapable(ClientInfo clientInfo, UserEnvironmentAdaptor uea)
        {
            // IE qualifies only as a non-x64 browser, Netscape and Firefox always qualify, and any
            // browser qualifies once the wizard state reports a RADE client available.
            bool isCapable = ((clientInfo.isIE() && !clientInfo.isX64Browser()) || (clientInfo.isNetscape()) || (clientInfo.isFirefox()) || getWizardState(uea).isRADEClientAvailable());
            return isCapable;
        }

        public static bool getBrowserRadePluginCapable(WIContext wiContext)
        {
            ClientInfo clientInfo = wiContext.getClientInfo();
            UserEnvironmentAdaptor uea = wiContext.getUserEnvironmentAdaptor();
            bool isBrowserRadePluginCapable = getBrowserRadePluginCapable(clientInfo, uea);
            return isBrowserRadePluginCapable;
        }

        public static String getClientAddress(WIContext wiContext)
        {

            String ageIp = AGEUtilities.getAGEClientIPAddress(wiContext);
            // An AGE-supplied client IP wins; the request's host address is used only when that
            // value is null.
            String clientIp = (ageIp == null ? wiContext.getWebAbstraction().getUserHostAddress() : ageIp);

            return clientIp;
        }

        /// <summary>
        /// Reads the "WIClientInfo" cookie without decoding and parses it into a map. A missing or
        /// empty cookie yields an empty map rather than null, so callers can look up keys directly.
        /// </summary>
        public static java.util.Map getClientInfoCookie(WebAbstraction web)
        {
            string cookieHeader;

            cookieHeader = UIUtils.getNonEncodedCookie(web, "WIClientInfo");
            java.util.Map cookieMap;

            if ((cookieHeader != null) && !cookieHeader.Equals(""))
            {
                cookieMap = Cookies.parseCookieValue(cookieHeader);
            }
            else
            {
                cookieMap = new java.util.HashMap();
            }

            return cookieMap;
        }

        /// <summary>
        /// Resolves the locale in priority order: the user preference (skipped in AGE embedded
        /// mode), then the best supported match among browser locales, then the browser locale
        /// remembered in session, then the configured default. A user preference is narrowed
        /// through getBestMatch, and a null from there also falls through to the default. Outside
        /// embedded mode the result is written back into userPrefs, so the caller's object changes.
        /// </summary>
        public static java.util.Locale getCurrentLocale(UserPreferences userPrefs, WIConfiguration wiConfig, UserEnvironmentAdaptor userAdaptor, StaticEnvironmentAdaptor staticAdaptor, WebAbstraction web)
        {
            java.util.Locale locale = null;

            bool isEmbedded = (AGEUtilities.getAGEAccessMode(web, wiConfig) == AGEAccessMode.EMBEDDED);
            //skip this is in embedded mode
            if (!isEmbedded)
            {
                // first check if the user has the language set in the preferences
                locale = userPrefs.getLocale();
            }

            // preference is not set: match the browser locales
            if (locale == null)
            {
                java.util.Locale[] locales = web.getLocalesFromRequest();
                locale = getLanguageManager(staticAdaptor).getBestMatch(locales);

                // no supported match: fall back to the browser locale stored in the session
                if (locale == null)
                {
                    locale = (java.util.Locale)userAdaptor.getSessionState().get("BrowserLocale");
                }
                // this may be null; the site default is the last resort
                else
                {
                    // Remembers a successful browser match so that a later request finding no
                    // match can reuse it.
                    userAdaptor.getSessionState().put("BrowserLocale", locale);
                }
            }
            else
            {
                // only check the supported locales list
                locale = getLanguageManager(staticAdaptor).getBestMatch(locale);
            }

            // this means that the locale (after serching for both user settings and browserlocale is not set
            // we need to set the locale to the deployment default
            if (locale == null)
            {
                locale = ((Configuration)wiConfig).getDefaultLocale();
            }

            if (!isEmbedded)
            {
                // Store it back in the Locale Preferences struct
                userPrefs.setLocale(locale);
            }

            return locale;
        }

        /// <summary>
        /// Page base names, without extension, that may be requested with no user agent; they are
        /// matched as endings of the request path.
        /// </summary>
        private static readonly String[] PAGES_ACCEPTING_NULL_USER_AGENT =
		{
				"default",
				"identitymapper",
		};

        /// <summary>
        /// For any other page the missing user agent is logged with the client's address and the
        /// NullUserAgent session flag is set to true; accepted pages pass silently.
        /// </summary>
        public static void handleNullUserAgent(WebAbstraction web, StaticEnvironmentAdaptor staticAdaptor)
        {
            bool requestAcceptsNullUserAgent = checkRequestAcceptsNullUserAgent(web.getRequestPath());

            if (!requestAcceptsNullUserAgent)
            {
                logNullUserAgentMessage(staticAdaptor, web.getUserHostAddress());

                web.setSessionAttribute(SV_NULL_USER_AGENT, java.lang.Boolean.TRUE);
            }
        }

        public static void logNullUserAgentMessage(StaticEnvironmentAdaptor staticEnvAdaptor, String ipAddress)
        {
            // Returns without logging when the adaptor or its resource bundle factory is absent,
            // so missing setup skips the message instead of failing.
            if (staticEnvAdaptor == null)
                return;

            ResourceBundleFactory resFactory = (ResourceBundleFactory)staticEnvAdaptor.getApplicationAttribute("com.obrotro.wi.ResourceBundleFactory");

            if (resFactory == null)
                return;

            staticEnvAdaptor.getDiagnosticLogger().log(MessageType.ERROR, new LocalizableString(resFactory, "NullUserAgent", ipAddress));

        }

        /// <summary>
        /// Appends Constants.PAGE_EXTENSION to each allowed name and tests whether the path ends
        /// with it, stopping at the first match. Because this is a suffix test, any path whose last
        /// part ends in "default" plus the extension also matches.
        /// </summary>
        public static bool checkRequestAcceptsNullUserAgent(String requestPath)
        {
            bool requestAcceptsNullUserAgent = false;

            for (int i = 0; i < PAGES_ACCEPTING_NULL_USER_AGENT.Length; i++)
            {
                String page = PAGES_ACCEPTING_NULL_USER_AGENT[i] + Constants.PAGE_EXTENSION;
                if (requestPath.EndsWith(page))
                {
                    requestAcceptsNullUserAgent = true;
                    break;
                }
            }

            return requestAcceptsNullUserAgent;

        }

        /// <summary>
        /// Creates the suffix once per session and stores it raw; escaping is applied on every
        /// return, so the stored value stays unescaped.
        /// </summary>
        public static String getFrameSuffix(UserEnvironmentAdaptor uae)
        {
            String suffix = (String)uae.getSessionState().get("FrameSuffix");

            if (suffix == null)
            {
                suffix = createFrameSuffix();
                uae.getSessionState().put("FrameSuffix", suffix);
            }

            suffix = WebUtilities.escapeHTML(suffix);

            return suffix;
        }

        public static string getHomePage(WIContext wiContext)
        {
            // Direct launch mode sends users to the direct launch page instead of the application
            // list.
            String homePage = (!LaunchUtilities.getDirectLaunchModeInUse(wiContext)) ? Constants.PAGE_APPLIST : Constants.PAGE_DIRECT_LAUNCH;
            return homePage;
        }

        /// <summary>
        /// Creates one application-wide IconCache on first request and stores it as an application
        /// attribute for later calls.
        /// </summary>
        public static IconCache getIconCache(StaticEnvironmentAdaptor adaptor)
        {

            IconCache iconCache = (IconCache)adaptor.getApplicationAttribute("IconCache");

            if (iconCache == null)
            {
                iconCache = new IconCache();
                adaptor.setApplicationAttribute("IconCache", iconCache);
            }

            return iconCache;
        }

        public static LanguageManager getLanguageManager(StaticEnvironmentAdaptor adaptor)
        {

            // Yields null when nothing is registered under this key.
            LanguageManager languageManager = (LanguageManager)adaptor.getApplicationAttribute("com.obrotro.wi.localization.LanguageManager");

            return languageManager;
        }

        public static ClientManager getClientManager(StaticEnvironmentAdaptor adaptor)
        {

            ClientManager clientManager = (ClientManager)adaptor.getApplicationAttribute("com.obrotro.wi.localization.ClientManager");

            return clientManager;
        }

        public static bool getOsRadeCapable(ClientInfo clientInfo, UserEnvironmentAdaptor uea)
        {
            // && binds tighter than ||, so Win32 or Win64 with a major version of 5 or higher
            // qualifies: 6 passes and 4 fails. Any OS also qualifies when the wizard state reports
            // a RADE client available.
            bool isOsCapable = ((clientInfo.osWin32() || clientInfo.osWin64()) && (clientInfo.osVersionMajor() >= 5) || getWizardState(uea).isRADEClientAvailable());
            return isOsCapable;
        }

        public static bool getOsRadeCapable(WIContext wiContext)
        {
            bool isOsCapable = getOsRadeCapable(wiContext.getClientInfo(), wiContext.getUserEnvironmentAdaptor());
            return isOsCapable;
        }

        /// <summary>
        /// Starts from preferences in persisted user state and applies overriddenBy with
        /// preferences from the client session state.
        /// </summary>
        public static UserPreferences getRawUserPrefs(UserEnvironmentAdaptor envAdaptor)
        {
            UserPreferences userPrefs = new UserPreferences(envAdaptor.getUserState());
            UserPreferences sessionPrefs = new UserPreferences(envAdaptor.getClientSessionState());

            UserPreferences rawUserPrefs = userPrefs.overriddenBy(sessionPrefs);
            return rawUserPrefs;
        }

        /**
         * Returns the URL which should be used to re-connect to a previous session, if any. If
         * there is no such session, this method returns null.
         *
         * @return the URL which should be used to re-connect to a previous session, if any,
         *         otherwise null
         */
        public static String getReconnectAtLoginUrl(WIContext wiContext)
        {
            String reconnectUrl = null;
            // A URL is built only when the user is not anonymous, workspace control is enabled,
            // reconnect at login is on and clients are available for detection. The URL points at
            // the reconnect page and carries the login id flag and the session token.
            bool singleSignonSuccess = !Authentication.isAnonUser(wiContext.getUserEnvironmentAdaptor());
            bool workspaceControlSetting = isWorkspaceControlEnabled(wiContext);
            bool reconnectAtLogin = isReconnectAtLogin(wiContext);
            bool clientsAvailable = DetectionUtils.clientsAvailableForDetection(wiContext, null);

            if (singleSignonSuccess && workspaceControlSetting && reconnectAtLogin && clientsAvailable)
            {
                reconnectUrl = Constants.PAGE_RECONNECT + "?" + "CTX_LoginId" + "=" + WebUtilities.escapeURL("On") + "&" + "CTX_Token" + "=" + SessionToken.get(wiContext);

                if (wiContext.getClientInfo().osSymbian())
                {
                    // We need to remove the extra ".." directory traversal in the URI for Symbian
                    // :(
                    String path = wiContext.getWebAbstraction().getRequestPath();
                    // Keeps the request path up to, but not including, its last '/', so /site/page
                    // becomes /site before the relative URL is appended.
                    path = path.Substring(0, path.LastIndexOf('/'));
                    reconnectUrl = path + "/" + reconnectUrl;
                }
            }

            return reconnectUrl;
        }

        private static bool isReconnectAtLogin(WIContext wiContext)
        {
            WebAbstraction web = wiContext.getWebAbstraction();
            java.lang.Boolean isEnabled = (java.lang.Boolean)web.getSessionAttribute("CTX_ReconnectAtLogin");
            // A missing session flag counts as enabled; only an explicit false turns reconnect at
            // login off.
            bool reconnectAtLogin = (isEnabled == null || isEnabled.booleanValue());
            return reconnectAtLogin;
        }

        public static bool logOffApplications(WIContext wiContext)
        {
            // Requires a non-anonymous user, workspace control enabled and a log-off-apps
            // preference equal to Boolean.TRUE; a null preference counts as false.
            bool logOffApps = !Authentication.isAnonUser(wiContext.getUserEnvironmentAdaptor()) && isWorkspaceControlEnabled(wiContext) && java.lang.Boolean.TRUE.Equals(wiContext.getUserPreferences().getLogoffApps());
            return logOffApps;
        }

        public static MPSClientType getSelectedRemoteClient(WIContext wiContext)
        {
            // Takes the user's chosen client type and adjusts it for the requesting platform.
            MPSClientType clientType = modifyClientForPlatform(wiContext, wiContext.getUserPreferences().getClientType());
            return clientType;
        }

        public static AppAccessMethod getEffectiveAppAccessMethod(WIContext wiContext)
        {
            // Defaults to remote; streaming is chosen only when it is enabled and the wizard state
            // reports a RADE client available.
            AppAccessMethod appAccessMethod = AppAccessMethod.REMOTE;
            AppAccessMethodConfiguration appAccessMethodConfig = wiContext.getConfiguration().getAppAccessMethodConfiguration();
            if (appAccessMethodConfig.isEnabledAppAccessMethod(AppAccessMethod.STREAMING) && getWizardState(wiContext).isRADEClientAvailable())
            {
                appAccessMethod = AppAccessMethod.STREAMING;
            }
            return appAccessMethod;
        }

        /// <summary>
        /// Tests the causes in order and returns the first failing one as a message key: OS
        /// capability, browser plugin capability, then an installed RADE client. When all pass, the
        /// key says streaming is not enabled. Both capability checks pass whenever a RADE client is
        /// available, so the first two keys can only appear when no client is detected.
        /// </summary>
        public static String getStreamingLaunchFailureReasonKey(UserEnvironmentAdaptor envAdaptor, ClientInfo sClientInfo)
        {
            String reason;
            if (!getOsRadeCapable(sClientInfo, envAdaptor))
            {
                reason = "StreamingAppLaunchNoOsSupport";
            }
            else if (!getBrowserRadePluginCapable(sClientInfo, envAdaptor))
            {
                reason = "StreamingAppLaunchFailureNoBrowserSupport";
            }
            else if (!getWizardState(envAdaptor).isRADEClientAvailable())
            {
                reason = "StreamingAppLaunchFailureNoClientInstalled";
            }
            else
            {
                reason = "StreamingAppLaunchFailureStreamingNotEnabled";
            }
            return reason;
        }

        public static String getSuffixFromMessageKey(String messageKey, WIContext wiContext)
        {
            // Same as the other overload with its arguments swapped.
            String suffix = getSuffixFromMessageKey(wiContext, messageKey);
            return suffix;
        }

        /// <summary>
        /// Maps a message key to HTML appended after the message. Reconnect and RDP failures, and a
        /// missing streaming client, get wizard links only when the install caption setting is not
        /// OFF, and null otherwise. The always-use-Java key gets its link regardless of that
        /// setting, and every other key gets whatever AccountSelfService supplies.
        /// </summary>
        public static String getSuffixFromMessageKey(WIContext wiContext, String messageKey)
        {
            String suffix = null;
            /*if the show install text is on*/
            InstallCaptionState installText = wiContext.getConfiguration().getClientDeploymentConfiguration().getShowInstallCaption();
            bool showInstallText = ((!InstallCaptionState.OFF.Equals(installText)));

            if ("CannotReconnectApps".Equals(messageKey) || "FailedToFindRDPClient".Equals(messageKey))
            {

                if (showInstallText)
                {
                    suffix = " <a id=\"wizardLink\" href=\"" + Constants.PAGE_WIZARD_PRE_INPUT + "?" + "DETECTCURRENT" + "=" + "True" + "&" + "SHOWZONE" + "=" + "True" + "\">" + wiContext.getString("WizardAssitance") + "</a>";
                }
            }
            else if ("StreamingAppLaunchFailureNoClientInstalled".Equals(messageKey))
            {
                if (showInstallText)
                {
                    suffix = " <a id=\"wizardLink\" href=\"" + Constants.PAGE_WIZARD_PRE_INPUT + "?" +

                         "CLIENT_TYPE" + "=" + Constants.VAL_ACCESS_METHOD_STREAMING + "\">" + wiContext.getString("WizardAssitance") + "</a>";
                }
            }
            else if ("AlwaysUseJavaClient".Equals(messageKey))
            {
                suffix = " <a id=\"wizardLink\" href=\"" + Constants.PAGE_WIZARD_PRE_INPUT + "?" + "FORCE_ICA_JAVA" + "=" + "True" + "\">" + wiContext.getString("AlwaysUseJavaClientSuffix") + "</a>";
            }
            else
            {
                suffix = AccountSelfService.getAccountSelfServiceSuffix(wiContext, messageKey);
            }
            return suffix;
        }

        /// <summary>
        /// Returns the effective user preferences: the site settings overridden by the user's
        /// raw preferences, restricted by the configured preferences filter.
        /// </summary>
        public static UserPreferences getUserPrefs(ClientInfo clientInfo, UserEnvironmentAdaptor envAdaptor, WIConfiguration wiConfig)
        {
            UserPreferencesFilter filter = new UserPreferencesFilter(wiConfig);
            UserPreferences rawUserPrefs = getRawUserPrefs(envAdaptor);

            UserPreferences defaultPref = UserPreferences.getDefaults();
            UserPreferences sitePref = defaultPref.overriddenBy(new UserPreferences(wiConfig));

            UserPreferences newPref = sitePref;

            newPref = newPref.overriddenBy(rawUserPrefs);
            // Restricts against the site preferences, whereas saveUserPrefsInternal restricts
            // against an empty preferences object.
            newPref = newPref.restrictedBy(filter, sitePref);
            return newPref;
        }

        public static UserPreferences getUserPrefs(WIContext wiContext)
        {
            UserPreferences userPref = getUserPrefs(wiContext.getClientInfo(), wiContext.getUserEnvironmentAdaptor(), wiContext.getConfiguration());

            return userPref;
        }

        public static bool isClientConnectionSecure(UserEnvironmentAdaptor envAdaptor)
        {
            // Compares the stored "clientConnSecure" value with "True" ignoring case; a missing
            // value gives false.
            bool secure = "True".Equals((string)envAdaptor.getClientSessionState().get("clientConnSecure"), StringComparison.OrdinalIgnoreCase);
            return secure;
        }

        /// <summary>
        /// AGE embedded mode always means compact. Otherwise an AUTO layout is compact for screen
        /// widths from 1 to 500: 480 is compact, 800 is not, and a width of 0 or less is not. Any
        /// other layout is compact only when set to COMPACT.
        /// </summary>
        public static bool isCompactLayout(WIContext wiContext)
        {
            bool isCompact = false;

            if (AGEUtilities.isAGEEmbeddedMode(wiContext))
            {
                isCompact = true;
            }
            else
            {
                LayoutType layout = wiContext.getUserPreferences().getLayoutType();
                if (layout.Equals(LayoutType.AUTO))
                {
                    int screenWidth = UIUtils.getScreenWidth(wiContext);
                    isCompact = (screenWidth > 0) && (screenWidth <= 500);
                }
                else
                {
                    isCompact = layout.Equals(LayoutType.COMPACT);
                }
            }
            return isCompact;
        }

        public static LayoutMode getLayoutMode(WIContext wiContext)
        {
            LayoutMode layoutMode = wiContext.getConfiguration().getUIConfiguration().getSiteLayoutMode();
            return layoutMode;
        }

        public static bool isLoggedIn(WebAbstraction web)
        {

            AuthenticationState authState = Authentication.getAuthenticationState(web);

            // A missing authentication state counts as not logged in.
            bool isLoggedIn = (authState != null) && authState.isAuthenticated();

            return isLoggedIn;

        }

        public static bool isOSEUEMSupport(WIContext wiContext)
        {
            // False for Pocket PC and Mac clients and true for all others; processAppLink uses it
            // to decide whether links get the onMouseDown timing script.
            bool isOseUemSupport = ((!wiContext.getClientInfo().osPocketPC()) && (!wiContext.getClientInfo().osMac()));
            return isOseUemSupport;
        }


        /// <summary>
        /// Turns the code from workspaceControlEnabled into a flag. Code 10 enables unless the
        /// selected client is embedded RDP, 12 enables only for the Java client, and 11 or any
        /// other value disables.
        /// </summary>
        public static bool isWorkspaceControlEnabled(WIContext wiContext)
        {
            bool enabled = false;
            int controlEnabled = workspaceControlEnabled(wiContext);
            switch (controlEnabled)
            {
            case 10:
                enabled = (getSelectedRemoteClient(wiContext) != MPSClientType.EMBEDDED_RDP);
                break;
            case 11:
                enabled = false;
                break;
            case 12:
                enabled = (getSelectedRemoteClient(wiContext) == MPSClientType.JAVA);
                break;
            }
            return enabled;
        }

        /// <summary>
        /// Pocket PC and WinCE always get the local ICA client. Safari on Mac is forced to Java,
        /// except that a local ICA choice is kept when the browser is not Safari 1, so Safari 1
        /// with local ICA still becomes Java. Other platforms keep the requested client.
        /// </summary>
        private static MPSClientType modifyClientForPlatform(WIContext wiContext, MPSClientType client)
        {
            MPSClientType valid = client;
            ClientInfo clientInfo = wiContext.getClientInfo();

            if (clientInfo.osPocketPC() || clientInfo.osWinCE())
            {
                valid = MPSClientType.LOCAL_ICA;
            }
            else if (clientInfo.osMac() && clientInfo.isSafari())
            {
                valid = MPSClientType.JAVA;
                if (!clientInfo.isSafariOne() && client == MPSClientType.LOCAL_ICA)
                    valid = MPSClientType.LOCAL_ICA;
            }

            return valid;
        }

        public static void modifyLaunchSettings(AppLaunchInfo appLaunchInfo)
        {
        }

        /// <summary>
        /// Post-login entry: a UserContext is required so that its access preferences can be
        /// reapplied after saving.
        /// </summary>
        public static void saveUserPrefs(UserPreferences rawNewPrefs, WIContext wiContext, UserContext userContext)
        {
            if (userContext == null)
            {
                throw new java.lang.IllegalArgumentException("Non-null UserContext required when updating user prefs post-login");
            }

            saveUserPrefsInternal(rawNewPrefs, wiContext, userContext);
        }

        /// <summary>
        /// Pre-login entry: refuses to run once the user is authenticated, and saves without access
        /// preferences.
        /// </summary>
        public static void saveUserPrefsPreLogin(UserPreferences rawNewPrefs, WIContext wiContext)
        {
            if (isLoggedIn(wiContext.getWebAbstraction()))
            {
                throw new java.lang.RuntimeException("saveUserPrefsPreLogin should not be called once logged in");
            }

            saveUserPrefsInternal(rawNewPrefs, wiContext, null);
        }

        /// <summary>
        /// Filters the raw new preferences, persists only the filtered values to user state, and
        /// copies the site defaults overridden by those values into the context's live preferences.
        /// Access preferences from the user context are then applied, and the locale is resolved
        /// again only if it changed.
        /// </summary>
        private static void saveUserPrefsInternal(UserPreferences rawNewPrefs, WIContext wiContext, UserContext userContext)
        {
            UserPreferences defaultPref = UserPreferences.getDefaults();

            UserPreferences configDefaults = defaultPref.overriddenBy(new UserPreferences(wiContext.getConfiguration()));

            UserPreferencesFilter filter = new UserPreferencesFilter(wiContext.getConfiguration());
            UserPreferences filteredUserPrefs = rawNewPrefs.restrictedBy(filter, new UserPreferences());
            UserPreferences newPrefs = configDefaults.overriddenBy(filteredUserPrefs);

            // Computed before copyFrom overwrites the current preferences, so the old locale is
            // still visible here.
            bool localeChanged = !Utils.safeEquals(wiContext.getUserPreferences().getLocale(), newPrefs.getLocale());

            // note that only non-restricted settings will have non-null values set
            filteredUserPrefs.saveTo(wiContext.getUserEnvironmentAdaptor().getUserState());

            wiContext.getUserPreferences().copyFrom(newPrefs);

            if (userContext != null)
            {
                // Applied after copyFrom so that it acts on the newly copied preferences.
                wiContext.getUserPreferences().updateAccessPrefs(userContext.getAccessPrefs());
            }

            if (localeChanged)
            {
                wiContext.setCurrentLocale(getCurrentLocale(wiContext.getUserPreferences(), wiContext.getConfiguration(), wiContext.getUserEnvironmentAdaptor(), wiContext.getStaticEnvironmentAdaptor(), wiContext.getWebAbstraction()));
            }
        }

        /// <summary>
        /// Returns 11 unless remote access is enabled, workspace control is enabled in
        /// configuration and AGE is in neither embedded nor indirect mode. Otherwise ICO status
        /// decides: it starts as NOT_PRESENT, becomes NOT_PASSTHROUGH when the wizard is
        /// unsupported for this client, and otherwise takes the wizard's recorded result if any.
        /// NOT_PRESENT yields 12, NOT_PASSTHROUGH yields 10, and any other status yields 11.
        /// </summary>
        public static int workspaceControlEnabled(WIContext wiContext)
        {
            WIConfiguration wiConfig = wiContext.getConfiguration();

            int enabled = 11;

            if (wiConfig.getAppAccessMethodConfiguration().isEnabledAppAccessMethod(AppAccessMethod.REMOTE) && wiConfig.getWorkspaceControlConfiguration().getEnabled() && !AGEUtilities.isAGEEmbeddedOrIndirectMode(wiContext))
            {
                IcoStatus icoStatus = IcoStatus.NOT_PRESENT;

                if (!clientWizardSupported(wiContext))
                {
                    icoStatus = IcoStatus.NOT_PASSTHROUGH;
                }
                else
                {
                    ClientDetectionWizardState wizardState = getWizardState(wiContext);
                    if (wizardState.getIcoStatusResult() != null)
                    {
                        icoStatus = wizardState.getIcoStatusResult();
                    }
                }

                if (IcoStatus.NOT_PRESENT.Equals(icoStatus))
                {
                    enabled = 12;
                }
                else
                {
                    enabled = IcoStatus.NOT_PASSTHROUGH.Equals(icoStatus) ? 10 : 11;
                }
            }

            return enabled;
        }

        /// <summary>
        /// Returns null for a null resource; otherwise it returns the launch attributes for the
        /// resource's id, with a fresh CSRF token and no launch-only flag.
        /// </summary>
        public static String processAppLink(WIContext wiContext, ResourceInfo resInfo)
        {
            String html;
            if (resInfo == null)
            {
                html = null;
            }
            else
            {
                html = processAppLink(wiContext, resInfo.getId(), null, false);
            }
            return html;
        }
        public static String processAppLink(WIContext wiContext, String appId)
        {
            String html = processAppLink(wiContext, appId, null, false);
            return html;
        }

        /// <summary>
        /// Returns attribute text for an anchor, not a whole tag. The text holds an
        /// ampersand-encoded href and an onClick that resets the session timeout, clears feedback
        /// and calls launch(this) before returning false. Where isOSEUEMSupport passes it also
        /// holds an onMouseDown calling addCurrentTimeToHref with the href and "LaunchId". A null
        /// appId yields null.
        /// </summary>
        public static String processAppLink(WIContext wiContext, String appId, string csrfQueryToken, bool isLaunchOnly)
        {
            String html;
            if (appId == null)
            {
                html = null;
            }
            else
            {
                StringBuilder linkAttributes = new StringBuilder("");
                StringBuilder launchScript = new StringBuilder("");
                string downHref = "", href;

                href = getAppLinkRaw(wiContext, appId, csrfQueryToken, isLaunchOnly);
                href = WebUtilities.encodeAmpersands(href);

                if (isOSEUEMSupport(wiContext))
                {
                    const string moreScriptCode = "addCurrentTimeToHref(this,'{0}','{1}');";

                    launchScript.Append(string.Format(moreScriptCode, href, "LaunchId"));
                    // downHref captures only the timing call, and the onClick script is then built
                    // by appending the launch call to the same buffer, so onClick also runs
                    // addCurrentTimeToHref.
                    downHref = launchScript.ToString();
                }

                launchScript.Append("launch(this); return false;");
                string clickHref = launchScript.ToString();

                if (href.Length > 0)
                {
                    linkAttributes.Append("href=\"" + href + "\"");
                }
                linkAttributes.Append(" onClick=\"resetSessionTimeout();clearFeedback();");
                linkAttributes.Append(clickHref + "\"");
                if (downHref.Length > 0)
                {
                    linkAttributes.Append(" onMouseDown=\" " + downHref + "\"");
                }
                html = linkAttributes.ToString();
            }
            return html;
        }

        public static String getAppLinkRaw(WIContext wiContext, ResourceInfo resInfo, string csrfQueryToken)
        {
            String href;
            if (resInfo == null)
            {
                href = null;
            }
            else
            {
                href = getAppLinkRaw(wiContext, resInfo.getId(), csrfQueryToken, false);
            }
            return href;
        }

        /// <summary>
        /// Builds the launcher URL from the app query fragment and a CSRF token. A null token makes
        /// a new one from the session; otherwise the given token is appended directly, with no
        /// separator added. isLaunchOnly adds CTX_LaunchOnly=y.
        /// </summary>
        public static String getAppLinkRaw(WIContext wiContext, String appId, string csrfQueryToken, bool isLaunchOnly)
        {
            String href = Constants.PAGE_LAUNCHER + "?" + LaunchUtilities.getLaunchAppQueryStringFragment(wiContext, appId);

            if (csrfQueryToken == null)
            {
                href += SessionToken.makeCsrfQueryToken(wiContext);
            }
            else
            {
                href += csrfQueryToken;
            }

            if (isLaunchOnly)
            {
                href += "&" + "CTX_LaunchOnly" + "=y";
            }

            return href;
        }

        public static UserInterfaceBranding getSiteBranding(WIContext wiContext)
        {

            UserInterfaceBranding siteBranding = wiContext.getConfiguration().getUIConfiguration().getUIBranding();

            return siteBranding;
        }

        public static bool isSingleAllResourcesTab(WIContext wiContext)
        {
            ApplistTabConfig[] tabConfig = wiContext.getConfiguration().getUIConfiguration().getAccessPointTabs();
            // True only when exactly one tab is configured and it is the all-resources tab; zero
            // tabs or several tabs give false.
            if ((tabConfig.Length == 1) && isAllResourcesTab(tabConfig[0]))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Compares unique names, so any tab config carrying the all-resources name matches even as
        /// a different object, and null never matches.
        /// </summary>
        private static bool isAllResourcesTab(object obj)
        {
            bool result = false;
            if (obj != null)
            {
                result = Objects.equals(ApplistTabConfig.ALL_RESOURCES.getUniqueName(), ((ApplistTabConfig)obj).getUniqueName());
            }
            return result;
        }

        public const String SV_CLIENT_INFO = "CTX_ClientInfo";
        /// <summary>
        /// Session attribute that handleNullUserAgent sets to true for pages that do not accept a
        /// missing user agent.
        /// </summary>
        public const String SV_NULL_USER_AGENT = "NullUserAgent";
        const String KEY_NULL_USER_AGENT = "NullUserAgent";
        const String CLIENT_INFO_KEY = "com.obrotro.wi.util.ClientInfo";
    }
}
