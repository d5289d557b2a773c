/*
 * Template for authentication pages. performImp runs prePerformChecks, then the subclass's
 * performInternal, passes any status message to handleStatusMessage, and returns whether the form
 * should be shown.
 */
using java.io;
using com.obrotro.wi;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wi.controls;

namespace com.obrotro.wi.pages.auth
{
    public abstract class AbstractAuthLayout : StandardLayout
    {
        public AbstractAuthLayout(WIContext wiContext)
            : base(wiContext)
        {
            return;
        }

        /// <summary>
        /// If the checks fail, performInternal never runs and false is returned, so no form is
        /// shown. A status message is handled before the show-form flag is read.
        /// </summary>
        public override bool performImp()
        {
            bool isLogonForm;
            if (!prePerformChecks())
            {
                isLogonForm = false;
            }
            else
            {
                ActionState actionState = performInternal();
                if (actionState.getStatusMessage() != null)
                {
                    handleStatusMessage(actionState.getStatusMessage());
                }
                isLogonForm = actionState.getShowForm();
            }
            return (isLogonForm);
        }
        protected internal virtual bool prePerformChecks()
        {
            bool shouldContinue = true;
            return (shouldContinue);
        }
        public abstract ActionState performInternal();

        /// <summary>
        /// By default, the message is reported through the login-failure handler. Subclasses can
        /// run extra steps before calling this.
        /// </summary>
        protected internal virtual void handleStatusMessage(StatusMessage statusMessage)
        {
            UIUtils.HandleLoginFailedMessage(wiContext, statusMessage);
            return;
        }
    }
}
