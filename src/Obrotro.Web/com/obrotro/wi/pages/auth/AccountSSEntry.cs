/*
 * Entry page of account self-service, where the user picks which task to carry out. A postback
 * with submitMode "ok" picks the task, builds the authentication filter queue for it and redirects
 * to the next authentication page. Any other postback ends with an informational
 * "SelfServiceNotComplete" message. In all other cases the welcome text and the allowed task
 * options are set up and the form is shown.
 */
using System;
using java.io;
using java.util;
using com.obrotro.wi.accountselfservice;
using com.obrotro.wi;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wi.controls;
using com.obrotro.wi.util;

namespace com.obrotro.wi.pages.auth
{
    public class AccountSSEntry : AbstractAccountSSLayout
    {
        public AccountSSEntryPageControl viewControl;

        /// <summary>
        /// The page control is published as the request attribute "viewControl" at construction,
        /// before performInternal marks which tasks are allowed on it.
        /// </summary>
        public AccountSSEntry(WIContext wiContext)
            : base(wiContext, false, false)
        {
            this.viewControl = new com.obrotro.wi.controls.AccountSSEntryPageControl();
            getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
            return;
        }

        public override ActionState performInternal()
        {
            WebAbstraction wa = getWebAbstraction();
            bool unlockEnabled = AccountSelfService.isAccountUnlockEnabled(wiContext.getConfiguration());
            bool resetEnabled = AccountSelfService.isPasswordResetEnabled(wiContext);

            if (wa.isPostRequest())
            {
                String submitMode = wa.getFormParameter("submitMode");
                if (Strings.equalsIgnoreCase("ok", submitMode))
                {
                    // Work out which task the user wants to carry out
                    com.obrotro.wi.accountselfservice.AccountTask task = null;
                    // With both tasks enabled, the "taskselection" form value decides. With only
                    // one enabled, that task is used without asking. With neither enabled, the
                    // task stays null and no redirect happens.
                    if (unlockEnabled && resetEnabled)
                    {
                        task = com.obrotro.wi.accountselfservice.AccountTask.fromString(wa.getFormParameter("taskselection"));
                    }
                    else if (unlockEnabled)
                    {
                        task = com.obrotro.wi.accountselfservice.AccountTask.ACCOUNT_UNLOCK;
                    }
                    else if (resetEnabled)
                    {
                        task = com.obrotro.wi.accountselfservice.AccountTask.PASSWORD_RESET;
                    }

                    // The filter queue is built for the chosen task before the redirect, so the
                    // following authentication pages follow that task. Execution then continues to
                    // the form setup below, which still returns a show-form state.
                    if (task != null)
                    {
                        AccountSelfService.BuildAuthenticationFilterQueue(wiContext, task);
                        Authentication.redirectToNextAuthPage(wiContext);
                    }
                }
                else
                {
                    return (new ActionState(new StatusMessage(MessageType.INFORMATION, "SelfServiceNotComplete")));
                }
            }

            welcomeControl.setTitle(wiContext.getString("AccountSelfService"));
            welcomeControl.setBody(wiContext.getString("SelfServiceEntryWelcome"));

            layoutControl.formAction = "postback";

            // Each enabled task is marked allowed on the view control independently. If neither is
            // enabled, no task is marked.
            if (unlockEnabled)
            {
                viewControl.setTaskAllowed(com.obrotro.wi.accountselfservice.AccountTask.ACCOUNT_UNLOCK);
            }
            if (resetEnabled)
            {
                viewControl.setTaskAllowed(com.obrotro.wi.accountselfservice.AccountTask.PASSWORD_RESET);
            }
            return (new ActionState(true));
        }

        /// <summary>
        /// The entry page always uses the generic browser title, whatever task may already be
        /// stored in the authentication state.
        /// </summary>
        public override String getBrowserPageTitleKey()
        {
            return ("BrowserTitleAccountSelfService");
        }
    }
}
