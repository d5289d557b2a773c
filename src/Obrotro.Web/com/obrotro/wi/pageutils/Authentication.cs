/*
 * Turns login form input into credential tokens or error results, carries failed-login details
 * across a redirect, and records and reads the logon type and the authentication page flow.
 * createAccessToken picks a path by the shape of the username: an '@' sends it to the UPN builder,
 * otherwise it goes to the domain-username builder, which splits on a backslash or falls back to
 * the domain field or the first configured domain. On failure, processAccessTokenResultError
 * stores the username and domain in session and redirects with flag parameters that
 * extractInvalidFieldData later reads back into the login control. The logon type is kept as a
 * string under one key in both the session state and the client session state. The navigation
 * methods move through the AuthenticationState page queue held in the request context.
 */
using System;

using com.obrotro.authentication.web;
using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.types;
using com.obrotro.wi.util;
using com.obrotro.wing;
using com.obrotro.wing.util;

namespace com.obrotro.wi.pageutils
{
    /* Authentication
     * This class is the static utility class used by all login pages.
     * It has methods to create and persist access tokens, sanity-check the username,
     * and do conversion between string logonTypes and WIAuthTypes.
     */
    public class Authentication
    {
	
        public const string VAL_ACCESS_TOKEN = "AccessToken";
        public const string VAL_EXPLICIT_AUTH = "ExplicitAuth";
        /// <summary>
        /// Key under which saveLogonTypeToMap writes the logon type, and under which getLogonType
        /// and getUntrustedLogonType read it, in both session maps.
        /// </summary>
        public const string LOGON_TYPE_KEY   = "CTX_LogonType";

        /// <summary>
        /// Session keys shared by the failed-credential setters and getters below, so values stored
        /// before a redirect can be read back on the reloaded login page.
        /// </summary>
        private const string STORED_FAILED_USERNAME   = "StoredFailedCredentialsUsername";
        private const string STORED_FAILED_DOMAIN     = "StoredFailedCredentialsDomain";
        private const string STORED_CONTEXT_LIST      = "StoredContextLookupList";
        /* --------------------------------------------------
         * AccessToken creation/storage/processing methods
         * -------------------------------------------------- */

        public static AccessTokenResult createAccessToken(String user, String domain, String password, ExplicitUDPAuth udpAuth) {
            
            AccessTokenResult result;
            // A null or empty username fails before any format check, and only the username is
            // flagged invalid.
            if (user == null || user.Length == 0) {
                result = new AccessTokenResult(MessageType.ERROR,"BlankUsername",true /*invalidUsername*/,false /*invalidDomain*/,user,domain);
            }
            else if(user.IndexOf("@") >= 0) {
                result = createUPNAccessToken(user, password, udpAuth);
            }
            else {
                result = createNTAccessToken(user, domain, password, udpAuth);
            }

            return result;
        }
        private static AccessTokenResult createUPNAccessToken(String user, String password, ExplicitUDPAuth udpAuth) {
            AccessTokenResult result;

            // UPN input is refused unless the configured credential format is UPN or ALL; the
            // error keeps the raw input as username and no domain.
            if(udpAuth.getCredentialFormat() != CredentialFormat.UPN &&
               udpAuth.getCredentialFormat() != CredentialFormat.ALL) {
                result = new AccessTokenResult(MessageType.ERROR,"UPNcredentialFormatNotAllowed",true, /* invalidUsername */ false, /* invalidDomain*/user, null);
            }
            else {
                // The input is cut at '@' with a limit of 2, and the checks below reject an empty
                // or whitespace-only part on either side, e.g. '@SALES' gives BlankUsername and
                // 'jdoe@' gives BlankDomain.
                String[] splitInput = Strings.split(user,'@',2);
                if(splitInput[0] == null || splitInput[0].Trim().Length == 0) {
                    result = new AccessTokenResult(MessageType.ERROR,"BlankUsername",true, false,user, null);
                }
                else if(splitInput.Length < 2 || splitInput[1] == null || splitInput[1].Trim().Length == 0) {
                    result = new AccessTokenResult(MessageType.ERROR,"BlankDomain",true,false,user, null);            
                }
                else {
                    // The whole input, including the part after '@', is passed as the UPN
                    // username.
                    result = new AccessTokenResult(new com.obrotro.authentication.tokens.UPNCredentials(user,password));    
                }
            }
            return result;
        }

        private static AccessTokenResult createNTAccessToken(String user, String domain, String password, ExplicitUDPAuth udpAuth) {
            AccessTokenResult result;

            // The format check runs before the backslash test, so 'SALES\jdoe' is also refused
            // when the format allows only UPN.
            if(udpAuth.getCredentialFormat() != CredentialFormat.DOMAIN_USERNAME &&
               udpAuth.getCredentialFormat() != CredentialFormat.ALL) {
                result = new AccessTokenResult(MessageType.ERROR,"DomainUsernameCredentialFormatNotAllowed",true /*invalidUsername*/,true /*invalidDomain*/,user,domain);
            }
            else {
                // A backslash in the username takes precedence over the separate domain field.
                if(user.IndexOf("\\") >= 0) {
                    result = createNTSlashAccessToken(user, password);                   
                }
                else {
                    result = createNTStandardAccessToken(user, domain, password, udpAuth);                    
                }
            }
            return result;
        }


        private static AccessTokenResult createNTSlashAccessToken(String user, String password) {
            AccessTokenResult result;
            // The part before the backslash is the domain and the part after it the username:
            // 'SALES\jdoe' gives user 'jdoe' and domain 'SALES', passed to the constructor as user
            // first, then domain.
            String[] splitInput = Strings.split(user,'\\',2);
            if(splitInput[0] == null || splitInput[0].Trim().Length == 0) {
                result = new AccessTokenResult(MessageType.ERROR,"BlankDomain",true,false,user, null);
            }
            else if(splitInput.Length < 2 || splitInput[1] == null || splitInput[1].Trim().Length == 0) {
                result = new AccessTokenResult(MessageType.ERROR,"BlankUsername",true,false,user, null);            
            }
            else {
                result = new AccessTokenResult(new com.obrotro.authentication.tokens.UserDomainPasswordCredentials(splitInput[1],splitInput[0],password));     
            }
            return result;           
        }

        private static AccessTokenResult createNTStandardAccessToken(String user, String domain, String password, ExplicitUDPAuth udpAuth) {
            AccessTokenResult result;
            // A non-blank domain field wins; otherwise, when the domain field is hidden, the first
            // entry of the configured domain selection is used. The domain argument must not be
            // null here, since Trim is called on it.
            if(domain.Trim().Length != 0) {
                result = new AccessTokenResult(new com.obrotro.authentication.tokens.UserDomainPasswordCredentials(user,domain,password));
            }
            else if(udpAuth.getDomainFieldHidden() && !udpAuth.getDomainSelection().isEmpty()) {
                String finalDomain = (String) udpAuth.getDomainSelection().get(0);
                result = new AccessTokenResult(new com.obrotro.authentication.tokens.UserDomainPasswordCredentials(user, finalDomain, password));
            }
            else {
                // Only the domain field is flagged invalid here.
                result = new AccessTokenResult(MessageType.ERROR,"BlankDomain",false, /*invalidUsername*/ true, /*invalidDomain*/user,domain);
            }

            return result;
        }

        public static void setFailedUsername(String username, WebAbstraction web) {   
            web.setSessionAttribute(STORED_FAILED_USERNAME, username);
        }

        /// <summary>
        /// Returns an empty string rather than null when nothing was stored, so the value can go
        /// straight into the login control.
        /// </summary>
        public static String getFailedUsername(WebAbstraction web) {
            Object u = web.getSessionAttribute(STORED_FAILED_USERNAME);
            String username = (u != null) ? (String) u : "";
            return username;
        }

        public static void setFailedDomain(String domain, WebAbstraction web) {       
            web.setSessionAttribute(STORED_FAILED_DOMAIN, domain);
        }

        public static String getFailedDomain(WebAbstraction web) {       
            Object d = web.getSessionAttribute(STORED_FAILED_DOMAIN);
            String domain = (d != null) ? (String) d : "";
            return domain;
        }

        public static void setContextList(String[] contexts, WebAbstraction web) {
            web.setSessionAttribute(STORED_CONTEXT_LIST, contexts);
        }

        public static String[] getContextList(WebAbstraction web) {            
            Object c = web.getSessionAttribute(STORED_CONTEXT_LIST);

            // A missing value and a value of another type both give an empty array, never null.
            if (c == null || !(c is String[])) {
                return new String[]{};
            }

            return (String[]) c;
        }

        public static void processAccessTokenResultError(WebAbstraction web, AccessTokenResult accessTokenResult, String url) {

            // A null result is rejected with an exception instead of redirecting.
            if (accessTokenResult == null) {
                throw new java.lang.IllegalArgumentException("Can't be past a null accessTokenResult");
            }

            setFailedUsername(accessTokenResult.getUsername(), web);
            setFailedDomain(accessTokenResult.getDomain(), web);

            // The message type and key come from the result; each true flag is then appended as
            // '&Name=True', and extractInvalidFieldData looks for exactly these names and values.
            String redirectPage = url + UIUtils.getMessageQueryStr(accessTokenResult.getMessageType(), accessTokenResult.getMessageKey());

            if(accessTokenResult.isInvalidUsername()) {
                redirectPage += "&" + "InvalidUsername" + "=" + "True";
            }
            if(accessTokenResult.isInvalidDomain()) {
                redirectPage += "&" + "InvalidDomain" + "=" + "True";
            }
            if(accessTokenResult.isInvalidContext()) {
                redirectPage += "&" + "InvalidContext" + "=" + "True";
            }

            web.clientRedirectToUrl(redirectPage);
        }

        public static void processAccessTokenResultError(WebAbstraction web, AccessTokenResult accessTokenResult) {
            processAccessTokenResultError(web, accessTokenResult, Constants.PAGE_LOGIN);
        }

        public static void extractInvalidFieldData(LoginPageControl viewControl, WebAbstraction web) {
	
            // Only the exact string 'True' marks a field; any other value, or an absent parameter,
            // leaves it unmarked.
            if("True".Equals(web.getQueryStringParameter("InvalidUsername"))) {
                viewControl.addInvalidField("user");
            }
            if("True".Equals(web.getQueryStringParameter("InvalidDomain"))) {
                viewControl.addInvalidField("domain");
            }
            if("True".Equals(web.getQueryStringParameter("InvalidContext"))) {
                viewControl.addInvalidField("context");
            }
	
            // The fields are refilled from the session values saved by
            // processAccessTokenResultError, and the context list from setContextList.
            viewControl.setUserName(getFailedUsername(web));
            viewControl.setDomain(getFailedDomain(web));
            viewControl.setNDSContexts(getContextList(web));
        }


        /// <summary>
        /// Reads from the server-side session state, which storeLogonType writes; isAnonUser,
        /// isExplicitUser and isPassthroughUser all compare against this value.
        /// </summary>
        public static WIAuthType getLogonType(UserEnvironmentAdaptor envAdaptor) {
            WIAuthType logonType = WIAuthType.fromString((String)envAdaptor.getSessionState().get(LOGON_TYPE_KEY));
            return logonType;
        }


        public static com.obrotro.authentication.tokens.AccessToken getPrimaryAccessToken(WebAbstraction web) {
            com.obrotro.authentication.web.AuthenticationState authState;
            authState = getAuthenticationState(web);
            return (authState == null) ? null : authState.getAccessToken();
        }

        /// <summary>
        /// Reads the copy kept in the client session state, which setUntrustedLogonType writes on
        /// its own, so it can differ from getLogonType when only that setter was called.
        /// </summary>
        public static WIAuthType getUntrustedLogonType(UserEnvironmentAdaptor envAdaptor) {                       
            WIAuthType logonType = WIAuthType.fromString((String)envAdaptor.getClientSessionState().get(LOGON_TYPE_KEY));
            return logonType;
        }


        public static bool isAnonUser(UserEnvironmentAdaptor envAdaptor) {
            return WIAuthType.ANONYMOUS.Equals(getLogonType(envAdaptor));
        }

        public static bool isExplicitUser(UserEnvironmentAdaptor envAdaptor) {
            return WIAuthType.EXPLICIT.Equals(getLogonType(envAdaptor));
        }

        public static bool isPassthroughUser(UserEnvironmentAdaptor envAdaptor) {
            return WIAuthType.SINGLE_SIGN_ON.Equals(getLogonType(envAdaptor));
        }

        public static void setUntrustedLogonType(WIAuthType logonType, UserEnvironmentAdaptor envAdaptor) {
            saveLogonTypeToMap(logonType, envAdaptor.getClientSessionState());
        }


        /// <summary>
        /// Writes the same string to both stores, so getLogonType and getUntrustedLogonType agree
        /// after this call.
        /// </summary>
        public static void storeLogonType(WIAuthType logonType, UserEnvironmentAdaptor envAdaptor) {            
            setUntrustedLogonType(logonType, envAdaptor);
            saveLogonTypeToMap(logonType, envAdaptor.getSessionState());
        }

        // Split this bit out in order to allow us to save it to different stores.
        private static void saveLogonTypeToMap(WIAuthType logonType, java.util.Map map) {
            // A null logon type is stored as a null entry under the key rather than left
            // unwritten.
            String logonTypeStr = null;
            if(logonType != null) {
                logonTypeStr = logonType.ToString();
            }
            map.put(LOGON_TYPE_KEY, logonTypeStr);
        }

        public static AuthenticationState getAuthenticationState(WebAbstraction web) {
            // Returns null when the attribute is absent or holds another type, so callers such as
            // getPrimaryAccessToken check for null.
            Object o = web.getRequestContextAttribute("CTX_AUTHENTICATION_STATE");
            return (o is AuthenticationState) ? (AuthenticationState) o : null;
        }

        public static bool hasPasswordExpired(WebAbstraction web) {
            // The result is true only for a password-based primary token that reports an expired
            // password; no token, or another token type, gives false.
            bool hasPasswordExpired = false;
            com.obrotro.authentication.tokens.PasswordBasedToken pwToken = null;
            com.obrotro.authentication.tokens.AccessToken token = getPrimaryAccessToken(web);
            if ((token != null) && (token is com.obrotro.authentication.tokens.PasswordBasedToken)) {
                pwToken = token as com.obrotro.authentication.tokens.PasswordBasedToken;
            }

            if (pwToken != null && pwToken.hasPasswordExpired())
                hasPasswordExpired = true;
           
            return hasPasswordExpired;
        }
        /// <exception cref="SourceIOException"/>
        public static com.obrotro.wing.AccessTokenValidity validateAccessTokenWithExpiry(com.obrotro.wi.config.WIConfiguration wiConfig,
                                                                                        com.obrotro.wing.AccessTokenValidator validator,
                                                                                        com.obrotro.authentication.tokens.AccessToken token)
        {
            // Each call wraps the site's authentication configuration and the given validator in a
            // new WIAccessTokenValidator; the two validate methods differ only in which check they
            // call.
            WIAccessTokenValidator tokenValidator = new WIAccessTokenValidator(wiConfig.getAuthenticationConfiguration(), validator);
            return tokenValidator.checkAccessTokenWithExpiry(token);
        }

        /// <exception cref="SourceIOException"/>
        public static com.obrotro.wing.AccessTokenValidity validateAccessTokenWithAccountInfo(com.obrotro.wi.config.WIConfiguration wiConfig, com.obrotro.wing.AccessTokenValidator validator, com.obrotro.authentication.tokens.SIDBasedToken token) {
            WIAccessTokenValidator tokenValidator = new WIAccessTokenValidator(wiConfig.getAuthenticationConfiguration(), validator);
            return tokenValidator.checkAccessTokenWithAccountInfo(token);
        }

        /// <summary>
        /// The current page is marked done before the path is built, so the server-side forward
        /// goes to the page that follows, under '/auth/'. This requires an AuthenticationState in
        /// the request context, since authState is used without a null check.
        /// </summary>
        public static void forwardToNextAuthPage(WIContext wiContext) {
            WebAbstraction web = wiContext.getWebAbstraction();
            AuthenticationState authState = getAuthenticationState(web);
            authState.pageCompleted();
            String authPageURL = getAuthenticationPageContextPath(wiContext, authState);
            web.serverForwardToContextUrl(authPageURL);
        }

        public static void forwardToCurrentAuthPage(WIContext wiContext) {
            WebAbstraction web = wiContext.getWebAbstraction();
            AuthenticationState authState = getAuthenticationState(web);
            String authPageURL = getAuthenticationPageContextPath(wiContext, authState);
            web.serverForwardToContextUrl(authPageURL);
        }

        /// <summary>
        /// Unlike the forward methods, this commits the user environment state and destroys the
        /// adaptor before a client redirect, and it redirects to the stored page value without the
        /// '/auth/' prefix.
        /// </summary>
        public static void redirectToCurrentAuthPage(WIContext wiContext) {
            WebAbstraction web = wiContext.getWebAbstraction();
            AuthenticationState authState = getAuthenticationState(web);
            wiContext.getUserEnvironmentAdaptor().commitState();
            wiContext.getUserEnvironmentAdaptor().destroy();
            web.clientRedirectToUrl(authState.getCurrentPage());
        }

        public static void redirectToNextAuthPage(WIContext wiContext) {
            WebAbstraction web = wiContext.getWebAbstraction();
            AuthenticationState authState = getAuthenticationState(web);
            authState.pageCompleted();
            wiContext.getUserEnvironmentAdaptor().commitState();
            wiContext.getUserEnvironmentAdaptor().destroy();
            web.clientRedirectToUrl(authState.getCurrentPage());
        }

        /// <summary>
        /// The page is put at the head of the queue, and then the same commit-and-redirect path as
        /// redirectToNextAuthPage runs, including its pageCompleted call.
        /// </summary>
        public static void redirectToAuthPage(WIContext wiContext, String page, Object parameters) {
            addPageToQueueHead(wiContext, page, parameters);
            redirectToNextAuthPage(wiContext);
        }

        public static String getAuthenticationPageContextPath(WIContext wiContext, String authenticationPage) {
            // The context argument is not used; e.g. page 'ChangePassword' gives
            // '/auth/ChangePassword'.
            String authPageURL = "/auth/" + authenticationPage;
            return authPageURL;
        }

        public static String getAuthenticationPageContextPath(WIContext wiContext, AuthenticationState authState) {
            return getAuthenticationPageContextPath(wiContext, authState.getCurrentPage());
        }

        public static void addPageToQueueHead(WIContext wiContext, String page, Object properties) {
            getAuthenticationState(wiContext.getWebAbstraction()).addPageToQueueHead(page, properties);
        }

        /// <summary>
        /// Return the AllowChangePassword value for this site.  If AGE integration is enabled or
        /// the site doesn't use a WIAuthPoint, return NEVER.
        /// </summary>
        public static AllowChangePassword allowChangePassword(WIContext wiContext) {
            AllowChangePassword canChange = AllowChangePassword.NEVER;
            AuthenticationConfiguration authConfig = wiContext.getConfiguration().getAuthenticationConfiguration();
      
#pragma warning disable 665
            if(!AGEUtilities.isAGEIntegrationEnabled(wiContext.getConfiguration()) && authConfig.getAuthPoint() is WIAuthPoint) {
                WIAuthPoint wiAuthPoint = (WIAuthPoint) authConfig.getAuthPoint();
                // The EXPLICIT method is cast to ExplicitAuth, and a null result leaves NEVER in
                // place.
                ExplicitAuth explicitAuth = (ExplicitAuth) wiAuthPoint.getAuthMethod(WIAuthType.EXPLICIT);
                if(explicitAuth != null) {
#pragma warning restore 665
                    canChange = explicitAuth.getPasswordChangePolicy();
                }
            }
            return canChange;
        }

        /// <summary>
        /// Return the AllowChangePassword value for this user.  If we are not an explicit user, return NEVER.
        /// Otherwise, return the value of allowChangePassword.
        /// </summary>
        public static AllowChangePassword canChangePassword(WIContext wiContext) {
            return (!isExplicitUser(wiContext.getUserEnvironmentAdaptor())) ? AllowChangePassword.NEVER : allowChangePassword(wiContext);
        }
    }
}
