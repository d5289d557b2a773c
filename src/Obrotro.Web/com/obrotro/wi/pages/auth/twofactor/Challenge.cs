/*
 * RADIUS challenge step of a two-factor login. A GET shows the challenge text stored in the page
 * parameters, HTML-escaped. A POST with submitMode "ok" sends the user's response to the
 * RADIUSAuthenticator and acts on its reply. "SUCCESS" moves on to the next authentication page,
 * while "INVALID", "FAILED" or null show error statuses. Any other reply is treated as a further
 * challenge and queued as a new challenge page at the head of the authentication queue; cancelling
 * returns the general credentials failure.
 */
using System;
using System.Web;

using com.obrotro.authenticators;
using com.obrotro.wi;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.util;


namespace com.obrotro.wi.pages.auth.twofactor
{
    public class Challenge : AbstractTwoFactorAuthLayout
    {
        public ChallengePageControl viewControl;

        public Challenge(WIContext wiContext)
            : base(wiContext)
        {
            this.viewControl = new ChallengePageControl();
            this.getWebAbstraction().setRequestContextAttribute(VAL_VIEW_CONTROL, this.viewControl);
        }

        public override ActionState doPostAction(object authenticator, java.util.Map parameters, bool isOK)
        {
            RADIUSAuthenticator radiusAuthenticator = null;
            // Any other authenticator type throws IllegalArgumentException instead of returning an
            // error status.
            if (authenticator is RADIUSAuthenticator)
            {
                radiusAuthenticator = (RADIUSAuthenticator)authenticator;
            }
            else
            {
                throw new java.lang.IllegalArgumentException("Must be passed a RADIUS Authenticator");
            }

            ActionState actionState = new ActionState(true);

            if (isOK)
            {
                string response = getWebAbstraction().getFormParameter("ID_CHALLENGE_RESPONSE");

                // A missing response field re-shows the form with no message.
                if (response != null)
                {
                    string radiusResponse = radiusAuthenticator.authenticate(response);

                    // Replies are compared ignoring case, and a null reply fails both earlier
                    // comparisons before reaching the FAILED branch.
                    if ("SUCCESS".Equals(radiusResponse, StringComparison.InvariantCultureIgnoreCase))
                    {
                        Authentication.redirectToNextAuthPage(wiContext);
                        // False so that doShowFormActions is skipped after the redirect.
                        actionState = new ActionState(false);
                    }
                    else if ("INVALID".Equals(radiusResponse, StringComparison.InvariantCultureIgnoreCase))
                    {
                        actionState = new ActionState(INVALID_CREDENTIALS_STATUS);
                    }
                    else if (radiusResponse == null || "FAILED".Equals(radiusResponse, StringComparison.InvariantCultureIgnoreCase))
                    {
                        actionState = new ActionState(GENERAL_RADIUS_ERROR_STATUS);
                    }
                    else
                    {
                        // An unrecognised reply, such as a second prompt, becomes the "challenge"
                        // parameter of a new challenge page with the same authenticator, and the
                        // redirect then shows that page.
                        java.util.Map newParameters = new java.util.HashMap();
                        newParameters.put("authenticator", authenticator);
                        newParameters.put("challenge", radiusResponse);

                        Authentication.addPageToQueueHead(wiContext, "challenge", newParameters);
                        Authentication.redirectToNextAuthPage(wiContext);
                        actionState = new ActionState(false);
                    }
                }
                else
                {
                    actionState = new ActionState(true);
                }
            }
            else
            {
                actionState = new ActionState(GENERAL_CREDENTIALS_FAILURE_STATUS);
            }

            return actionState;
        }

        public override ActionState doGetAction(object authenticator, java.util.Map parameters) 
        {
            // The challenge text from the parameters is HTML-escaped before the view control gets
            // it.
            this.viewControl.setRadiusChallenge(WebUtilities.escapeHTML((string)parameters.get("challenge")));
            return new ActionState(true);
        }

        public override void doShowFormActions()
        {
            this.welcomeControl.setTitle(wiContext.getString("ScreenTitleChallengeText"));
            this.welcomeControl.setBody(this.wiContext.getString("ChallengeText2"));
            // The form posts back to this page, so the response arrives in doPostAction.
            this.layoutControl.formAction = "postback";
        }

        public override string getBrowserPageTitleKey()
        {
            return "BrowserTitleChallenge";
        }
    }
}
