/*
 * Shows a confirmation before restarting a desktop and acts on the answer. A GET checks the
 * CTX_Application query value against the user's resources and fills the view control for
 * rendering; the confirmation form's POST then redirects either to the restart URL or back to the
 * direct-launch page. The view control is created in the constructor and published under the
 * "viewControl" request attribute, so it exists before performImp fills it.
 */
using System;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;
using com.obrotro.wi.controls;

namespace com.obrotro.wi.pages.site
{
    /// <summary>
    /// This class performs the functionality on the title page for the Confirm restart page
    /// </summary>
    public class ConfirmRestartDesktop : StandardLayout
    {
        public ConfirmRestartDesktopPageControl viewControl;

        public ConfirmRestartDesktop(WIContext wiContext) : base(wiContext)
        {
            viewControl = new ConfirmRestartDesktopPageControl();
            wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
        }

        public override bool performImp()
        {
            // Get a reference to the web abstraction layer to get elements from the request and to perform the redirect
            WebAbstraction webAbstraction = getWebAbstraction();
            
            if(webAbstraction.isPostRequest())
            {
                String submitMode = webAbstraction.getFormParameter("submitMode");
                // The form flag matches "True" in any letter case, while the query-string flag
                // read on GET must be exactly "true".
                bool retryInProgress = ("True".Equals(webAbstraction.getFormParameter("retryInProgress"), StringComparison.OrdinalIgnoreCase));
                String appId = webAbstraction.getFormParameter("application");
                String redirectUrl;
                // Only an "ok" submit with a non-empty application id restarts; anything else,
                // including a missing submitMode, cancels to the direct-launch page.
                if (submitMode != null && submitMode == "ok" && !Strings.isEmpty(appId))
                {
                    String sessionToken = webAbstraction.getFormParameter("SESSION_TOKEN");
                    redirectUrl = UIUtils.getRestartDesktopUrl(wiContext, appId, sessionToken);
                }
                else
                {
                    redirectUrl = Constants.PAGE_DIRECT_LAUNCH;
                    if (retryInProgress && !Strings.isEmpty(appId))
                    {
                        // On cancel during a retry, the URL-escaped application id is handed back
                        // to the direct-launch page as RetryApplication.
                        redirectUrl = redirectUrl + "?" + "RetryApplication" + "=" + WebUtilities.escapeURL(appId);
                    }
                }

                webAbstraction.clientRedirectToUrl(redirectUrl);
                return false;
            }   
            else
            {
                // The warning is set before any check, so it is in place whenever the page
                // renders.
                setFeedback(MessageType.WARNING, "RestartDesktopWarning");
                // Get the webapp
                String appId = webAbstraction.getQueryStringParameter("CTX_Application");
                if (Strings.isEmpty(appId))
                {
                    String redirectURL = UIUtils.getMessageRedirectUrl(wiContext, Include.getHomePage(wiContext), MessageType.ERROR, "AppRemoved");
                    webAbstraction.clientRedirectToUrl(redirectURL);
                    return false;
                }
                else
                {
                    viewControl.appId = appId;
                    // Get the application from the user context to display the name
                    ResourceInfo resource = null;
                    // The checked-out user context is returned in the finally block even when the
                    // resource lookup throws.
                    UserContext userContext = SessionUtils.checkOutUserContext(wiContext);
                    try
                    {
                        resource = ResourceEnumerationUtils.getResource(appId, userContext);
                    }
                    finally
                    {
                        SessionUtils.returnUserContext(userContext);
                    }
                    // An unknown or disabled application gets the same AppRemoved redirect as a
                    // missing id.
                    if (resource == null || !resource.isEnabled())
                    {
                        // Invalid request so just redirect to the homepage
                        String redirectURL = UIUtils.getMessageRedirectUrl(wiContext, Include.getHomePage(wiContext), MessageType.ERROR, "AppRemoved");
                        webAbstraction.clientRedirectToUrl(redirectURL);
                        return false;
                    }
                    viewControl.desktopDisplayName = resource.getDisplayName();

                    // Set up the layout
                    layoutControl.formAction = "postback";
                    String retryInProgress = webAbstraction.getQueryStringParameter("RetryInProgress");
                    viewControl.retryInProgress = "true".Equals(retryInProgress);

                    // True lets the page render with the filled view control; every redirect path
                    // above returns false.
                    return true;
                }
            }
        }
        
        /**
         * @return The title key
         */
        public override String getBrowserPageTitleKey()
        {
            return "BrowserTitleRestartPage";
        }
    }
}
