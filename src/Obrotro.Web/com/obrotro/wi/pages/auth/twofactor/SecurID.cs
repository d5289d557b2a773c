/*
 * Runs the SecurID passcode step of sign-in. It reads the access token and passcode from the
 * shared authentication-state parameters, resolves the user name, and passes both to a SecurID
 * authenticator chosen by the password-integration setting. The authenticator's string result
 * decides what happens next: follow-up steps are queued and redirected to, success forwards
 * onward, and any other result sets a failure message. The same parameters map carries the user
 * name and the authenticator on to the later pages.
 */
using com.obrotro.authenticators;
using com.obrotro.authentication.tokens;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.ms.vjsharp.lang;
using java.util;

namespace com.obrotro.wi.pages.auth.twofactor {
    public class SecurID : StandardPage {
        /// <summary>
        /// Used for any result that is not one of the recognised codes, while INVALID uses the
        /// shared invalid-credentials status.
        /// </summary>
        private static readonly StatusMessage SECURID_ERROR_STATUS = new StatusMessage(MessageType.ERROR, "SECURID_FAILED");
        public SecurID(WIContext wiContext) : base(wiContext) {
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool performImp() {
            Map parameters = (Map)(object)Authentication.getAuthenticationState(getWebAbstraction()).getParameters();
            AccessToken token = (AccessToken)(object)parameters.@get((object)"AccessToken");
            // The configuration flag decides whether the name passed to the authenticator is fully
            // qualified.
            string userName = TwoFactorAuth.getUserName(token, TwoFactorAuth.useTwoFactorFullyQualifiedUserNames(wiContext.getConfiguration()));
            string passcode = __n214b0f1c28eed475ce67c68b.genCastToString((object)parameters.@get((object)"Passcode"));
            // Stored before authenticating, so the name is in the map even when authentication
            // fails or throws.
            parameters.put((object)"user", (object)userName);
            ISecurIDAuthenticator authenticator;
            string result;
            try {
                authenticator = null;
                // With password integration on, a caching authenticator is used so the next
                // password step can be completed after the passcode succeeds.
                if (TwoFactorAuth.isPasswordIntegrationEnabled(wiContext.getConfiguration())) {
                    authenticator = wiContext.getUtils().getNewPasswordCachingSecurIDAuthenticator();
                } else {
                    authenticator = wiContext.getUtils().getNewSecurIDAuthenticator();
                }
                // Stored before authenticating so follow-up pages and the cancel path can reach
                // and dispose the same instance.
                parameters.put((object)"authenticator", (object)authenticator);
                result = authenticator.Authenticate(userName, passcode);
                // The four follow-up results differ only in the queued page name, and
                // CHANGE_PIN_SYSTEM maps to change_pin_warning rather than a page of its own name.
                if (StringImpl.equals(result, (object)"NEXT_TOKENCODE")) {
                    // Each follow-up step is pushed to the head of the queue so it runs before any
                    // page already queued.
                    Authentication.addPageToQueueHead(wiContext, "next_tokencode", parameters);
                    Authentication.redirectToNextAuthPage(wiContext);
                } else if (StringImpl.equals(result, (object)"CHANGE_PIN_USER")) {
                    Authentication.addPageToQueueHead(wiContext, "change_pin_user", parameters);
                    Authentication.redirectToNextAuthPage(wiContext);
                } else if (StringImpl.equals(result, (object)"CHANGE_PIN_SYSTEM")) {
                    Authentication.addPageToQueueHead(wiContext, "change_pin_warning", parameters);
                    Authentication.redirectToNextAuthPage(wiContext);
                } else if (StringImpl.equals(result, (object)"CHANGE_PIN_EITHER")) {
                    Authentication.addPageToQueueHead(wiContext, "change_pin_either", parameters);
                    Authentication.redirectToNextAuthPage(wiContext);
                } else if (StringImpl.equals(result, (object)"SUCCESS")) {
                    // With password integration, a password page is queued ahead of the remaining
                    // steps.
                    if (TwoFactorAuth.isPasswordIntegrationEnabled(wiContext.getConfiguration())) {
                        Authentication.addPageToQueueHead(wiContext, "get_password", parameters);
                    }
                    // Without password integration, control passes straight to whatever page was
                    // already queued next.
                    Authentication.forwardToNextAuthPage(wiContext);
                } else if (StringImpl.equals(result, (object)"INVALID")) {
                    UIUtils.HandleLoginFailedMessage(wiContext, AbstractTwoFactorAuthLayout.INVALID_CREDENTIALS_STATUS);
                } else {
                    UIUtils.HandleLoginFailedMessage(wiContext, SECURID_ERROR_STATUS);
                }
            } catch (AuthenticatorInitializationException error) {
                // If creating the authenticator throws, nothing is stored under "authenticator".
                // If Authenticate throws, the instance stored above stays in the map.
                UIUtils.HandleLoginFailedMessage(wiContext, MessageType.ERROR, "GeneralAuthenticationError", "", error.getMessage(), (object[])null);
            }
            // Every branch above has already forwarded, redirected or set a message, so this page
            // is not rendered.
            bool showPage = false;
            return showPage;
        }
    }
}
