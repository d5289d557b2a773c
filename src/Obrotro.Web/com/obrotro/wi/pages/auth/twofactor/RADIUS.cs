/*
 * Checks a RADIUS passcode for the user in the current authentication state and routes the login
 * from the result. performImp reads the access token and passcode from the shared authentication
 * parameters, derives the user name and gets an authenticator from a factory kept as an
 * application attribute. performAuthentication calls authenticate and bundles the authenticator
 * with its result string. processAuthenticatorResult then turns that string into a redirect or a
 * login-failed message. performImp returns false on every path, so this page never renders itself.
 */
using com.obrotro.authenticators;
using com.obrotro.authentication.tokens;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.ms.vjsharp.lang;
using java.util;

namespace com.obrotro.wi.pages.auth.twofactor {
    public class RADIUS : StandardPage {
        public RADIUS(WIContext wiContext) : base(wiContext) {
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool performImp() {
            Map parameters = (Map)(object)Authentication.getAuthenticationState(wiContext.getWebAbstraction()).getParameters();
            AccessToken token = (AccessToken)(object)parameters.@get((object)"AccessToken");
            string userName = TwoFactorAuth.getUserName(token, TwoFactorAuth.useTwoFactorFullyQualifiedUserNames(wiContext.getConfiguration()));
            string passcode = __n214b0f1c28eed475ce67c68b.genCastToString((object)parameters.@get((object)"Passcode"));
            RADIUSAuthenticator authenticator = null;
            RADIUSAuthenticatorFactory factory;
            try {
                // The factory must already be stored under this application attribute key; the
                // cast assumes that type.
                factory = (RADIUSAuthenticatorFactory)(object)wiContext.getWebAbstraction().getApplicationAttribute("com.obrotro.authenticators.RADIUSAuthenticatorFactory");
                authenticator = factory.createAuthenticator(userName);
                performAuthentication(passcode, authenticator);
            } catch (AuthenticatorInitializationException error) {
                UIUtils.HandleLoginFailedMessage(wiContext, MessageType.ERROR, "GeneralAuthenticationError", (string)null, error.getMessage(), (object[])null);
            }
            bool showPage = false;
            return showPage;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        private void performAuthentication(string passcode, RADIUSAuthenticator authenticator) {
            // A null authenticator from the factory is reported as a general error instead of
            // being used.
            if ((object)authenticator != null) {
                string result = authenticator.authenticate(passcode);
                Map authenticationParameters = new HashMap();
                // The authenticator and the raw result travel together in this map to whichever
                // follow-up page the result selects, such as next token code, PIN change or
                // challenge.
                authenticationParameters.put((object)"authenticator", (object)authenticator);
                authenticationParameters.put((object)"challenge", (object)result);
                processAuthenticatorResult(result, authenticationParameters);
            } else {
                UIUtils.HandleLoginFailedMessage(wiContext, MessageType.ERROR, "GeneralAuthenticationError");
            }
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        private void processAuthenticatorResult(string result, object authenticationParameters) {
            // Results are compared case-insensitively, in a fixed order. The known codes are
            // tested first, so the last branch sends any other non-null string to the challenge
            // page.
            if (StringImpl.equalsIgnoreCase(RADIUSAuthenticator.RET_SUCCESS, result)) {
                // Launch data is moved into the session only on success, before the redirect to
                // the next auth page.
                LaunchUtilities.transferLaunchDataToSession(wiContext);
                Authentication.redirectToNextAuthPage(wiContext);
            } else if (StringImpl.equalsIgnoreCase(RADIUSAuthenticator.RET_INVALID, result)) {
                UIUtils.HandleLoginFailedMessage(wiContext, AbstractTwoFactorAuthLayout.INVALID_CREDENTIALS_STATUS);
            } else if (result == null || StringImpl.equalsIgnoreCase(RADIUSAuthenticator.RET_FAILED, result)) {
                UIUtils.HandleLoginFailedMessage(wiContext, AbstractTwoFactorAuthLayout.GENERAL_RADIUS_ERROR_STATUS);
            } else if (StringImpl.equalsIgnoreCase("NEXT_TOKENCODE", result)) {
                Authentication.redirectToAuthPage(wiContext, "next_tokencode", authenticationParameters);
            } else if (StringImpl.equalsIgnoreCase("CHANGE_PIN_USER", result)) {
                Authentication.redirectToAuthPage(wiContext, "change_pin_user", authenticationParameters);
            } else if (StringImpl.equalsIgnoreCase("SYSTEM_PIN_READY", result)) {
                Authentication.redirectToAuthPage(wiContext, "change_pin_warning", authenticationParameters);
            } else if (StringImpl.equalsIgnoreCase("CHANGE_PIN_EITHER", result)) {
                Authentication.redirectToAuthPage(wiContext, "change_pin_either", authenticationParameters);
            } else if (result != null) {
                Authentication.redirectToAuthPage(wiContext, "challenge", authenticationParameters);
            }
        }
    }
}
