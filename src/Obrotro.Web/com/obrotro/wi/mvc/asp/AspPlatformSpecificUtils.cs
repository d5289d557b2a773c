using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using com.obrotro.authentication.web;
using com.obrotro.authenticators;
using com.obrotro.wi.authservice;
using com.obrotro.wi.authservice.aspnetproxy;
using com.obrotro.wi.config.auth;
using com.obrotro.wing;

namespace com.obrotro.wi.mvc.asp
{
    /// <summary>
    /// The ASP.NET services the shared pages reach through PlatformSpecificUtils: cookies of
    /// their own, the authenticators, the gateway's authentication service client, logging out
    /// of the gateway and of a federation service.
    /// </summary>
    public class AspPlatformSpecificUtils : PlatformSpecificUtils
    {
        /// <summary>
        /// The cookie that ties an account self-service session to the browser.
        /// </summary>
        private const String ACCOUNT_SS_AUTH_COOKIE = "WIAccountSSAuthId";

        /// <summary>
        /// The session attribute where the account self-service id sent in that cookie is kept.
        /// </summary>
        private const String ACCOUNT_SS_AUTH_ID = "CTX_AccountSSAuthId";

        /// <summary>
        /// Sessions by the logout ticket given to the gateway, so that the gateway's
        /// logout request (which comes without the user's session) can end the right one.
        /// </summary>
        private static readonly Dictionary<String, HttpSessionState> agLogoutSessions = new Dictionary<String, HttpSessionState>();

        private static HttpContext getContext(WIContext wiContext)
        {
            return ((AspWebAbstraction)wiContext.getWebAbstraction()).Context;
        }

        /// <summary>
        /// True (and the session is ended and the browser sent to AUTH:SESSION_ERROR_URL) when the
        /// browser's account self-service cookie is not the one this session issued (none once the
        /// self-service task is done and the cookie expired).
        /// </summary>
        public virtual bool checkForSessionFixation(WIContext wiContext)
        {
            HttpContext context = getContext(wiContext);
            String issued = (String)wiContext.getWebAbstraction().getSessionAttribute(ACCOUNT_SS_AUTH_ID);
            String sent = AuthUtilities.readAuthCookie(context.Request, ACCOUNT_SS_AUTH_COOKIE);
            if ((issued == null ? "" : issued) == sent)
            {
                return false;
            }
            wiContext.getWebAbstraction().abandonSession();
            String errorUrl = wiContext.getWebAbstraction().getConfigurationAttribute("AUTH:SESSION_ERROR_URL");
            wiContext.getWebAbstraction().clientRedirectToContextUrl(errorUrl != null ? errorUrl : "/");
            return true;
        }

        public virtual void expireAuthCookie(WIContext wiContext, String authCookieName)
        {
            HttpContext context = getContext(wiContext);
            AuthUtilities.expireAuthCookie(context.Request, context.Response, authCookieName);
            if (authCookieName == ACCOUNT_SS_AUTH_COOKIE)
            {
                wiContext.getWebAbstraction().setSessionAttribute(ACCOUNT_SS_AUTH_ID, null);
            }
        }

        /// <summary>
        /// Sends a new cookie of the name holding a new random id, and gives the id.
        /// </summary>
        public virtual String addAuthCookie(WIContext wiContext, String authCookieName)
        {
            HttpContext context = getContext(wiContext);
            return AuthUtilities.addAuthCookie(context.Request, context.Response, authCookieName);
        }

        public virtual com.obrotro.wi.accountselfservice.ContextFactory getAccountSSContextFactory()
        {
            return new com.obrotro.wi.accountselfservice.ContextFactoryImpl();
        }

        public virtual ASClientFactory getASClientFactory()
        {
            return new ASPNetASClientFactory();
        }

        public virtual ISafewordAuthenticator getNewSafewordAuthenticator()
        {
            return new SafewordAuthenticator();
        }

        public virtual ISecurIDAuthenticator getNewSecurIDAuthenticator()
        {
            return new SecurIDAuthenticator();
        }

        public virtual IPasswordCachingSecurIDAuthenticator getNewPasswordCachingSecurIDAuthenticator()
        {
            return new PasswordCachingSecurIDAuthenticator();
        }

        /// <summary>
        /// Users who logged on through a federation service stay logged on there, so they are
        /// told to close the browser; for others there is nothing to do (null).
        /// </summary>
        public virtual StatusMessage doFederatedLogout(WIContext wiContext)
        {
            AuthPoint authPoint = wiContext.getConfiguration().getAuthenticationConfiguration().getAuthPoint();
            if (authPoint != null && authPoint.isFederated())
            {
                return new StatusMessage(MessageType.INFORMATION, "FederatedLogoutCloseBrowser");
            }
            return null;
        }

        public virtual void storeAGLogoutTicket(WIContext wiContext, String logoutTicket)
        {
            HttpSessionState session = getContext(wiContext).Session;
            lock (agLogoutSessions)
            {
                agLogoutSessions[logoutTicket] = session;
            }
        }

        /// <summary>
        /// Ends the session the ticket was given to; without a ticket, the current session. An
        /// unknown ticket ends nothing.
        /// </summary>
        public virtual void abandonSession(WIContext wiContext, String logoutTicket)
        {
            if (logoutTicket == null)
            {
                wiContext.getWebAbstraction().abandonSession();
                return;
            }
            HttpSessionState session;
            lock (agLogoutSessions)
            {
                if (!agLogoutSessions.TryGetValue(logoutTicket, out session))
                {
                    return;
                }
                agLogoutSessions.Remove(logoutTicket);
            }
            // The session is another request's: abandoning it there does nothing once that request
            // has ended, so its contents (the logon among them) are dropped instead.
            session.Clear();
        }
    }
}
