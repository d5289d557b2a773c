/*
 * Static helpers for account self-service, which covers account unlock and password reset. They
 * read the authentication and self-service configuration to decide which features are on, and
 * build the login-page message that links into the flow. They record flow state in the session and
 * queue the pages the flow walks through.
 */
using System;
using com.obrotro.wi.accountselfservice;
using com.obrotro.wi.@config;
using com.obrotro.wi.@config.auth;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;
namespace com.obrotro.wi.pageutils{
    public class AccountSelfService {
        public const string COOKIE_ACCOUNT_SS_AUTH = "WIAccountSSAuthId";

        public const string ID_ANSWER = "answer";

        public const string ID_CONFIRM_ANSWER = "answerConfirm";

        public const string ID_CONFIRM_PASSWORD = "passwordConfirm";

        public const string ID_LABEL_ACCOUNT_UNLOCK = "labelAccountUnlock";

        public const string ID_LABEL_PASSWORD_RESET = "labelPasswordReset";

        public const string ID_NEW_PASSWORD = "passwordNew";

        public const string ID_RADIO_ACCOUNT_UNLOCK = "radioAccountUnlock";

        public const string ID_RADIO_PASSWORD_RESET = "radioPasswordReset";

        public const string ID_TASK = "taskselection";

        /// <summary>
        /// Session attribute keys; they are private, so these values are read and written only
        /// through the record and read methods below.
        /// </summary>
        private const string SV_PASSWORD_WAS_RESET = "PasswordWasReset";

        private const string SV_ACCOUNT_SS_AUTH_ID = "CTX_AccountSSAuthId";

        public const string KEY_ACCOUNT_LOCKED_OUT = "AccountLockedOut";

        public const string KEY_INVALID_CREDENTIALS = "InvalidCredentials";

        public const string ID_BUTTON_FINISH = "btnFinish";

        public const string VAL_TASK = "task";

        public const string VAL_ACCOUNT_SS_CONTEXT = "AccountSSContext";

        /// <summary>
        /// Builds a link to the login page with CTX_StartSelfService=On. A locked-out key with
        /// unlock enabled yields the unlock message, and an invalid-credentials key with reset
        /// enabled yields the forgotten-password message; any other combination returns null.
        /// </summary>
        public static string getAccountSelfServiceSuffix(WIContext wiContext, string messageKey) {
            string message = null;
            string link = new StringBuffer().append("<a id=\"loginAcctSSLink\" href=\"").append(Constants.PAGE_LOGIN).append("?").append("CTX_StartSelfService").append("=").append("On").append("\">").append(wiContext.getString("AccountSelfService")).append("</a>").ToString();
            if (isAccountUnlockEnabled(wiContext.getConfiguration()) && StringImpl.equals(messageKey, KEY_ACCOUNT_LOCKED_OUT)) {
                message = wiContext.getString("ToUnlockAccountMessage", link);
            }
            else if (isPasswordResetEnabled(wiContext) && StringImpl.equals(messageKey, KEY_INVALID_CREDENTIALS)) {
                message = wiContext.getString("ForgottenPasswordMessage", link);
            }
            return message;
        }

        public static bool isAccountSelfServiceEnabled(WIContext wiContext) {
            // Self-service needs both a secure client connection and at least one feature enabled
            // in the configuration.
            return (Include.isClientConnectionSecure(wiContext.getUserEnvironmentAdaptor()) && isAccountSelfServiceConfigEnabled(wiContext));
        }

        public static bool isAccountSelfServiceConfigEnabled(WIContext wiContext) {
            return (isAccountUnlockEnabled(wiContext.getConfiguration()) || isPasswordResetEnabled(wiContext));
        }

        /// <summary>
        /// The key depends on which features are on: both on gives AccountSSLink, unlock only gives
        /// AccountSSLinkUnlock, and reset only gives AccountSSLinkReset. Neither on falls back to
        /// AccountSSLink.
        /// </summary>
        public static string getAccountSelfServiceLinkKey(WIContext wiContext) {
            string result;
            if (isAccountUnlockEnabled(wiContext.getConfiguration()) && isPasswordResetEnabled(wiContext)) {
                result = "AccountSSLink";
            }
            else if (isAccountUnlockEnabled(wiContext.getConfiguration())) {
                result = "AccountSSLinkUnlock";
            }
            else if (isPasswordResetEnabled(wiContext)) {
                result = "AccountSSLinkReset";
            }
            else {
                result = "AccountSSLink";
            }
            return result;
        }

        /// <summary>
        /// Unlock needs a WIAuthPoint whose explicit method is ExplicitUDPAuth with a credential
        /// format other than UPN, plus the allow-unlock setting; any other auth point returns
        /// false.
        /// </summary>
        public static bool isAccountUnlockEnabled(WIConfiguration wiConfig) {
            AuthenticationConfiguration authConfig = ((Configuration)wiConfig).getAuthenticationConfiguration();
            bool enabled;
            if (authConfig.getAuthPoint() is WIAuthPoint) {
                WIAuthPoint wiAuthPoint = (WIAuthPoint)authConfig.getAuthPoint();
                com.obrotro.wi.config.auth.ExplicitAuth auth = (com.obrotro.wi.config.auth.ExplicitAuth)wiAuthPoint.getAuthMethod(WIAuthType.EXPLICIT);
                enabled = (auth != null && auth is com.obrotro.wi.config.auth.ExplicitUDPAuth && !CredentialFormat.UPN.Equals(((com.obrotro.wi.config.auth.ExplicitUDPAuth) auth).getCredentialFormat()) && wiConfig.getAccountSelfServiceConfiguration().getAllowAccountUnlock());
            }
            else {
                enabled = false;
            }
            return enabled;
        }

        /// <summary>
        /// Reset needs the same explicit, non-UPN setup as unlock. It also needs password change
        /// set to ALWAYS, two-factor password integration off and the allow-reset setting.
        /// </summary>
        public static bool isPasswordResetEnabled(WIContext wiContext) {
            WIConfiguration wiConfig = wiContext.getConfiguration();
            AuthenticationConfiguration authConfig = ((Configuration)wiConfig).getAuthenticationConfiguration();
            bool enabled;
            if (authConfig.getAuthPoint() is WIAuthPoint) {
                WIAuthPoint wiAuthPoint = (WIAuthPoint)authConfig.getAuthPoint();
                com.obrotro.wi.config.auth.ExplicitAuth auth = (com.obrotro.wi.config.auth.ExplicitAuth)wiAuthPoint.getAuthMethod(WIAuthType.EXPLICIT);
                enabled = (auth != null && auth is com.obrotro.wi.config.auth.ExplicitUDPAuth && !CredentialFormat.UPN.Equals(((com.obrotro.wi.config.auth.ExplicitUDPAuth) auth).getCredentialFormat()) && AllowChangePassword.ALWAYS.Equals(Authentication.allowChangePassword(wiContext)) && !TwoFactorAuth.isPasswordIntegrationEnabled(wiConfig) && wiConfig.getAccountSelfServiceConfiguration().getAllowPasswordReset());
            }
            else {
                enabled = false;
            }
            return enabled;
        }

        public static void populate(LoginPageControl viewControl) {
            viewControl.setShowLoginButton(false);
        }

        public static void recordPasswordWasReset(WIContext wiContext) {
            wiContext.getWebAbstraction().setSessionAttribute(SV_PASSWORD_WAS_RESET, java.lang.Boolean.TRUE);
        }

        public static bool wasPasswordReset(WIContext wiContext) {
            // The comparison is called on Boolean.TRUE, so a missing or non-TRUE session value
            // gives false rather than an exception.
            bool result = java.lang.Boolean.TRUE.Equals(wiContext.getWebAbstraction().getSessionAttribute(SV_PASSWORD_WAS_RESET));
            return result;
        }

        public static string getRecordedAuthId(WIContext wiContext) {
            string result = (string)wiContext.getWebAbstraction().getSessionAttribute(SV_ACCOUNT_SS_AUTH_ID);
            return result;
        }

        public static void recordAuthId(WIContext wiContext, string authId) {
            wiContext.getWebAbstraction().setSessionAttribute(SV_ACCOUNT_SS_AUTH_ID, authId);
        }

        /// <summary>
        /// Every queued page gets the same context map, which holds the task. The task-specific
        /// page is added first, then account_ss_qba, account_ss_verify and account_ss_user, each at
        /// the queue head. A task that is neither unlock nor reset gets only those three common
        /// pages.
        /// </summary>
        public static void BuildAuthenticationFilterQueue(WIContext wiContext, AccountTask task) {
            HashMap context = new HashMap();
            context.put(VAL_TASK, task);
            if (task == AccountTask.ACCOUNT_UNLOCK) {
                Authentication.addPageToQueueHead(wiContext, "account_ss_unlock", context);
            }
            else if (task == AccountTask.PASSWORD_RESET) {
                Authentication.addPageToQueueHead(wiContext, "account_ss_reset", context);
            }
            Authentication.addPageToQueueHead(wiContext, "account_ss_qba", context);
            Authentication.addPageToQueueHead(wiContext, "account_ss_verify", context);
            Authentication.addPageToQueueHead(wiContext, "account_ss_user", context);
        }
    }
}
