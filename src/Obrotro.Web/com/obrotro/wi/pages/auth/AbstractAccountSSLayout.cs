/*
 * Shared base for the account self-service pages, adding checks and cookie handling to the
 * authentication layout. Before a page's own action runs, prePerformChecks stops the request if
 * the base checks fail, if session fixation is detected (when enabled), or if self-service is
 * switched off. The constructor flags can also make status-message handling expire the
 * self-service auth cookie first. The task stored in the authentication state's parameters decides
 * which heading and browser title keys the page uses.
 */
using System;
using java.io;
using java.util;
using com.obrotro.wi;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wi.controls;
using com.obrotro.wi.util;


namespace com.obrotro.wi.pages.auth
{
    public abstract class AbstractAccountSSLayout : AbstractAuthLayout
    {
        /// <summary>
        /// Both flags are fixed per page type by the subclass constructor. For example, the entry
        /// page passes false for both and the reset page passes true for both.
        /// </summary>
        private bool checkForSessionFixation = false;
        private bool resetCookieOnError = false;

        public AbstractAccountSSLayout(WIContext wiContext, bool checkForSessionFixation, bool resetCookieOnError)
            : base(wiContext)
        {
            this.checkForSessionFixation = checkForSessionFixation;
            this.resetCookieOnError = resetCookieOnError;
            return;
        }

        /// <summary>
        /// The checks run in order and stop at the first failure: base checks, then session
        /// fixation, then whether self-service is enabled. Only the last check reports a message
        /// here ("SelfServiceNotAllowed"). The other failures just return false.
        /// </summary>
        protected internal override bool prePerformChecks()
        {
            bool shouldContinue = true;

            if (!base.prePerformChecks())
            {
                shouldContinue = false;
            }
            else if (checkForSessionFixation && wiContext.getUtils().checkForSessionFixation(wiContext))
            {
                shouldContinue = false;
            }
            else if (!AccountSelfService.isAccountSelfServiceEnabled(wiContext))
            {
                UIUtils.HandleLoginFailedMessage(wiContext, new StatusMessage("SelfServiceNotAllowed"));
                shouldContinue = false;
            }
            return (shouldContinue);
        }

        /// <summary>
        /// The cookie is expired before delegating, so an error or cancel path with
        /// resetCookieOnError set also clears the "WIAccountSSAuthId" cookie.
        /// </summary>
        protected internal override void handleStatusMessage(StatusMessage statusMessage)
        {
            if (resetCookieOnError)
            {
                expireAuthCookie();
            }
            base.handleStatusMessage(statusMessage);
            return;
        }

        protected internal virtual void expireAuthCookie()
        {
            wiContext.getUtils().expireAuthCookie(wiContext, "WIAccountSSAuthId");
            return;
        }

        /// <summary>
        /// Returns the value produced by the platform utilities for the cookie named
        /// "WIAccountSSAuthId". It is the same name that expireAuthCookie removes.
        /// </summary>
        protected internal virtual String addAuthCookie()
        {
            String cookieValue = wiContext.getUtils().addAuthCookie(wiContext, "WIAccountSSAuthId");
            return (cookieValue);
        }

        /// <summary>
        /// Reads the "task" entry from the authentication state's parameters. Returns null when no
        /// task has been stored, and both title methods map null to their generic key.
        /// </summary>
        protected internal virtual com.obrotro.wi.accountselfservice.AccountTask getSelfServiceTask()
        {
            WebAbstraction wa = getWebAbstraction();
            HashMap context = (HashMap)Authentication.getAuthenticationState(wa).getParameters();
            com.obrotro.wi.accountselfservice.AccountTask task = (com.obrotro.wi.accountselfservice.AccountTask)context.get("task");
            return(task);
        }

        /// <summary>
        /// ACCOUNT_UNLOCK and PASSWORD_RESET each get their own heading key. Anything else,
        /// including null, gets "AccountSelfService".
        /// </summary>
        protected internal virtual String getPageTitleKey()
        {
            com.obrotro.wi.accountselfservice.AccountTask task = getSelfServiceTask();
            String titleKey;
            if (task == com.obrotro.wi.accountselfservice.AccountTask.ACCOUNT_UNLOCK)
            {
                titleKey = "ScreenTitleUnlockAccount";
            }
            else if (task == com.obrotro.wi.accountselfservice.AccountTask.PASSWORD_RESET)
            {
                titleKey = "ScreenTitleResetAccountPassword";
            }
            else
            {
                titleKey = "AccountSelfService";
            }
            return (titleKey);
        }

        /// <summary>
        /// Uses the same task mapping as getPageTitleKey but returns browser title keys. The
        /// generic fallback here is "BrowserTitleAccountSelfService".
        /// </summary>
        public override String getBrowserPageTitleKey()
        {
            com.obrotro.wi.accountselfservice.AccountTask task = getSelfServiceTask();
            String titleKey;
            if (task == com.obrotro.wi.accountselfservice.AccountTask.ACCOUNT_UNLOCK)
            {
                titleKey = "BrowserTitleUnlockAccount";
            }
            else if (task == com.obrotro.wi.accountselfservice.AccountTask.PASSWORD_RESET)
            {
                titleKey = "BrowserTitleResetAccountPassword";
            }
            else
            {
                titleKey = "BrowserTitleAccountSelfService";
            }
            return (titleKey);
        }
    }
}
