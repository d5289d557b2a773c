/*
 * Handles a retry request from the delayed launch list, using the session's delayed launch state
 * held in the delayedLaunchControl field. The request is checked first, then either cancelled, or
 * the resource's RetryControl decides between a power-off restart and a new launch. The result
 * reaches the view only through viewControl fields: a redirect URL or the tags that mark the
 * resource ready. The user context is checked out only after the early exits, and is returned
 * before the method ends.
 */
using System;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.pages.site.applisttabs;
using com.obrotro.wing;
using com.obrotro.wing.types;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;

namespace com.obrotro.wi.pages.site
{
    public partial class Retry
    {
        /// <summary>
        /// Retries the delayed launch of the resource named by "RetryApplication": a restart
        /// first powers the desktop off and waits again; otherwise the resource is launched, and
        /// it becomes ready to launch, or waits again when the farm asks for another retry, or
        /// its launch error goes to the home page. With "CTX_Cancel" the waiting (or the launch
        /// history) of the resource is dropped and the home page shown. Always renders the view,
        /// which follows viewControl.redirectUrl.
        /// </summary>
        public override bool performImp()
        {
            WebAbstraction web = wiContext.getWebAbstraction();
            string retryApp = web.getQueryStringParameter("RetryApplication");
            delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
            // The CSRF token is checked first, so a request without it, without delayed launch
            // state or without a resource id never reaches the farm and shows "RetryError" on the
            // home page.
            if (!SessionToken.verifyCsrfSafe(wiContext) || delayedLaunchControl == null || Strings.isEmpty(retryApp))
            {
                viewControl.redirectUrl = UIUtils.getMessageRedirectUrl(wiContext, Include.getHomePage(wiContext), MessageType.ERROR, "RetryError");
                viewControl.redirectMainWindow = true;
                return true;
            }
            // Cancel is checked before the awaiting entry is looked up, so getRemoveLink's link,
            // which uses the same query, also works for a resource that only has history.
            if ("On".Equals(web.getQueryStringParameter("CTX_Cancel"), StringComparison.OrdinalIgnoreCase))
            {
                delayedLaunchControl.removeAwaitingResource(retryApp);
                delayedLaunchControl.removeRestartingResource(retryApp);
                delayedLaunchControl.removeResourceHistory(retryApp);
                viewControl.redirectUrl = Include.getHomePage(wiContext);
                viewControl.redirectMainWindow = true;
                return true;
            }
            // Only a resource that is still awaiting has a RetryControl, so one that is already
            // ready or was never delayed gets "RetryError".
            RetryControl retryControl = delayedLaunchControl.getAwaitingResourceRetryControl(retryApp);
            if (retryControl == null)
            {
                viewControl.redirectUrl = UIUtils.getMessageRedirectUrl(wiContext, Include.getHomePage(wiContext), MessageType.ERROR, "RetryError");
                viewControl.redirectMainWindow = true;
                return true;
            }

            // Every exception below is caught, so the context checked out here is always returned
            // at the end of the method.
            UserContext userContext = SessionUtils.checkOutUserContext(wiContext);
            ResourceInfo resInfo = ResourceEnumerationUtils.getResource(retryApp, userContext);
            // This is the client type kept when the delay began, so the retry launches for the
            // same client.
            ClientType client = retryControl.getClientType();
            if (resInfo == null || !resInfo.isEnabled())
            {
                // A resource that is gone or disabled stops waiting, but its history is kept,
                // unlike in the cancel branch.
                delayedLaunchControl.removeAwaitingResource(retryApp);
                delayedLaunchControl.removeRestartingResource(retryApp);
                viewControl.redirectUrl = UIUtils.getMessageRedirectUrl(wiContext, Include.getHomePage(wiContext), MessageType.ERROR, "AppRemoved");
                viewControl.redirectMainWindow = true;
            }
            else if (retryControl.getPowerOff())
            {
                try
                {
                    userContext.powerOffDesktop(retryApp);
                    // The desktop starts again; the next retry launches it.
                    handleDelay(resInfo, client, new RetryRequiredException(null));
                }
                catch (java.lang.Exception e)
                {
                    handlePowerOffError(e, retryApp, delayedLaunchControl);
                }
            }
            else
            {
                try
                {
                    AppLaunchInfo launchInfo = (AppLaunchInfo) userContext.launchApp(retryApp, new AppLaunchParams(client));
                    // The launch information moves into the ready entry, and any restart mark is
                    // cleared.
                    delayedLaunchControl.changeAwaitingResourceToReady(retryApp, launchInfo);
                    delayedLaunchControl.removeRestartingResource(retryApp);
                    bool canScriptLaunch = LaunchUtilities.canScriptLaunch(wiContext, resInfo);
                    // The display name is HTML-escaped inside the message, and the whole message
                    // then has its double quotes escaped.
                    string lightboxMessage = Include.escapeDoubleQuotes(wiContext.getString("ReadyToConnect", WebUtilities.escapeHTML(resInfo.getDisplayName())));
                    viewControl.canScriptLaunch = canScriptLaunch;
                    viewControl.desktopDisplayName = resInfo.getDisplayName();
                    viewControl.retrySuccessfulTag = getRetrySuccessfulTag(retryApp, !canScriptLaunch, lightboxMessage)
                        + getUpdateHeaderTag(retryApp, (resInfo is DesktopInfo) ? ResourcesTab.STR_DESKTOPS : (resInfo is DocumentInfo) ? ResourcesTab.STR_CONTENT : ResourcesTab.STR_APPS);
                }
                catch (RetryRequiredException rre)
                {
                    handleDelay(resInfo, client, rre);
                }
                catch (ResourceUseException e)
                {
                    // A retry request can arrive wrapped in ResourceUseException, so the cause is
                    // unwrapped and the resource waits again instead of failing.
                    if (e.getCause() is RetryRequiredException)
                    {
                        handleDelay(resInfo, client, (RetryRequiredException) e.getCause());
                    }
                    else
                    {
                        handleFailedRetry(e, retryApp, resInfo);
                    }
                }
                catch (java.lang.Exception e)
                {
                    handleFailedRetry(e, retryApp, resInfo);
                }
            }
            SessionUtils.returnUserContext(userContext);
            return true;
        }
    }
}
