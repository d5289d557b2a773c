/*
 * Obtains the per-request user context that the page layer works with, and hands it back when the
 * request is done. checkOutUserContext first tries to recover an existing context through the
 * application's WebPNBuilder. If none is recovered, it falls back to createNewUserContext, which
 * walks the disaster-recovery list of WebPNs until one yields a context that passes
 * testUserContext. A new context is seeded by initializeNewSession with farm bindings, access
 * conditions, smart card, passthrough and SSPI flags, a client name, an address and a screen size.
 * returnUserContext closes a context, then commits and destroys its environment adaptor.
 */
namespace com.obrotro.wi.pageutils {

    using ArrayList = java.util.ArrayList;
    using Collection = java.util.Collection;
    using HashSet = java.util.HashSet;
    using List = java.util.List;
    using Map = java.util.Map;
    using Set = java.util.Set;
    using Boolean = java.lang.Boolean;
    using AccessConditions = com.obrotro.wing.types.AccessConditions;
    using AccessPrefs = com.obrotro.wing.AccessPrefs;
    using WIAuthType = com.obrotro.wi.types.WIAuthType;
    using IcaAuthType = com.obrotro.wi.types.IcaAuthType;
    using AGAuthenticationMethod = com.obrotro.wi.types.AGAuthenticationMethod;
    using AuthenticationConfiguration = com.obrotro.wi.config.AuthenticationConfiguration;
    using AuthPoint = com.obrotro.wi.config.auth.AuthPoint;
    using WIAuthPoint = com.obrotro.wi.config.auth.WIAuthPoint;
    using AGAuthPoint = com.obrotro.wi.config.auth.AGAuthPoint;
    using AuthMethod = com.obrotro.wi.config.auth.AuthMethod;
    using AuthenticationAccessToken = com.obrotro.authentication.tokens.AccessToken;
    using SIDBasedToken = com.obrotro.authentication.tokens.SIDBasedToken;
    using WIConfiguration = com.obrotro.wi.config.WIConfiguration;
    using WebAbstraction = com.obrotro.wi.mvc.WebAbstraction;
    using WIContext = com.obrotro.wi.mvc.WIContext;
    using RoamingUserManager = com.obrotro.wi.util.RoamingUserManager;
    using DeviceInfo = com.obrotro.wing.DeviceInfo;
    using WingAccessTokenException = com.obrotro.wing.AccessTokenException;
    using WingResourceUnavailableException = com.obrotro.wing.ResourceUnavailableException;
    using WingSourceUnavailableException = com.obrotro.wing.SourceUnavailableException;
    using UserEnvironmentAdaptor = com.obrotro.wing.UserEnvironmentAdaptor;
    using WebPN = com.obrotro.wing.webpn.WebPN;
    using WebPNBuilder = com.obrotro.wing.webpn.WebPNBuilder;
    using FarmBinding = com.obrotro.wing.webpn.FarmBinding;
    using MPSClientNames = com.obrotro.wing.util.MPSClientNames;
    using UserContext = com.obrotro.wing.webpn.UserContext;
    using MPSFarm = com.obrotro.wing.webpn.MPSFarm;

    public class SessionUtils
    {
        /// <summary>
        /// Returns the context recovered for the currently selected WebPN, or else a newly built
        /// one. The result is null when no WebPN produces a usable context, so callers must handle
        /// null.
        /// </summary>
        public static UserContext checkOutUserContext(WIContext wiContext)
        {
            UserEnvironmentAdaptor userEnvAdaptor = wiContext.getUserEnvironmentAdaptor();
            WebAbstraction wicontextAbstraction = wiContext.getWebAbstraction();

            // The builder is an application-wide attribute; the same key is read again when a new
            // context is built.
            WebPNBuilder webpnBuilder = (WebPNBuilder)wicontextAbstraction.getApplicationAttribute("com.obrotro.wi.WebPNBuilder");
            WebPN webPN = com.obrotro.wi.pageutils.DisasterRecoveryUtils.getWebPN(wiContext);

            // Recover the current User Context (UC)
            UserContext uC = webpnBuilder.recoverUserContext(webPN, userEnvAdaptor);

            // A null recovery means the environment holds no context yet, so one is built against
            // the WebPN list. Only a recovered context makes the updateAccessPrefs call here,
            // because initializeNewSession makes the same call for new contexts.
            if (uC == null)
            {
                //Create a new UC, if no UC in the EA
                uC = createNewUserContext(wiContext);
            }
            else
            {
                // Update user preferences with access prefs from the session
                wiContext.getUserPreferences().updateAccessPrefs(uC.getAccessPrefs());
            }

            return uC;
        }

        /// <summary>
        /// The adaptor is taken from the context before the context is closed. Its state is
        /// committed only after the close, and the adaptor is destroyed last, so the destroy never
        /// comes before the commit.
        /// </summary>
        public static void returnUserContext(UserContext userContext)
        {
            UserEnvironmentAdaptor userEnvAdaptor = userContext.getEnvironmentAdaptor();
            userContext.close();

            // Commit the state of the byte[] back to the WI request.
            userEnvAdaptor.commitState();
            userEnvAdaptor.destroy();
        }

        /// <summary>
        /// Seeds a freshly created context with farm bindings, optional access conditions, access
        /// prefs and the client device description. Nothing is returned; every change goes into
        /// objects reached through userCtxt and into the device state map.
        /// </summary>
        private static void initializeNewSession(WIContext wiContext, UserContext userCtxt,
            AuthenticationAccessToken accessToken,
            AccessConditions accessConditions,
            bool useRoaming)
        {
            WIConfiguration wiConfig = wiContext.getConfiguration();
            WebPN webPN = userCtxt.getWebPN();
            MPSFarm[] farms = webPN.getMPSFarms();
            Set farmBindings = userCtxt.getActiveFarms();
            SIDBasedToken sidToken = null;

            // Only a SID-based token can be used to look up roaming home farms. Any other token
            // leaves sidToken null and forces the per-farm branch below.
            if (accessToken is SIDBasedToken)
            {
                sidToken = (SIDBasedToken)accessToken;
            }

            // With roaming, the home farm bindings from the RoamingUserManager application
            // attribute are added instead of binding the WebPN's farms. Otherwise each MPS farm is
            // bound by name to the same access token; for example, farms F1 and F2 give two
            // bindings that share one token.
            if (useRoaming && (sidToken != null))
            {
                RoamingUserManager roamingUserMgr = (RoamingUserManager)wiContext.getStaticEnvironmentAdaptor().getApplicationAttribute("RoamingUserManager");
                Set roamFarmBindings = roamingUserMgr.getHomeFarmBindings(sidToken);
                farmBindings.addAll(roamFarmBindings);
            }
            else
            {
                for (int i = 0; i < farms.Length; i++)
                {
                    farmBindings.add(new FarmBinding(farms[i].getName(), accessToken));
                }
            }

            // Null access conditions leave whatever the context already holds.
            if (accessConditions != null)
            {
                userCtxt.setAccessConditions(accessConditions);
            }

            AccessPrefs accessPrefs = userCtxt.getAccessPrefs();

            // Update access prefs of the UC with the user preferences
            wiContext.getUserPreferences().updateAccessPrefs(accessPrefs);

            // Set the UC SmartCard preference.
            WIAuthType logonType = Authentication.getLogonType(wiContext.getUserEnvironmentAdaptor());
            IcaAuthType authType = null;
            AuthenticationConfiguration  authConfig = wiConfig.getAuthenticationConfiguration();
            AuthPoint  authPoint = authConfig.getAuthPoint();
            // Starts as FALSE, so a missing logon type, a missing method, or an auth point that is
            // neither WI nor AG yields no smart card auth.
            Boolean smcAuth = Boolean.FALSE;

            // For a WI auth point, the method configured for the current logon type decides the
            // ICA auth type. In every other case authType stays null, which later also turns
            // passthrough and SSPI off.
            if ((logonType != null) && (authPoint is WIAuthPoint))
            {
                WIAuthPoint wiAuthPoint = (WIAuthPoint)authPoint;
                AuthMethod authMethod = wiAuthPoint.getAuthMethod(logonType);

                if (authMethod != null)
                {
                    authType = authMethod.getAuthToICAServer();

                    //if smart card defined for these logon types
                    smcAuth = new Boolean(authType == IcaAuthType.SMARTCARD || authType == IcaAuthType.SMARTCARD_PASSTHROUGH);
                }
            }
            else if (authPoint is AGAuthPoint)
            {
                // An AG auth point has a single authentication method, and smart card is on only
                // when that method is SMART_CARD. authType is left null, so passthrough and SSPI
                // below come out false.
                AGAuthPoint agAuthPoint = (AGAuthPoint)authPoint;
                AGAuthenticationMethod smcAuthMethod = agAuthPoint.getAuthenticationMethod();

                if (smcAuthMethod != null)
                {
                    smcAuth = new Boolean(smcAuthMethod == AGAuthenticationMethod.SMART_CARD);
                }
            }

            // Worked cases: KERBEROS_PASSTHROUGH gives smart card false, passthrough true and SSPI
            // true. SMARTCARD_PASSTHROUGH gives smart card true, passthrough true and SSPI false.
            accessPrefs.setSmartCardAuth(smcAuth);

            //if passthrough for these logon types
            accessPrefs.setPassthroughAuth(new Boolean(
                authType == IcaAuthType.PASSTHROUGH ||
                authType == IcaAuthType.SMARTCARD_PASSTHROUGH ||
                authType == IcaAuthType.KERBEROS_PASSTHROUGH));

            // SSPI Authentication for Kerberos Passthrough
            accessPrefs.setSSPIAuth(new Boolean(authType == IcaAuthType.KERBEROS_PASSTHROUGH));

            // client name: Retrieve the value from the session if possible.
            // If not, then we build one as per the client name configuration.
            Map deviceState = userCtxt.getEnvironmentAdaptor().getDeviceState();
            DeviceInfo clientDevice = userCtxt.getClientDevice();

            // Order of sources: an AGE-supplied name wins. Otherwise the name stored in the device
            // state under CTX_ClientName is kept if MPSClientNames accepts it as a valid unique
            // name.
            string clientName = AGEUtilities.getAGEClientName(wiContext);

            if (clientName == null)
            {
                clientName = (string)deviceState.get("CTX_ClientName");

                if (!MPSClientNames.isValidUniqueName(clientName))
                {
                    // With workspace control, a generated unique name is written back into the
                    // device state, where the lookup above finds it next time. Without workspace
                    // control, the name is derived from the access token and not stored.
                    if (wiConfig.getWorkspaceControlConfiguration().getEnabled())
                    {
                        clientName = MPSClientNames.generateUnique();
                        deviceState.put("CTX_ClientName", clientName);
                    }
                    else
                    {
                        clientName = MPSClientNames.fromAccessToken(accessToken);
                    }
                }
            }

            clientDevice.setDetectedAddress(new com.obrotro.wing.types.Address(Include.getClientAddress(wiContext)));
            clientDevice.setClientName(clientName);

            // Screen resolution as stored in the cookie
            int[] res = UIUtils.getCookieScreenRes(wiContext);
            int detectedWidth = res[0];
            int detectedHeight = res[1];

            // The cookie resolution is applied only when both values are positive; for example, 0
            // by 768 leaves the device display size untouched.
            if (detectedWidth > 0 && detectedHeight > 0)
            {
                clientDevice.setDisplayWidth( (long)detectedWidth);
                clientDevice.setDisplayHeight( (long)detectedHeight);
            }
        }

        /// <summary>
        /// Tries each WebPN from the currently selected one to the end of the list; with list A, B,
        /// C and B selected, it tries B and then C. Roaming is considered only at index 0, so a
        /// WebPN reached later in the list never uses home farm bindings.
        /// </summary>
        public static UserContext createNewUserContext(WIContext wiContext)
        {
            List webPNs = DisasterRecoveryUtils.getWebPNs(wiContext);
            int firstWebPNIdx = webPNs.indexOf(DisasterRecoveryUtils.getWebPN(wiContext));

            for (int i = firstWebPNIdx; i < webPNs.size(); i++)
            {
                WebPN webPN = (WebPN)webPNs.get(i);
                bool useRoaming = (wiContext.getConfiguration().isRoamingUserEnabled() && i == 0);

                try
                {
                    UserContext newUC = createNewUserContext(wiContext, webPN, useRoaming);
                    // A null result means the probe found the source unreachable, so the next
                    // WebPN is tried. A success becomes the selected WebPN, which
                    // DisasterRecoveryUtils.getWebPN returns from then on.
                    if (newUC != null)
                    {
                        DisasterRecoveryUtils.setWebPN(wiContext, webPN);
                        return newUC;
                    }
                }
                catch (WingAccessTokenException)
                {
                    // Token failures and any other resource failures stop the loop entirely, and
                    // the method returns null without trying another WebPN.
                    break;
                }
                catch (WingResourceUnavailableException)
                {
                    break;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the context for one WebPN from the request's primary access token and AGE access
        /// conditions, then probes it. Returns null when the probe reports the source unreachable;
        /// otherwise closes the context and then returns it.
        /// </summary>
        private static UserContext createNewUserContext(WIContext wiContext, WebPN webPN, bool useRoaming)
        {
            WebAbstraction ctxtAbstraction = wiContext.getWebAbstraction();
            UserEnvironmentAdaptor userEnvAdaptor = wiContext.getUserEnvironmentAdaptor();

            WebPNBuilder webpnBuilder = (WebPNBuilder)ctxtAbstraction.getApplicationAttribute("com.obrotro.wi.WebPNBuilder");

            // Create a new UC
            UserContext userCtxt = webpnBuilder.createInitialUserContext(webPN, userEnvAdaptor);

            // Get the primary authentication token from the request
            AuthenticationAccessToken accessToken = Authentication.getPrimaryAccessToken(ctxtAbstraction);

            // Get the access conditions from the request
            AccessConditions accessConditions = com.obrotro.wi.pageutils.AGEUtilities.getAGEAccessConditions(wiContext);

            initializeNewSession(wiContext, userCtxt, accessToken, accessConditions, useRoaming);
            // Exceptions other than an unreachable source propagate out of testUserContext to the
            // loop in the public overload.
            if (!testUserContext(userCtxt))
            {
                return null;
            }
            userCtxt.close();
            return userCtxt;

        }

        //Verifies that a (newly created) user context is clean and accessible
        private static bool testUserContext(UserContext userContext)
        {
            try
            {
                // Listing the root folder serves as the probe; its content is discarded and only a
                // thrown exception matters.
                userContext.findFolderContent("\\");
            }
            catch (WingResourceUnavailableException rue)
            {
                // Only a ResourceUnavailable caused by SourceUnavailable counts as a soft failure
                // that lets the caller move on to the next WebPN. Any other cause is rethrown and
                // ends the loop in the public createNewUserContext.
                if (rue.getCause() is WingSourceUnavailableException)
                {
                    return false; //we could not contact the farm so the hybrid store is probably down
                }
                throw;
            }
            return true;
        }

    }

}
