/*
 * Runs one step of a security-question sequence, using the question context and task stored in the
 * authentication state. On an "ok" POST it checks the answer and confirmation fields, passes a
 * valid answer to the context, and redirects to the next auth page once the context reports the
 * user authenticated, or back to this page otherwise. Input errors and incorrect answers with
 * attempts left are set as feedback, and the form is shown again. Service failures, lockout,
 * denial and used-up attempts end the step with a status message instead. When the form is shown,
 * the view control is filled from the context's current question.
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
    /// <summary>
    /// Security question page; checks for session fixation and expires the self-service cookie on
    /// any error message.
    /// </summary>
    public class AccountSSQBA : AbstractAccountSSLayout
    {
        public AccountSSQuestionPageControl viewControl;

        public AccountSSQBA(WIContext wiContext)
            : base(wiContext, true, true)
        {
            this.viewControl = new com.obrotro.wi.controls.AccountSSQuestionPageControl();
            // The page control is stored as the "viewControl" request attribute so the rendered
            // view can read the values set on it below.
            wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", (PageControl)viewControl);
            return;
        }

        public override ActionState performInternal()
        {
            WebAbstraction wa = getWebAbstraction();

            // pull result of last auth attempt
            HashMap context = (HashMap)Authentication.getAuthenticationState(wa).getParameters();
            QuestionBasedContext qbaContext = (QuestionBasedContext)context.get("AccountSSContext");
            com.obrotro.wi.accountselfservice.AccountTask task = (com.obrotro.wi.accountselfservice.AccountTask)context.get("task");
            
            // Both the question context and the task must be in the authentication state,
            // otherwise the page refuses to continue.
            if (qbaContext == null || task == null)
            {
                return (new ActionState(new StatusMessage("SelfServiceNotAllowed")));
            }

            if (wa.isPostRequest())
            {
                String submitMode = wa.getFormParameter("submitMode");
                if (Strings.equalsIgnoreCase("ok", submitMode))
                {
                    // Answer form submitted
                    String submittedAnswer = "";
                    // A missing field becomes an empty string, so a missing answer is caught by
                    // the empty check below, and a missing confirmation fails to match any
                    // non-empty answer when confirmation is required.
                    if (wa.getFormParameter("answer") != null)
                    {
                        submittedAnswer = wa.getFormParameter("answer");
                    }
                    String submittedConfirm = "";
                    if (wa.getFormParameter("answerConfirm") != null)
                    {
                        submittedConfirm = wa.getFormParameter("answerConfirm");
                    }

                    // Check answer/confirm entries
                    if (qbaContext.requireAnswerConfirmation() && !String.Equals(submittedAnswer, submittedConfirm))
                    {
                        // A mismatch does not stop the next check; both only record feedback, and
                        // either one keeps the answer from being sent.
                        setFeedback(MessageType.ERROR, "DifferentAnswers");
                    }
                    // An empty answer is rejected even when confirmation matched, and answers with
                    // control characters are never sent on.
                    if (submittedAnswer == null || submittedAnswer.Length == 0 || Strings.hasControlChars(submittedAnswer))
                    {
                        setFeedback(MessageType.ERROR, "InvalidAnswer");
                        viewControl.addInvalidField("lblAnswer");
                    }

                    // no answer entry errors - go on
                    if (!isFeedbackSet())
                    {
                        // answerCurrentQuestion either accepts the answer and moves the context
                        // on, or throws one of the exceptions caught below.
                        try
                        {
                            qbaContext.answerCurrentQuestion(submittedAnswer);

                            // handle continuation
                            if (qbaContext.isUserAuthenticated())
                            {
                               Authentication.redirectToNextAuthPage(wiContext);
                            }
                            else
                            {
                               // The user is not yet authenticated, so this page is requested
                               // again and renders whatever question the context now holds as
                               // current.
                               Authentication.redirectToCurrentAuthPage(wiContext);
                            }
                        }
                        catch (com.obrotro.wi.accountselfservice.IncorrectAnswerException iae)
                        {
                            // Only while attempts remain does the user stay on the page; at zero
                            // the flow ends with a status message.
                            if (iae.getAttemptsRemaining() > 0)
                            {
                                // For example, with 2 attempts remaining the same question is
                                // shown again with this error; with 0 the step ends instead.
                                setFeedback(MessageType.ERROR, "AnswerWasIncorrect");
                                viewControl.addInvalidField("lblAnswer");
                            }
                            else
                            {
                                return (new ActionState(new StatusMessage("AllowedAttemptsReached")));
                            }
                        }
                        catch (com.obrotro.wi.util.ServiceCommunicationException lae)
                        {
                            // The exception's message key and arguments are carried into the
                            // status message so the cause of the service failure can be shown.
                            return(new ActionState(new StatusMessage(MessageType.ERROR, "SelfServiceNotAllowed2", null, lae.getMessageKey(), lae.getMessageArguments())));
                        }
                        catch (com.obrotro.wi.accountselfservice.UserLockedOutException ddce) 
                        {
                            //don't leak any info about user being locked
                            return(new ActionState(new StatusMessage("AllowedAttemptsReached")));
                        }
                        catch (com.obrotro.wi.accountselfservice.TaskDeniedException gcce)
                        {
                            // A denied task gives the same message as a missing question context
                            // or task.
                            return(new ActionState(new StatusMessage("SelfServiceNotAllowed")));
                        }
                    }
                }
                else
                {
                    // Last answer canceled,cancel was clicked
                    return (new ActionState(new StatusMessage(MessageType.INFORMATION, "SelfServiceNotComplete")));
                }
            }

            // Reached on a GET, or on a POST whose answer failed a check or was incorrect with
            // attempts left.
            welcomeControl.setTitle(wiContext.getString(getPageTitleKey()));
            // The welcome text is shown only with the first question.
            if (qbaContext.getCurrentQuestionNumber() == 1)
            {
                welcomeControl.setBody(wiContext.getString("SecurityQuestionWelcome"));
            }

            layoutControl.formAction = "postback";
            
            // The count and number let the view show progress, such as question 2 of 3.
            viewControl.setTotalQuestionCount(qbaContext.getQuestionCount());
            viewControl.setQuestionNumber(qbaContext.getCurrentQuestionNumber());
            viewControl.setQuestionText(qbaContext.getCurrentQuestionText());
            viewControl.setMaskAnswerFields(qbaContext.maskAnswerFields());
            viewControl.setShowConfirmationField(qbaContext.requireAnswerConfirmation());
            viewControl.continueButtonLabelKey = "Next";
            
            // True tells performImp to show the form.
            return (new ActionState(true));
        }
    }
}
