using System;
namespace com.obrotro.wi.pageutils
{
	/// <summary> Utilities for handling AGAuth functionality in general.
	/// 
	/// </summary>
    public class AGEUtilities
    {
        public const string AUTH_PAGE_SSO = "agesso";
        public const string AUTH_PAGE_CALLBACK = "agecallback";
        public const string AUTH_PAGE_PASSWORD = "agepassword";
        public const string AUTH_PAGE_AUTHENTICATE = "ageauthenticate";
        public const string AUTH_PAGE_CERTIFICATE = "agecertificate";
        public const string QSTR_LOGOUT_TICKET = "ticket";
        public const string KEY_AG_AUTH_ERROR = "AGEAuthenticationError";
        private const string SV_AGE_ACCESS_MODE = "CTX_AgeAccessMode";
        private const string SV_AGE_ACCESS_CONDITIONS = "CTX_AgeAccessConditions";
        private const string SV_AGE_CLIENT_IP = "CTX_AgeClientIP";
        private const string SV_AGE_CLIENT_NAME = "CTX_AgeClientName";
        private const string SV_AGE_SESSION_ID = "AGESessionId";
        private const string AGE_LOGOUT_TICKET_TO_SESSION_MAP = "AGE_LOGOUT_TICKET_TO_SESSION_MAP";

        /// <summary> Record the AGAuth state in the session.</summary>
        /// <param name="wiContext">
        /// </param>
        /// <param name="mode">
        ///            the access mode
        /// </param>
        /// <param name="clientIPAddress">
        ///            the client IP address
        /// </param>
        /// <param name="clientName">
        ///            the client name
        /// </param>
        /// <param name="ageSessionId">
        ///            the AGAuth session's ID
        /// </param>
        /// <param name="accessConditions">
        ///            the access conditions that were implemented by the AG Access
        ///            Control List
        /// </param>
        public static void recordAGEState(com.obrotro.wi.mvc.WIContext wiContext, com.obrotro.wi.types.AGEAccessMode mode, System.String clientIPAddress, System.String clientName, System.String ageSessionId, com.obrotro.wing.types.AccessConditions accessConditions)
        {
            com.obrotro.wi.mvc.WebAbstraction web = wiContext.getWebAbstraction();
            web.setSessionAttribute(SV_AGE_ACCESS_MODE, mode);
            web.setSessionAttribute(SV_AGE_CLIENT_IP, clientIPAddress);
            web.setSessionAttribute(SV_AGE_CLIENT_NAME, clientName);
            web.setSessionAttribute(SV_AGE_SESSION_ID, ageSessionId);
            web.setSessionAttribute(SV_AGE_ACCESS_CONDITIONS, accessConditions);
        }

        public static System.String getAGEClientIPAddress(com.obrotro.wi.mvc.WIContext wiContext)
        {
            System.String clientIPAddress = (System.String) wiContext.getWebAbstraction().getSessionAttribute(SV_AGE_CLIENT_IP);
            return clientIPAddress;
        }

        public static System.String getAGEClientName(com.obrotro.wi.mvc.WIContext wiContext)
        {
            System.String clientName = (System.String) wiContext.getWebAbstraction().getSessionAttribute(SV_AGE_CLIENT_NAME);
            return clientName;
        }

        public static System.String getAGESessionId(com.obrotro.wi.mvc.WIContext wiContext)
        {
            System.String ageSessionId = (System.String) wiContext.getWebAbstraction().getSessionAttribute(SV_AGE_SESSION_ID);
            return ageSessionId;
        }

        public static com.obrotro.wing.types.AccessConditions getAGEAccessConditions(com.obrotro.wi.mvc.WIContext wiContext)
        {
            com.obrotro.wing.types.AccessConditions accessConditions = (com.obrotro.wing.types.AccessConditions) wiContext.getWebAbstraction().getSessionAttribute(SV_AGE_ACCESS_CONDITIONS);
            return accessConditions;
        }

        /// <summary> Return the previously recorded AG access mode, or null if
        /// AuthPoint isn't an AGAuthPoint-based config.
        /// 
        /// </summary>
        /// <param name="wiContext">
        /// </param>
        /// <returns> <code>AGEAccessMode</code>
        /// </returns>
        public static com.obrotro.wi.types.AGEAccessMode getAGEAccessMode(com.obrotro.wi.mvc.WIContext wiContext)
        {
            com.obrotro.wi.types.AGEAccessMode agMode = getAGEAccessMode(wiContext.getWebAbstraction(), wiContext.getConfiguration());
            return agMode;
        }

        /// <summary> Return true if the current AG access mode is EMBEDDED.
        /// 
        /// </summary>
        /// <param name="wiContext">
        /// </param>
        /// <returns> <code>true</code> if the current AG access mode is
        /// EMBEDDED, otherwise <code>false</code>.
        /// </returns>
        public static bool isAGEEmbeddedMode(com.obrotro.wi.mvc.WIContext wiContext)
        {
            bool embeddedMode = (getAGEAccessMode(wiContext) == com.obrotro.wi.types.AGEAccessMode.EMBEDDED);
            return embeddedMode;
        }

        /// <summary> Return true if the current AG access mode is EMBEDDED or INDIRECT.
        /// 
        /// </summary>
        /// <param name="wiContext">
        /// </param>
        /// <returns> <code>true</code> if the current AG access mode is
        /// EMBEDDED or INDIRECT, otherwise <code>false</code>.
        /// </returns>
        public static bool isAGEEmbeddedOrIndirectMode(com.obrotro.wi.mvc.WIContext wiContext)
        {
            com.obrotro.wi.types.AGEAccessMode mode = getAGEAccessMode(wiContext);
            bool embeddedOrIndirectMode = (mode == com.obrotro.wi.types.AGEAccessMode.EMBEDDED || mode == com.obrotro.wi.types.AGEAccessMode.INDIRECT);
            return embeddedOrIndirectMode;
        }

        /// <summary> Return true if the AuthPoint is an AGAuthPoint.
        /// 
        /// </summary>
        /// <param name="wiContext">
        /// </param>
        /// <returns> <code>true</code> if the AuthPoint is an AGAuthPoint,
        /// otherwise <code>false</code>.
        /// </returns>
        public static System.Boolean isAGEIntegrationEnabled(com.obrotro.wi.mvc.WIContext wiContext)
        {
            bool enabled = isAGEIntegrationEnabled(wiContext.getConfiguration());
            return enabled;
        }

        /// <summary> Return true if the AuthPoint is an AGAuthPoint.
        /// 
        /// </summary>
        /// <param name="wiConfig">
        /// </param>
        /// <returns> <code>true</code> if the AuthPoint is an AGAuthPoint,
        /// otherwise <code>false</code>.
        /// </returns>
        public static System.Boolean isAGEIntegrationEnabled(com.obrotro.wi.config.WIConfiguration wiConfig)
        {
            bool enabled = wiConfig.getAuthenticationConfiguration().getAuthPoint() is com.obrotro.wi.config.auth.AGAuthPoint;
            return enabled;
        }

        public static com.obrotro.wi.types.AGEAccessMode getAGEAccessMode(com.obrotro.wi.mvc.WebAbstraction web, com.obrotro.wi.config.WIConfiguration wiConfig)
		{
			com.obrotro.wi.types.AGEAccessMode agMode = (com.obrotro.wi.types.AGEAccessMode) web.getSessionAttribute(SV_AGE_ACCESS_MODE);
			// Integration is read from the current configuration each time, so a mode left in the
			// session from an earlier setup is ignored once the auth point stops being an
			// AGAuthPoint; callers then get null.
			com.obrotro.wi.types.AGEAccessMode res = (!isAGEIntegrationEnabled(wiConfig)) ? null : agMode;
			return res;
		}
		
        /// <summary>
        /// Logs the user's session out of the AGAuth authentication service.
        /// </summary>
        /// <param name="wiContext"></param>
        public static void doAGELogout(com.obrotro.wi.mvc.WIContext wiContext)
        {
            com.obrotro.wi.config.WIConfiguration wiConfig = wiContext.getConfiguration();
            com.obrotro.wi.mvc.WebAbstraction web = wiContext.getWebAbstraction();
            // check if Web Interface configured for AGAuth
            com.obrotro.wi.config.auth.AuthPoint authPoint = wiConfig.getAuthenticationConfiguration().getAuthPoint();
            if (authPoint != null && authPoint is com.obrotro.wi.config.auth.AGAuthPoint)
            {
                try
                {
                    // The access token comes from the request context, not the session, so with no
                    // authentication state on this request no logout call is made.
                    com.obrotro.authentication.web.AuthenticationState authState = (com.obrotro.authentication.web.AuthenticationState) web.getRequestContextAttribute("CTX_AUTHENTICATION_STATE");
                    com.obrotro.authentication.tokens.AccessToken token = null;
                    if (authState != null)
                    {
                        token = authState.getAccessToken();
                    }
                    if (token != null)
                    {
                        // Null credentials mean the session holds no gateway session ID, or the
                        // token gives no usable user; the service is then not called at
                        // all.
                        AGEUtilities.AGEWebServiceCredentials cred = getAGEWebServiceCredentials(token, wiContext);
                        if (cred != null)
                        {
                            com.obrotro.wi.authservice.ASClient authServiceClient = wiContext.getUtils().getASClientFactory().getASClient(((com.obrotro.wi.config.auth.AGAuthPoint)authPoint).getAGAuthenticationServiceUrl());
                            authServiceClient.logoutSession(cred.getAGESessionId(), cred.getUsername(), cred.getDomain());
                        }
                    }
                }
                catch (com.obrotro.wi.authservice.ASCommunicationException e)
                {
                    wiContext.log(com.obrotro.wing.MessageType.WARNING, e.getMessageKey(), e.getMessageArguments());
                }
                catch (com.obrotro.wi.authservice.ASOperationFailedException e)
                {
                    wiContext.log(com.obrotro.wing.MessageType.WARNING, e.getMessageKey(), e.getMessageArguments());
                }
            }
        }
        
        /// <summary>
        /// Synchronized so two requests cannot both find the application attribute missing and each
        /// store a different map, which would lose ticket entries written to the first one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static java.util.Map getAGSessionMap(com.obrotro.wi.mvc.WIContext wiContext)
        {
            com.obrotro.wi.mvc.WebAbstraction web = wiContext.getWebAbstraction();
            java.util.Map ticketToSessionMap = (java.util.Map) web.getApplicationAttribute(AGE_LOGOUT_TICKET_TO_SESSION_MAP);
            if (ticketToSessionMap == null)
            {
                // The map lives in application state and is shared by every session, so reads and
                // writes to it are wrapped for thread safety as well.
                ticketToSessionMap = java.util.Collections.synchronizedMap(new java.util.HashMap());
                web.setApplicationAttribute(AGE_LOGOUT_TICKET_TO_SESSION_MAP, ticketToSessionMap);
            }
            return ticketToSessionMap;
        }

        /// <summary>
        /// Returns null unless both a gateway session ID and a non-empty user name are available,
        /// so callers only need one null check.
        /// </summary>
        public static AGEUtilities.AGEWebServiceCredentials getAGEWebServiceCredentials(com.obrotro.authentication.tokens.AccessToken token, com.obrotro.wi.mvc.WIContext wiContext)
        {
			AGEUtilities.AGEWebServiceCredentials cred;
            if (token == null)
            {
                cred = null;
            }
            else
            {
                System.String ageSessionId = getAGESessionId(wiContext);
                // A blank or whitespace-only session ID counts as absent, since there is no
                // gateway session to name in a logout call.
                if (com.obrotro.wing.util.Strings.isEmptyOrWhiteSpace(ageSessionId))
                {
                    cred = null;
                }
                else
                {
                    System.String username = null;
                    System.String domain = null;
                    if (token is com.obrotro.authentication.tokens.UPNCredentials)
                    {
                        username = ((com.obrotro.authentication.tokens.UPNCredentials) token).getUPN();
                        domain = System.String.Empty;
                    }
                    else if (token is com.obrotro.authentication.tokens.UserDomainPasswordCredentials)
                    {
                        com.obrotro.authentication.tokens.UserDomainPasswordCredentials udpCred = (com.obrotro.authentication.tokens.UserDomainPasswordCredentials) token;
                        username = udpCred.getUser();
                        domain = udpCred.getDomain();
                        // For user/domain credentials an empty domain is sent as an empty string,
                        // as for UPN credentials.
                        if (com.obrotro.wing.util.Strings.isEmpty(domain))
                        {
                            domain = System.String.Empty;
                        }
                    }
                    // Token types other than the two above leave the user name null and so also
                    // give null credentials.
                    if (com.obrotro.wing.util.Strings.isEmpty(username))
                    {
                        cred = null;
                    }
                    else
                    {
                        cred = new AGEUtilities.AGEWebServiceCredentials(ageSessionId, username, domain);
                    }
                }
            }
            return cred;
        }
        /// <summary>
        /// Immutable holder for the three values sent with a gateway logout request.
        /// </summary>
        public class AGEWebServiceCredentials
        {
            System.String ageSessionId;

            System.String username;

            System.String domain;

            public AGEWebServiceCredentials(System.String ageSessionId, System.String username, System.String domain)
            {
                this.ageSessionId = ageSessionId;
                this.username = username;
                this.domain = domain;
            }

            public virtual System.String getAGESessionId()
            {
                return ageSessionId;
            }

            public virtual System.String getUsername()
            {
                return username;
            }

            public virtual System.String getDomain()
            {
                return domain;
            }
        }
    }
}
