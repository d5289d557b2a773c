/*
 * Handles the outcomes of retrying a delayed resource launch by setting where the view control
 * redirects and which page script call to build. Failures and power-off errors drop the resource
 * from the delayed-launch control's awaiting and restarting lists and send the main window to the
 * home page with an error. A further delay queues the resource again and redirects to the delay
 * timer page without moving the main window. getRetrySuccessfulTag and getUpdateHeaderTag build
 * script call strings chosen by the page the user is on.
 */
using System;
using com.obrotro.wi.controls;
using com.obrotro.wi.controlutils;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.types;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;

namespace com.obrotro.wi.pages.site
{

    public partial class Retry : StandardPage
    {
        DelayedLaunchControl delayedLaunchControl;
        RetryPageViewControl viewControl;

        public Retry(WIContext wiContext) : base(wiContext)
        {
            viewControl = new RetryPageViewControl();
            wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
        }

        void handleFailedRetry(java.lang.Exception e, string retryApp, ResourceInfo resInfo)
        {
			// Removes the resource from both lists so it is no longer tracked as pending.
			delayedLaunchControl.removeRestartingResource(retryApp);
			delayedLaunchControl.removeAwaitingResource(retryApp);
			FeedbackMessage feedback = LaunchUtilities.getLaunchErrorMessage(wiContext, e, resInfo);
			// The error is carried to the home page through the feedback URL, and the whole main
			// window is redirected.
			viewControl.redirectUrl = FeedbackUtils.getFeedbackUrl(wiContext, feedback, Include.getHomePage(wiContext));
			viewControl.redirectMainWindow = true;
        }

        void handlePowerOffError(java.lang.Exception e, string desktopId, DelayedLaunchControl dlc)
        {
            dlc.removeAwaitingResource(desktopId);
			dlc.removeRestartingResource(desktopId);
            viewControl.redirectUrl = UIUtils.getMessageRedirectUrl(wiContext, Include.getHomePage(wiContext), MessageType.ERROR, Utils.getPowerOffErrorMessageKey(e));
			viewControl.redirectMainWindow = true;
        }

        void handleDelay(ResourceInfo resInfo, ClientType client, RetryRequiredException rre)
        {
			string appId = resInfo.getId();
			// Example: for an app id X the URL is the delay timer page with RetryApplication set
			// to the escaped X, followed by the CSRF token query copied from the current request.
			viewControl.redirectUrl = Constants.PAGE_DELAY_LAUNCH_TIMER + "?" +
                                      "RetryApplication" + "=" + 
                                      WebUtilities.escapeURL(appId) +
                                      SessionToken.copyCsrfQueryToken(wiContext);

			viewControl.redirectMainWindow = false;
			// The RetryControl carries the client type and the RetryRequiredException for the next
			// attempt.
			delayedLaunchControl.addAwaitingResource(resInfo, new RetryControl(appId, client, rre, false));
        }

        String getRetrySuccessfulTag(String appId, bool keepHistory, String lightboxMessage)
        {
            String appIdSafe = WebUtilities.encodeForId(appId);
			var message = DelayedLaunchUtilities.getLaunchLink(wiContext, appId);
            String launchLinkTag = Include.escapeDoubleQuotes(message);
            String tag = "";
            // On the app list, keepHistory picks the manual-launch update; otherwise the
            // auto-launch update also receives lightboxMessage.
            if (isCurrentPageAppList())
            {
                if (keepHistory)
                {
                    tag = "updateDelayedManualLaunchUI(\"" + appIdSafe + "\");\n";
                }
                else
                {
					tag = "updateDelayedAutoLaunchUI(\"" + appIdSafe + "\",\"" + lightboxMessage + "\");\n";
                }
            }
            else if (isCurrentPageDirectLaunch())
            {
                // On the direct launch page the link is wrapped in an escaped paragraph opening
                // tag; the closing tag is appended as is, since it holds no double quotes.
                launchLinkTag = Include.escapeDoubleQuotes("<p class=\"firstParagraph\">") + launchLinkTag;
                tag = "updateDelayedDirectLaunchUI(\"" + appIdSafe + "\",\"" + launchLinkTag + "</p>\");\n";
            }

            // Empty when the current page is neither the app list nor the direct launch page.
            return tag;
        }

		String getUpdateHeaderTag(String appId, String tabName)
		{
			// The app id is encoded for use as an element id; tabName is inserted as given.
			String tag = "hideTabHeaderConnectingIcon(\"" + WebUtilities.encodeForId(appId) + "\", \"" + tabName + "\");\n";
			return tag;
		}

        bool isCurrentPageAppList()
        {
            String currentPage = PageHistory.getCurrentPageURL(wiContext.getWebAbstraction());
            // Compares only the end of the recorded URL with the page name.
            return currentPage.EndsWith(Constants.PAGE_APPLIST);
        }

        bool isCurrentPageDirectLaunch()
        {
            String currentPage = PageHistory.getCurrentPageURL(wiContext.getWebAbstraction());
            return currentPage.EndsWith(Constants.PAGE_DIRECT_LAUNCH);
        }
    } // public class Retry
}
