/*
 * Shows the logged-out page. It resets the untrusted logon type, clears launch data from the
 * client session and the session, and clears the initial auth URL. It then commits and destroys
 * the user environment state. Next, it either client-redirects to the configured error callback
 * URL with the current feedback message, or fills in the welcome title and body and decides
 * whether to show a close-window control. The constructor puts the view control in the request
 * context so the view can read it.
 */
using System;

using com.obrotro.wing;

using com.obrotro.wi.config;
using com.obrotro.wi.controlutils;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;

namespace com.obrotro.wi.pages.auth
{
    public class LoggedOut : StandardLayout
    {
        /*protected*/ public LoggedoutPageControl viewControl;

        public LoggedOut(WIContext wiContext)
			: base(wiContext)
		{
           viewControl = new LoggedoutPageControl();
           wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
		}

        /*protected*/ public override bool performImp()
        {
            bool done = true;
            UserEnvironmentAdaptor uea = wiContext.getUserEnvironmentAdaptor();
            Authentication.setUntrustedLogonType(null,uea);
            // Both flags are read before commitState and destroy below. The comparison ignores
            // case, and a missing value gives false because "On".Equals(null) is false.
            bool shownAsLoggedOut = "On".Equals((String)uea.getClientSessionState().get("CTXSMCLoggedOut"),StringComparison.CurrentCultureIgnoreCase);
            bool shownAsAgeLoggedOut = "On".Equals((String)uea.getClientSessionState().get("ObrotroAGELoggedOut"),StringComparison.CurrentCultureIgnoreCase);
			// The reset to "Off" happens before commitState, so it is part of the committed state.
			if (shownAsAgeLoggedOut) 
			{
				//This cannot be done in SetCleanExit in helpers.cs as it does not have context object.
				uea.getClientSessionState().put("ObrotroAGELoggedOut", "Off");
			}

            String redirect = wiContext.getConfiguration().getUIConfiguration().getErrorCallbackURL();

            LaunchUtilities.clearClientSessionLaunchData(wiContext);
            LaunchUtilities.clearSessionLaunchData(wiContext);
            com.obrotro.authentication.web.AuthenticationState authState = Authentication.getAuthenticationState(wiContext.getWebAbstraction());
            authState.setInitialURL(null);
            uea.commitState();
            uea.destroy();
            // A null, empty or whitespace-only callback URL counts as unset and falls through to
            // the local page.
            if (redirect != null && !redirect.Trim().Equals(""))
            {
                FeedbackMessage fmsg = feedbackControl.getFeedback();
                // When there is no feedback message, all three values are null and are passed to
                // getMessageQueryStr as null.
                MessageType msgtype = (fmsg != null)?fmsg.getType():null;
                String lmsg = (fmsg != null)?fmsg.getKey():null;
                String logid = (fmsg != null)?fmsg.getLogEventId():null;
                redirect = redirect + UIUtils.getMessageQueryStr((MessageType)msgtype, lmsg, logid);

                wiContext.getWebAbstraction().clientRedirectToUrl(redirect);
                // done is false only on this redirect path; the local page path returns true.
                done = false;
            }
            else
            {
                welcomeControl.setTitle(wiContext.getString("ScreenTitleLoggedout"));
                welcomeControl.setBody(wiContext.getString("YouHaveLoggedOutText"));
				if (shownAsLoggedOut || shownAsAgeLoggedOut)
				{
					// show close-window control
					viewControl.setShowCloseWindow(true);
				}
				else
				{
					viewControl.setShowCloseWindow(false);
				}
            }
            return done;
        }

        /*protected*/ public override String getBrowserPageTitleKey()
        {
            return "BrowserTitleLoggedout";
        }
    }
}
