using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;

namespace com.obrotro.wi.pages.site
{
    public class RestartDesktop : StandardPage
    {
        public RestartDesktop(WIContext wiContext) : base(wiContext)
        {
        }
    
        /// <summary>
        /// Always returns false because every path ends with a client redirect.
        /// </summary>
        public override bool performImp()
        {   
            // Verify the system-generated CSRF token attached to request come from original and trusted user
            if (!SessionToken.verifyCsrfSafe(wiContext))
            {
                // The CSRF check comes first so that no delayed launch state is changed for an
                // unverified request.
                getWebAbstraction().clientRedirectToUrl(UIUtils.getMessageRedirectUrl(wiContext, 
                    Include.getHomePage(wiContext), MessageType.ERROR, "SessionTokenError"));
                return false;
            }
            
            string appName = getWebAbstraction().getQueryStringParameter("CTX_Application");

            if (Strings.isEmpty(appName))
            {
                getWebAbstraction().clientRedirectToUrl(UIUtils.getMessageRedirectUrl(wiContext, 
                    Include.getHomePage(wiContext), MessageType.ERROR, "GeneralAppLaunchError"));
                return false;
            }

            // A user context is required for the actions that follow.
            UserContext userContext = SessionUtils.checkOutUserContext(wiContext);

            DelayedLaunchControl delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
            // The control is created on demand, so a restart works even when no delayed launch has
            // happened in this session.
            if (delayedLaunchControl == null)
                delayedLaunchControl = DelayedLaunchUtilities.setupDelayedLaunchControl(wiContext);
            // Mark this app as power off AND restarting for AppListControl.
            delayedLaunchControl.addPowerOffResource(appName);
            // Both marks are needed: power off plus restarting is what tells the app list this is
            // a restart.
            delayedLaunchControl.addRestartingResource(appName);
            
            // Redirect back to Applist to retry the launch.
            string url = Include.getHomePage(wiContext);
            url += "?" + "RetryApplication" + "=" + WebUtilities.escapeURL(appName);
            url += SessionToken.copyCsrfQueryToken(wiContext);
            getWebAbstraction().clientRedirectToUrl(url);	          
            // The user context is not returned if anything between checkout and here throws.
            SessionUtils.returnUserContext(userContext);
            
            return false;
        }
    }
}
