#region Imports

using System;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.config;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.controlutils;
using com.obrotro.wing;
using com.obrotro.wing.webpn;
using com.obrotro.wing.util;

#endregion

namespace com.obrotro.wi.pages.site
{
    /// <summary>
    /// The launcher handles application launches. It always tries to enumerate first
    /// to see if the request was made through different means but it is sure to hit
    /// the ticketing service so the client will get requests it wants. This works out
    /// well if we are launching files but could cause a problem with servers that rely
    /// on flags to know whether a launch was made or not.
    /// <ul>
    /// <li>The <b><c>AppID</c></b> must be set to select which resource to launch.</li>
    /// <li>The <b><c>isPassthroughEnabled</c></b> is an internal control for page rendering. See <c>/site/pt-launcher.aspx</c> for usage.</li>
    /// <li>The <b><c>passthroughErrorUrl</c></b> is an internal control for page rendering. See <c>/site/pt-launcher.aspx</c> for usage.</li>
    /// <li>The <b><c>resourceNameEscapeVal</c></b> is an internal control for page rendering. See <c>/site/pt-launcher.aspx</c> for usage.</li>
    /// <li>The <b><c>faviconLink</c></b> is an internal control for page rendering. See <c>/site/pt-launcher.aspx</c> for usage.</li>
    /// </ul>
    /// </summary>
    public class Launcher: StandardPage
    {
        /// <summary>
        /// The control we use for this page.
        /// </summary>
        public LauncherControl viewControl;

        /// <summary>
        /// User context object
        /// </summary>
        public UserContext userContext;

        /// <summary>
        /// Create a new Launcher object.
        /// See <see cref="com.obrotro.wi.pageutils.PageUtils.getPage">PageUtils.getPage</see> which creates and initializes an 
        /// instance of this class.  Call <c>perform</c> to cause this object
        /// to execute its defined task.
        /// </summary>
        /// <param name="wiContext"> A complete and initialized context. </param>
        public Launcher(WIContext wiContext):base(wiContext)
        {
            viewControl = new LauncherControl();

            wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
        }

        /// <summary>
        /// Records the resource as the session launch app unless only a launch was requested
        /// </summary>
        private void flagDirectLaunch(String appID, String launchOnly)
        {
            // A launch-only request, given by a non-empty CTX_LaunchOnly, leaves the session
            // launch data untouched so direct launch is not triggered.
            if (launchOnly == null || launchOnly.Length < 1)
            {
                LaunchUtilities.setSessionLaunchApp(wiContext, appID);
                // The CSRF query token is stored with the launch app so that the same request
                // context goes with the later direct launch.
                LaunchUtilities.setSessionLaunchAppCsrfToken(wiContext, SessionToken.copyCsrfQueryToken(wiContext));
            }
        }

        private String getSitePath()
        {
            String sitePath = wiContext.getWebAbstraction().getApplicationPath() + "/site/";
            return sitePath;
        }

        private void setupDefaultViewControl(String appID)
        {
            // An empty tag by default means the page renders no launch markup unless the launch
            // sets one.
            viewControl.launchTag = "";
            viewControl.isPassthroughEnabled = wiContext.getConfiguration().getEnablePassthroughURLs();
            viewControl.passthroughErrorUrl = UIUtils.getMessageRedirectUrl(wiContext, Include.getHomePage(wiContext), MessageType.WARNING, "ShortcutDisabled");
            ResourceInfo resInfo = ResourceEnumerationUtils.getResource(appID, userContext);
            // For an unknown resource no title or favicon is set.
            if (resInfo != null)
            {
                viewControl.decodedTitle = resInfo.getDisplayName();
                IconCache iconCache = Include.getIconCache (wiContext.getStaticEnvironmentAdaptor());
                // The "&amp;" is already HTML-escaped because this link is written straight into
                // markup.
                viewControl.faviconLink = this.getSitePath() + Constants.PAGE_ICON + "?size=small&amp;id=" + iconCache.putIcon(resInfo.getIcon());
            }
        }

        /// <summary>
        /// Executes the given query string with the launcher. This will look for the AppId
        /// parameter and do multiple enumeration to determine what to do with a launchable
        /// object.
        /// </summary>
        /// <returns>
        ///    <c>false</c> when the launch result is a redirect, otherwise <c>true</c>.
        /// </returns>
        public override bool performImp()
        {            
            bool performMeta = true;            
            WebAbstraction web = wiContext.getWebAbstraction();
            web.setResponseContentType("text/html; charset=UTF-8");

            userContext = SessionUtils.checkOutUserContext(wiContext);

            String appID = LaunchUtilities.getCurrentLaunchApp(wiContext);
            setupDefaultViewControl(appID);
            // The view is set up and the launch flagged before launching, so the session launch
            // app is recorded even if the launch fails.
            flagDirectLaunch(appID, web.getQueryStringParameter("CTX_LaunchOnly"));

            bool directLaunchInUse = LaunchUtilities.getDirectLaunchModeInUse(wiContext);
            LaunchResource launchResource = LaunchResource.CreateLauncher(appID, wiContext, userContext);
            LaunchResult launchResult = launchResource.launch(directLaunchInUse, userContext, getSitePath(), UIUtils.getMetricFromQueryString(wiContext, "LaunchId"));

            //terminate direct launch if it fails
            if(directLaunchInUse && !launchResult.isSuccess())
            {
                // On failure the session launch data is cleared so the direct launch page does not
                // keep retrying the same resource.
                LaunchUtilities.clearSessionLaunchData(wiContext);
            }

            // A redirect result returns false, so the page does not render the launch markup.
            if (launchResult.isRedirected())
                performMeta = false;

            viewControl.redirectUrl = launchResult.redirectUrl;
            viewControl.launchTag = launchResult.launchTag;

            SessionUtils.returnUserContext(userContext);

            return performMeta;
        }
    }
}
