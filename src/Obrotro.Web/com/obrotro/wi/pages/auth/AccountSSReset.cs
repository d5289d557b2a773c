/*
 * Password-reset page of account self-service, reached after the user has been authenticated
 * through the question-based context. It checks that the authentication state holds an
 * authenticated context and the PASSWORD_RESET task. On postback it validates the new password and
 * its confirmation, then asks the context to reset the password. After a successful reset it
 * records the fact and redirects to the same page, which then shows a success message and expires
 * the self-service cookie. The base constructor turns on both the session-fixation check and
 * cookie expiry on status messages.
 */
using System;
using java.io;
using java.util;
using com.obrotro.wi.accountselfservice;
using com.obrotro.wi.controls;
using com.obrotro.wi;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wi.util;

namespace com.obrotro.wi.pages.auth
{
    public class AccountSSReset : AbstractAccountSSLayout
    {
        public AccountSSPasswordResetPageControl viewControl;

        public AccountSSReset(WIContext wiContext)
            : base(wiContext, true, true)
        {
            this.viewControl = new AccountSSPasswordResetPageControl();
            wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", (PageControl)viewControl);
            return;
        }

        public override ActionState performInternal()
        {
            WebAbstraction wa = getWebAbstraction();

            // A GET carrying "CTX_EndSelfService" returns a status message with an empty key.
            // Because resetCookieOnError is set, handling that message expires the self-service
            // cookie before it is reported.
            if (wa.isGetRequest() && wa.getQueryStringParameter("CTX_EndSelfService") != null)
            {
                // end session
                return (new ActionState( new StatusMessage((MessageType)(null), "")));
            }

            HashMap context = (HashMap)Authentication.getAuthenticationState(wa).getParameters();
            QuestionBasedContext qbaContext = (QuestionBasedContext)context.get("AccountSSContext");
            com.obrotro.wi.accountselfservice.AccountTask task = (com.obrotro.wi.accountselfservice.AccountTask) context.get("task");
            // All four conditions must hold: a context exists, a task exists, the user is
            // authenticated, and the task is PASSWORD_RESET. Otherwise the page stops with
            // "SelfServiceNotAllowed".
            if (qbaContext == null || task == null || !qbaContext.isUserAuthenticated() || task != com.obrotro.wi.accountselfservice.AccountTask.PASSWORD_RESET)
            {
                return (new ActionState(new StatusMessage("SelfServiceNotAllowed")));
            }

            if (wa.isPostRequest())
            {
                String submitMode = wa.getFormParameter("submitMode");
                if (Strings.equalsIgnoreCase("ok", submitMode))
                {
                    // New password form submit
                    String newPassword = Strings.ensureNonNull(wa.getFormParameter("passwordNew"));

                    String passwordConfirm = Strings.ensureNonNull(wa.getFormParameter("passwordConfirm"));
                    
                    // Control characters in either field are checked before any mismatch. Both
                    // errors only set feedback, so execution falls through and the form is shown
                    // again.
                    if (Strings.hasControlChars(newPassword) || Strings.hasControlChars(passwordConfirm))
                    {
                        setFeedback(MessageType.ERROR, "ChangePasswordNewInvalid");
                    }
                    //verify user input consistency
                    else if (!String.Equals(newPassword, passwordConfirm))
                    {
                        setFeedback(MessageType.ERROR, "ChangePasswordConfirmDifferent");
                    }
                    else
                    {
                        try
                        {
                            // The order reset, record, redirect matters, because the recorded flag
                            // is what makes the next request show the success message. An invalid
                            // password gives feedback on the form. A service error ends with
                            // "SelfServiceNotAllowed2" carrying the service's message key and
                            // arguments. A denied task ends with "ResetPasswordFailed".
                            qbaContext.resetPassword(newPassword);
                            AccountSelfService.recordPasswordWasReset(wiContext);
                            Authentication.redirectToCurrentAuthPage(wiContext);
                            return (new ActionState(false));
                        }
                        catch (InvalidNewPasswordException uee)
                        {
                            setFeedback(MessageType.ERROR, "ChangePasswordNewInvalid");
                        }
                        catch (com.obrotro.wi.util.ServiceCommunicationException lae)
                        {
                            return(new ActionState (new StatusMessage(MessageType.ERROR, "SelfServiceNotAllowed2", null, lae.getMessageKey(), lae.getMessageArguments())));
                        }
                        catch (com.obrotro.wi.accountselfservice.TaskDeniedException tde)
                        {
                            return (new ActionState(new StatusMessage("ResetPasswordFailed")));
                        }
                    }
                }
                else
                {
                    // Last answer canceled,cancel was clicked
                    return (new ActionState(new StatusMessage(MessageType.INFORMATION, "SelfServiceNotComplete")));
                }
            }

            // The heading comes from the stored task through getPageTitleKey. After the checks
            // above it resolves to "ScreenTitleResetAccountPassword".
            welcomeControl.setTitle(wiContext.getString(getPageTitleKey()));

            layoutControl.formAction = "postback";
     
            // wasPasswordReset reads the flag set by recordPasswordWasReset. The request that
            // follows the redirect after a successful reset therefore lands in this branch instead
            // of showing the "ChangePassword3" body.
            if (AccountSelfService.wasPasswordReset(wiContext))
            {
                //show success message
                viewControl.setShowSuccessMessage(true);
                //clean up - there is still auth cookie set
                expireAuthCookie();
            }
            else
            {
                //regular message
                welcomeControl.setBody(wiContext.getString("ChangePassword3"));
            }

            return (new ActionState(true));
        }
    }
}
