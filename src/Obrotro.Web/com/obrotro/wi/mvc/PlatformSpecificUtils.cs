/*
 * Declares the platform-dependent operations the web layer calls through one contract. These cover
 * checking for session fixation, adding and expiring an auth cookie by name, and getting factories
 * and authenticators for account self-service, the auth service and token logins. Federated logout
 * is also declared here, along with storing a logout ticket and abandoning the session with that
 * ticket.
 */
using System;

namespace com.obrotro.wi.mvc
{
    public interface PlatformSpecificUtils
    {
        bool checkForSessionFixation(WIContext wiContext);
        void expireAuthCookie(WIContext wiContext, String authCookieName);
        String addAuthCookie(WIContext wiContext, String authCookieName);
        
        com.obrotro.wi.accountselfservice.ContextFactory getAccountSSContextFactory();

        com.obrotro.wi.authservice.ASClientFactory getASClientFactory();

        com.obrotro.authenticators.ISafewordAuthenticator getNewSafewordAuthenticator();

        com.obrotro.authenticators.ISecurIDAuthenticator getNewSecurIDAuthenticator();

        com.obrotro.authenticators.IPasswordCachingSecurIDAuthenticator getNewPasswordCachingSecurIDAuthenticator();

        StatusMessage doFederatedLogout(WIContext wiContext);

        void storeAGLogoutTicket(WIContext wiContext, String logoutTicket);

        void abandonSession(WIContext wiContext, String logoutTicket);

    }
}
