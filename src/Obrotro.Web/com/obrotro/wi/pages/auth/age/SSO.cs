/*
 * Runs the gateway's header-based sign-in handshake. performImp needs an AGAuthPoint as the
 * configured auth point, then branches on the Authorization header. With no header it sends a 401
 * challenge whose WWW-Authenticate value carries the password_required flag and a logout URL with
 * a fresh random ticket. With a header it parses the ObrotroAGBasic parameters through
 * HeaderParameters, builds an access token, stores the user's details in the authentication state
 * and forwards to the next authentication page. A parse or token failure abandons the session and
 * answers 401.
 */
using System;
using com.obrotro.authentication.web;
using com.obrotro.authentication.tokens;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.types;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.pages.auth.age.types;
using com.obrotro.wi.mvc;
using System.Collections;

namespace com.obrotro.wi.pages.auth.age
{
    /// <summary> Implements the authentication protocl required by Obrotro Secure Gateway.</summary>
    public partial class SSO : StandardLayout
    {
	    /// <summary>
	    /// Scheme prefix matched on incoming Authorization values and sent at the start of the
	    /// challenge; the trailing space is part of the match.
	    /// </summary>
	    private const System.String AUTH_HEADER = "ObrotroAGBasic ";
	    private const System.String KEY_PASSWORD_REQUIRED = "password_required";
	    private const System.String KEY_LOGOUT_URL = "logout_url";
	    private const System.String REQUEST_HEADER_NAME = "Authorization";
	    private const System.String RESPONSE_HEADER_NAME = "WWW-Authenticate";
	    /// <summary>
	    /// Names a configuration attribute whose value, if set, is the session variable that
	    /// receives the gateway session id.
	    /// </summary>
	    private const System.String CONFIG_VALIDATION_SESSION_VAR = "AUTH:VALIDATION_SESSION_VAR";
        private const System.String KEY_NO_AG_LOGIN_ALLOWED = "NoAGELogin";

	    public SSO(WIContext wiContext) : base(wiContext)
	    {
	    }

        /// <summary>
        /// All requests to sso.aspx need to be authenticated. If this is the firt time this page is
        /// being accessed, the user agent will automatically request authentication, in which case
        /// this method issues a challenge. If the user agent is posting authentication parameters,
        /// then it authenticates given the parameters it received.
        /// </summary>
        public override bool performImp()
        {
                WebAbstraction web = wiContext.getWebAbstraction();
                AuthenticationConfiguration authConfiguration = wiContext.getConfiguration().getAuthenticationConfiguration();
                AuthPoint backPoint = authConfiguration.getAuthPoint();

                // A missing auth point, or one of another type, shows a login-failed message keyed
                // NoAGELogin instead of running the handshake.
                if (!(backPoint != null && backPoint is AGAuthPoint))
                {
                    UIUtils.HandleLoginFailedMessage(wiContext, MessageType.ERROR, KEY_NO_AG_LOGIN_ALLOWED);
                    return false;
                }

                AGAuthPoint agAuthPoint = (AGAuthPoint) backPoint;
                bool passwordRequiredFromAG = isPasswordRequiredFromAG(agAuthPoint);

                // An absent or empty header marks a first request and gets the challenge; any
                // other value, even whitespace only, is treated as a reply and trimmed before
                // parsing.
                String authString = web.getRequestHeader(REQUEST_HEADER_NAME);
                if (isResponseToChallenge(authString)) {
                    processResponseToChallenge(web, agAuthPoint, passwordRequiredFromAG, authString.Trim());
                    return false;
                } else {
                    createAndSendChallenge(web, passwordRequiredFromAG);    
                    return false;
                }
        }

        private static bool isPasswordRequiredFromAG(AGAuthPoint agAuthPoint)
        {
            // True only for the EXPLICIT method with password prompting off; for example, EXPLICIT
            // with prompting on gives false, so the challenge says "no" and HeaderParameters
            // stores an empty password.
            bool isPasswordRequiredFromAG = (AGAuthenticationMethod.EXPLICIT == agAuthPoint.getAuthenticationMethod()) && !agAuthPoint.isPromptPasswordEnabled();
            return isPasswordRequiredFromAG;
        }

        private static bool isResponseToChallenge(String authStr)
        {
            bool isResponseToChallenge = authStr != null && authStr.Length > 0;
            return isResponseToChallenge;
        }

        private void createAndSendChallenge(WebAbstraction web, bool isPasswordRequiredFromAG)
        {
            String theTicket = AuthUtilities.createRandomString();
            // The ticket is saved through storeAGLogoutTicket and also embedded in the logout_url
            // parameter of the challenge.
            wiContext.getUtils().storeAGLogoutTicket(wiContext, theTicket);

            String passwordRequiredValue = isPasswordRequiredFromAG ? "yes" : "no";
            // Example header for a password-required site: ObrotroAGBasic
            // password_required="yes";logout_url="<logout page>?ticket=<random>".
            String value = AUTH_HEADER + KEY_PASSWORD_REQUIRED + "=\"" + passwordRequiredValue + "\";" 
                + KEY_LOGOUT_URL + "=\"" + Constants.PAGE_AGE_LOGOUT + "?" + "ticket" + "=" + theTicket + "\"";
            web.appendResponseHeader(RESPONSE_HEADER_NAME, value);
            // Under HTTP authentication the 401 status plus the WWW-Authenticate header asks the
            // client to resend with credentials; the body is only localized error text.
            web.setResponseStatus(WebAbstraction.SC_UNAUTHORIZED); 
            web.writeToResponse(wiContext.getString("AGEAuthenticationError"));
        }

        private void processResponseToChallenge(WebAbstraction web, AGAuthPoint agAuthPoint, bool isPasswordRequiredFromAG, String authStr)
        {
            // The prefix includes its trailing space, so the parameters start right after
            // "ObrotroAGBasic ".
            if (authStr.StartsWith(AUTH_HEADER)) {
                // Everything after the prefix is parsed; the password flag decides whether the
                // password parameter is read or replaced by an empty string.
                HeaderParameters headerParams = HeaderParameters.fromAGBasicChallenge(
                    authStr.Substring(AUTH_HEADER.Length), isPasswordRequiredFromAG);

                // A null token sends control to the failure response below, as does a missing
                // prefix.
                AccessToken accessToken = createAccessToken(agAuthPoint, headerParams);
                if (accessToken != null)
                {
                    saveHeaderParamsToAuthState(web, headerParams, accessToken);
                    // The session variable is set only when the reply carried a ProtocolVersion
                    // parameter and the configuration names a variable.
                    if (headerParams.getAgeProtocolVersion() != null)
                    {
                        String sessionVarName = web.getConfigurationAttribute(CONFIG_VALIDATION_SESSION_VAR);
                        if (!Strings.isEmpty(sessionVarName))
                        {
                            web.setSessionAttribute(sessionVarName, headerParams.getAgeSessionId());
                        }
                    }
                    // Returning here skips the abandon-session and 401 steps that follow.
                    Authentication.forwardToNextAuthPage(wiContext);
                    return;
                }
            }
            // Failure path: the session is abandoned before the 401 status and error text are
            // written.
            web.abandonSession();
            web.setResponseStatus(WebAbstraction.SC_UNAUTHORIZED);
            web.writeToResponse(wiContext.getString("AGEAuthenticationError"));
        }

        private static void saveHeaderParamsToAuthState(WebAbstraction web, HeaderParameters headerParams, AccessToken accessToken)
        {
            // Writes username, domain, gateway session id and the token under fixed keys into the
            // authentication state's parameter map.
            java.util.Map stateParameters = (java.util.Map) Authentication.getAuthenticationState(web).getParameters();
            stateParameters.put("username", headerParams.getUsername());
            stateParameters.put("domain", headerParams.getDomain());
            stateParameters.put("AGESessionId", headerParams.getAgeSessionId());
            stateParameters.put("access_token", accessToken);
        }

        private static bool isSmartCardAuthEnabled(AGAuthenticationMethod authMethod)
        {
            bool isSmartCardAuthEnabled = AGAuthenticationMethod.SMART_CARD.Equals(authMethod) || AGAuthenticationMethod.SMART_CARD_KERBEROS.Equals(authMethod);
            return isSmartCardAuthEnabled;
        }

        public override String getBrowserPageTitleKey()
        {
            String title = null;
            return title;
        }
    }
}
