/*
 * Template for two-factor authentication pages. performInternal reads the authenticator from the
 * current authentication state's parameters and returns the general authentication error if none
 * is present. Otherwise a POST goes to doPostAction, with isOK true when submitMode is "ok" in any
 * case, and a GET goes to doGetAction. doShowFormActions runs only when the resulting ActionState
 * asks for the form. The shared StatusMessage constants give subclasses ready error and success
 * states, each keyed to a localised string name.
 */
using System;
using System.Web;

using com.obrotro.authenticators;
using com.obrotro.wi;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;

namespace com.obrotro.wi.pages.auth.twofactor
{
    public abstract class AbstractTwoFactorAuthLayout : AbstractAuthLayout
    {

        /// <summary>
        /// Request attribute name under which subclasses publish their view control.
        /// </summary>
        public const string VAL_VIEW_CONTROL = "viewControl";
        public const string VAL_GENERAL_AUTHENTICATION_ERROR = "GeneralAuthenticationError";

        public static readonly StatusMessage GENERAL_CREDENTIALS_FAILURE_STATUS = new StatusMessage(MessageType.ERROR, "LoginIncorrectCredentials");
        public static readonly StatusMessage GENERAL_AUTHENTICATION_ERROR_STATUS = new StatusMessage(MessageType.ERROR, VAL_GENERAL_AUTHENTICATION_ERROR);
        public static readonly StatusMessage INVALID_CREDENTIALS_STATUS = new StatusMessage(MessageType.ERROR, "RADIUS_FAILED_INVALIDCRED");
        public static readonly StatusMessage GENERAL_RADIUS_ERROR_STATUS = new StatusMessage(MessageType.ERROR, "RADIUS_FAILED");

        public static readonly StatusMessage PIN_NOT_CHANGED_STATUS = new StatusMessage(MessageType.ERROR, "SECURID_PIN_NOT_CHANGED");
        public static readonly StatusMessage PIN_CHANGED_STATUS = new StatusMessage(MessageType.SUCCESS, "SECURID_PIN_CHANGED");
        public static readonly StatusMessage PIN_REJECTED_STATUS = new StatusMessage(MessageType.ERROR, "SECURID_PIN_FAILED");

        public AbstractTwoFactorAuthLayout(WIContext wiContext)
            : base(wiContext)
        {
        }

        public override ActionState performInternal()
        {
            java.util.Map parameters = (java.util.Map)Authentication.getAuthenticationState(wiContext.getWebAbstraction()).getParameters();
            object authenticator = parameters.get("authenticator");
            if (authenticator == null)
            {
                // Returned without calling either action method or doShowFormActions.
                return new ActionState(GENERAL_AUTHENTICATION_ERROR_STATUS);
            } else {

                // Both branches below overwrite this initial value.
                ActionState actionState = new ActionState(true);

                if (getWebAbstraction().isPostRequest())
                {
                    string submitMode = wiContext.getWebAbstraction().getFormParameter("submitMode");
                    bool isOK = "ok".Equals(submitMode, StringComparison.InvariantCultureIgnoreCase);
                    actionState = doPostAction(authenticator, parameters, isOK);
                }
                else
                {
                    actionState = doGetAction(authenticator, parameters);
                }
                // A subclass that has redirected returns an ActionState built with false, which
                // skips form setup.
                if (actionState.getShowForm())
                {
                    doShowFormActions();
                }
                return actionState;
            }
        }

        /// <summary>
        /// By default a GET just shows the form; override this to prepare view data first.
        /// </summary>
        public virtual ActionState doGetAction(object authenticator, java.util.Map parameters)
        {
            return new ActionState(true);
        }

        public abstract ActionState doPostAction(object authenticator, java.util.Map parameters, bool isOK);

        public abstract void doShowFormActions();

    }
}
