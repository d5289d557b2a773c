/*
 * Checks a SafeWord passcode for the user in the shared authentication state, then forwards or
 * fails the login. performImp reads the access token and accepts either UPN credentials or
 * user/domain credentials. Any other token, including a missing one, makes it throw. It records
 * the user under "user" in the same parameters map and passes user, domain, passcode and client
 * address to a newly obtained authenticator. The returned string selects forwarding, an
 * invalid-credentials message or a SafeWord failure message. The page itself never renders.
 */
using com.obrotro.authenticators;
using com.obrotro.authentication.tokens;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.ms.vjsharp.lang;
using java.util;

namespace com.obrotro.wi.pages.auth.twofactor {
    public class Safeword : StandardPage {
        /// <summary>
        /// Shared message for every result other than SUCCESS or INVALID, including null.
        /// </summary>
        private static readonly StatusMessage SAFEWORD_ERROR_STATUS = new StatusMessage(MessageType.ERROR, "SAFEWORD_FAILED");
        public Safeword(WIContext wiContext) : base(wiContext) {
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool performImp() {
            Map parameters = (Map)(object)Authentication.getAuthenticationState(wiContext.getWebAbstraction()).getParameters();
            AccessToken token = (AccessToken)(object)parameters.@get((object)"AccessToken");
            string user = null;
            string domain = null;
            UPNCredentials upnCredentials;
            UserDomainPasswordCredentials domainCredentials;
            if ((object)token != null && (object)token is UPNCredentials) {
                upnCredentials = (UPNCredentials)(object)token;
                user = upnCredentials.getUPN();
                // UPN credentials supply no separate domain, so an empty string is passed as the
                // domain.
                domain = "";
            } else if ((object)token != null && (object)token is UserDomainPasswordCredentials) {
                domainCredentials = (UserDomainPasswordCredentials)(object)token;
                user = domainCredentials.getUser();
                domain = domainCredentials.getDomain();
            } else {
                throw new java.lang.IllegalArgumentException("safeword.aspx can only be passed a UPNCredentials or UserDomainPasswordCredentials object.");
            }
            // The user is stored before authentication is tried, so it is in the parameters
            // whatever the result.
            parameters.put((object)"user", (object)user);
            string passcode = __n214b0f1c28eed475ce67c68b.genCastToString((object)parameters.@get((object)"Passcode"));
            string clientAddress = Include.getClientAddress(wiContext);
            ISafewordAuthenticator authenticator;
            string result;
            try {
                authenticator = wiContext.getUtils().getNewSafewordAuthenticator();
                result = authenticator.Authenticate(user, domain, passcode, clientAddress);
                // Matching here is exact and case-sensitive. For example, "success" in lower case
                // falls through to the SafeWord error message.
                if (StringImpl.equals("SUCCESS", (object)result)) {
                    Authentication.forwardToNextAuthPage(wiContext);
                } else if (StringImpl.equals("INVALID", (object)result)) {
                    UIUtils.HandleLoginFailedMessage(wiContext, AbstractTwoFactorAuthLayout.INVALID_CREDENTIALS_STATUS);
                } else {
                    UIUtils.HandleLoginFailedMessage(wiContext, SAFEWORD_ERROR_STATUS);
                }
            } catch (AuthenticatorInitializationException error) {
                UIUtils.HandleLoginFailedMessage(wiContext, MessageType.ERROR, "GeneralAuthenticationError", "", error.getMessage(), (object[])null);
            }
            bool showPage = false;
            return showPage;
        }
    }
}
