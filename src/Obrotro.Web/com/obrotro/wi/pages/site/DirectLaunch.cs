/*
 * Renders the direct launch page, which launches one resource chosen earlier in the session and,
 * on later requests, shows its connection state. performImp runs only while direct launch mode is
 * in use and checks out the user context for the request. It then picks one action in priority
 * order (power off, delayed-launch retry, first launch, plain refresh) and hands the context back.
 * Each action looks up the resource and stops with error feedback when getLaunchErrorReason finds
 * a problem. Otherwise it fills the shared viewControl through setupCommonLaunchUI plus a
 * connecting, auto, manual or desktop-ready variant. Session launch data and the
 * DelayedLaunchControl markers carry state between requests, so a first launch clears its trigger
 * and records the app that later refreshes act on.
 */
#region Imports

using System;
using System.Text;
using com.obrotro.wi.config;
using com.obrotro.wi.controlutils;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.pageutils.clientdetection;
using com.obrotro.wi.types;
using com.obrotro.wing;
using com.obrotro.wing.types;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;

#endregion

namespace com.obrotro.wi.pages.site
{
    /// <summary>
    /// Implements the main direct launch page.
    /// 
    /// 
    /// The Main direct launch page performs the basic launcher task and also
    /// implements the user interface for direct launch.
    /// 
    /// </summary>
    public partial class DirectLaunch:StandardLayout
    {

        /// <summary>
        /// The control we use for this page.
        /// </summary>
	public com.obrotro.wi.controls.DirectLaunchPageControl viewControl;

        /// <summary>
        /// Cached user context
        /// </summary>
        private UserContext userContext;

        /// <summary>
        /// Key to cache
        /// </summary>
        private String cachedResourceNeedsBootingKey;

        /// <summary>
        /// Cached result
        /// </summary>
        private bool cachedResourceNeedsBootingResult;

        /// <summary>
        /// Create a new DirectLaunch object.
        /// See <see cref="com.obrotro.wi.pageutils.PageUtils.getPage">com.obrotro.wi.pageutils.PageUtils.getPage</see>
        /// which creates and initializes an instance of this class.  Call
        /// <c>perform</c> to cause this object to execute its defined task.
        /// </summary>
        /// <param name="wiContext"> A complete and initialized context. </param>
        /// 
        public DirectLaunch(WIContext wiContext):base(wiContext)
        {
            viewControl = new DirectLaunchPageControl();
            userContext = null;
            // The cache starts with a null key, which resourceNeedsBooting treats as "nothing
            // computed yet" for this page instance.
            cachedResourceNeedsBootingKey = null;
            cachedResourceNeedsBootingResult = false;

            // The view control is published under the request attribute name "viewControl", so the
            // page markup can read whatever the perform methods set on it.
            wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
        }
        /// <summary>
        /// Get the browser page title resource key
        /// </summary>
        /// <returns> title </returns>
      	public override String getBrowserPageTitleKey()
        {
            return null;
        }

        /// <summary>
        /// Evaluates the state of the page and performs an appropriate launch attempt.
        /// </summary>
        /// <returns>
        ///    <c>false</c> when direct launch mode is not in use and the client is
        ///    redirected to the application list, otherwise <c>true</c>.
        /// </returns>
        public override bool performImp()
        {
            // Outside direct launch mode the page only redirects to the application list, and
            // returning false marks the response as a redirect.
            if (!LaunchUtilities.getDirectLaunchModeInUse(wiContext))
            {
                wiContext.getWebAbstraction().clientRedirectToUrl(Constants.PAGE_APPLIST);
                return false;
            }

            // The context is held for the whole dispatch and returned near the end; every perform
            // method below reads it through the userContext field.
            userContext = SessionUtils.checkOutUserContext(wiContext);

            // Order matters: a power-off request is only detected for an app that
            // getRefreshDelayedApp also returns, so it must be tested before the delayed refresh.
            // A pending session launch app beats a plain refresh, which is the fallback.
            if (isPowerOffRequest())
                performPowerOffDesktop(getPowerOffDesktop());
            else if (isRefreshDelayedRequest())
                performRefreshDelayedLaunch(getRefreshDelayedApp());
            else if (isLaunchRequest())
            {
                // Any restarting marker for this app is dropped first, so the connecting text for
                // a fresh launch is not the restart wording. Both calls read the session launch
                // app before performLaunch clears it.
                clearRestartingDesktop(getLaunchApp());
                performLaunch(getLaunchApp());
            }
            else
                performRefreshImmediateLaunch(getRefreshApp());

            recordCurrentPageURL();

            SessionUtils.returnUserContext(userContext);

            return true;
        }

        private bool isPowerOffRequest()
        {
            return getPowerOffDesktop() != null;
        }

        /// <summary>
        /// Yields the app from getRefreshDelayedApp only when the delayed launch control has marked
        /// it for power-off; with no control, no app or no marker it returns null, so
        /// isPowerOffRequest is false.
        /// </summary>
        private String getPowerOffDesktop()
        {
            DelayedLaunchControl delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
            String appId = getRefreshDelayedApp();
            if (delayedLaunchControl != null && appId != null && (delayedLaunchControl.hasPowerOffResource(appId)))
                return appId;
            return null;
        }

        /// <summary>
        /// Does nothing when there is no delayed launch control or no app id.
        /// </summary>
        private void clearRestartingDesktop(String appId)
        {
            DelayedLaunchControl delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
            if (delayedLaunchControl != null && appId != null)
                delayedLaunchControl.removeRestartingResource(appId);
        }

        /// <summary>
        /// An explicit RetryApplication query parameter always wins, whether or not anything is
        /// awaiting for it. Without one, the app recorded by the last direct launch is used only
        /// while the delayed launch control lists it as awaiting; otherwise the result is null. For
        /// example, with no query parameter and direct-launched app "A" awaiting, this returns "A";
        /// once "A" stops awaiting it returns null.
        /// </summary>
        public static String getRefreshDelayedApp(WIContext wiContext)
        {
            String appId = wiContext.getWebAbstraction().getQueryStringParameter("RetryApplication");
            if (appId == null)
            {
                DelayedLaunchControl delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
                String refreshApp = DirectLaunch.getRefreshApp(wiContext);
                if (delayedLaunchControl != null && refreshApp != null && delayedLaunchControl.hasAwaitingResource(refreshApp))
                    appId = refreshApp;
            }
            return appId;
        }

        private String getRefreshDelayedApp()
        {
            return getRefreshDelayedApp(wiContext);
        }

        private bool isRefreshDelayedRequest()
        {
            return getRefreshDelayedApp() != null;
        }

        /// <summary>
        /// performLaunch clears the session launch data after a successful validation, so this
        /// stays non-null only until then and a later refresh falls through to the other branches
        /// unless a new launch app is stored.
        /// </summary>
        private String getLaunchApp()
        {
            return LaunchUtilities.getSessionLaunchApp(wiContext);
        }

        private bool isLaunchRequest()
        {
            return getLaunchApp() != null;
        }

        /// <summary>
        /// Reads the app stored by recordLaunchedApp. It is passed to performRefreshImmediateLaunch
        /// and is also the fallback candidate in getRefreshDelayedApp.
        /// </summary>
        private static String getRefreshApp(WIContext wiContext)
        {
            return LaunchUtilities.getSessionDirectLaunchedApp(wiContext);
        }

        private String getRefreshApp()
        {
            return getRefreshApp(wiContext);
        }

        private bool isDesktopRestarting(String appId)
        {
            DelayedLaunchControl delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
            bool isRestarting = (delayedLaunchControl != null && delayedLaunchControl.hasRestartingResource(appId));

            return isRestarting;
        }

        /// <summary>
        /// Applies the auto launch JavaScript
        /// </summary>
        public virtual void setupLaunchScript(ResourceInfo resInfo)
        {
            // don't HTML-escape the returned link.
            // otherwise the script will attempt to launch a URL with escaped HTML entities,
            // which will not work (CC9902)
            // it will be displayed on screen later on here, which will be safely escaped (display too)
            String launchLinkWithQuery = Include.getAppLinkRaw(wiContext, resInfo.getId(), null, true);
            autoLaunchJavaScriptControl.autoLaunchJavaScript = LaunchUtilities.getAutoLaunchJavaScript(wiContext, launchLinkWithQuery);
        }        

        /// <summary>
        /// NoEnabledClient is checked first, so it is reported even when the resource is also
        /// missing. AppRemoved covers both a null lookup result and a disabled resource. Null means
        /// the launch can go ahead; the returned strings are the feedback keys passed to
        /// setFeedback.
        /// </summary>
        private String getLaunchErrorReason(ResourceInfo resInfo)
        {
            String launchErrorReason = null;

            if (!DetectionUtils.clientsAvailableForDetection(wiContext, null))
                launchErrorReason = "NoEnabledClient";
            else if (resInfo == null || !resInfo.isEnabled())
                launchErrorReason = "AppRemoved";

            return launchErrorReason;
        }

        /// <summary>
        /// Both delayed-launch markers are removed before the resource is validated, so even when
        /// an error is returned the next refresh is no longer treated as a power-off.
        /// </summary>
        private bool performPowerOffDesktop(String appId)
        {
            DelayedLaunchControl delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
            if (delayedLaunchControl != null)
            {
                delayedLaunchControl.removeAwaitingResource(appId);
                delayedLaunchControl.removePowerOffResource(appId);
            }
            ResourceInfo resInfo = ResourceEnumerationUtils.getResource(appId, userContext);

            String launchErrorReason = getLaunchErrorReason(resInfo);
            if (launchErrorReason != null)
            {
                setFeedback(MessageType.ERROR, launchErrorReason);
                return false;
            }

            // On success a new delayed launch is queued for the scripted launch client type, and
            // the page shows the connecting state.
            DelayedLaunchUtilities.addPowerOffDelayedLaunch(wiContext, getClientType(), resInfo);
            setupConnectingUI(appId, resInfo);
            return true;
        }

        private void performLaunch(String appId)
        {
            ResourceInfo resourceInfo = ResourceEnumerationUtils.getResource(appId, userContext);
            String launchErrorReason = getLaunchErrorReason(resourceInfo);
            if (launchErrorReason != null)
            {
                setFeedback(MessageType.ERROR, launchErrorReason);
                return;
            }

            // Clearing the trigger and recording the app happen only after validation, so an error
            // return leaves the session launch app in place.
            clearLaunchTrigger();
            recordLaunchedApp(appId);

            // There are three outcomes. A resource that needs booting gets the launch script plus
            // the connecting UI. One that can be launched by script gets the script and the
            // auto-launch text. Anything else gets only the manual launch UI, with no auto-launch
            // script set.
            if (resourceNeedsBooting(appId, resourceInfo))
            {
                setupLaunchScript(resourceInfo);
                setupConnectingUI(appId, resourceInfo);
            }
            else if (LaunchUtilities.canScriptLaunch(wiContext, resourceInfo))
            {
                setupLaunchScript(resourceInfo);
                setupAutoLaunchUI(resourceInfo);
            }
            else
            {
                setupManualLaunchUI(resourceInfo);
            }
        }

        private void clearLaunchTrigger()
        {
            LaunchUtilities.clearSessionLaunchData(wiContext);
        }

        private void recordLaunchedApp(String appId)
        {
            LaunchUtilities.setSessionDirectLaunchedApp(wiContext, appId);
        }

        /// <summary>
        /// Used on a plain refresh after a launch. Unlike performLaunch, it never calls
        /// setupLaunchScript, so no auto-launch script is set up on reload.
        /// </summary>
        public virtual void performRefreshImmediateLaunch(String appId)
        {
            ResourceInfo resourceInfo = ResourceEnumerationUtils.getResource(appId, userContext);

            String launchErrorReason = getLaunchErrorReason(resourceInfo);
            if (launchErrorReason != null)
            {
                setFeedback(MessageType.ERROR, launchErrorReason);
                return;
            }

            if (LaunchUtilities.canScriptLaunch(wiContext, resourceInfo))
                setupAutoLaunchUI(resourceInfo);
            else
                setupManualLaunchUI(resourceInfo);
        }

        public virtual void performRefreshDelayedLaunch(String appId)
        {
            ResourceInfo resourceInfo = ResourceEnumerationUtils.getResource(appId, userContext);

            String launchErrorReason = getLaunchErrorReason(resourceInfo);

            // The retry query is added to the nav links before the error check, so the links keep
            // carrying the app even when only an error is shown.
            setRetryQueryOnNavLinks();

            if (launchErrorReason != null)
            {
                setFeedback(MessageType.ERROR, launchErrorReason);
                return;
            }

            // A desktop still awaiting shows the connecting state with a progress image. Otherwise
            // it is treated as ready, and the page shows a launch link without progress, in auto
            // or manual wording.
            if (hasAwaitingDesktop(appId))
            {
                setupConnectingUI(appId, resourceInfo);
            }
            else if (LaunchUtilities.canScriptLaunch(wiContext, resourceInfo))
            {
                setupDelayedAutoUI(appId, resourceInfo);
            }
            else
            {
                setupDelayedManualUI(appId, resourceInfo);
            }
        }

        /// <summary>
        /// Make the retry link on the nav add a retry query parameter
        /// </summary>
        private void setRetryQueryOnNavLinks()
        {
            // The app id is URL-escaped and joined as RetryApplication=<id>. On this path
            // getRefreshDelayedApp has already returned a non-null id.
            navControl.setExtraQuery("RetryApplication" + "=" + WebUtilities.escapeURL(getRefreshDelayedApp()));
        }

        /// <summary>
        /// True only when the feedback already set for this request is an error; other message
        /// types do not count. The setup methods read this, so a setFeedback call must come before
        /// them to change their text.
        /// </summary>
        private bool isErrorBeingDisplayed()
        {
            FeedbackMessage message = feedbackControl.getFeedback();
            return message != null && message.getType() == MessageType.ERROR;
        }

        private String getDisplayName(ResourceInfo resInfo)
        {
            // The name is HTML-escaped because it is inserted into localized message text or
            // wrapped in markup.
            return WebUtilities.escapeHTML(resInfo.getDisplayName());
        }

        private void setupCommonLaunchUI(ResourceInfo resInfo)
        {
            viewControl.setAppName(resInfo.getDisplayName());
            viewControl.setIconSrc(ApplistUtils.getIconMarkup(wiContext, resInfo, Include.getIconCache(wiContext.getStaticEnvironmentAdaptor()), 32, false, false, true));

            viewControl.setAppAvailable(true);
            viewControl.setAppId(resInfo.getId());
            // While an error is shown the short launch link is used instead of the full one.
            String launchLink = isErrorBeingDisplayed() ? DelayedLaunchUtilities.getShortLaunchLink(wiContext, resInfo.getId()) : DelayedLaunchUtilities.getLaunchLink(wiContext, resInfo.getId());
            viewControl.setLaunchLink(launchLink);
            viewControl.setRestartable(LaunchUtilities.canPowerOffResource(resInfo));

            bool isXD = Include.getSiteBranding(wiContext) == UserInterfaceBranding.DESKTOPS;
            // Picks the logout tip: TipLogoutWIAndApps when logging off also closes applications,
            // otherwise the desktops-branded or plain web-only variant.
            viewControl.setLogOffHelpString(wiContext.getString(Include.logOffApplications(wiContext) ? "TipLogoutWIAndApps" : (isXD ? "TipLogoutWIOnlyXD" : "TipLogoutWIOnly")));

            welcomeControl.setBody("");
            layoutControl.hasLightbox = !Include.isCompactLayout(wiContext);
            navControl.setShowClientDetection(!DetectionUtils.hideWizardHelpLinks(wiContext));
            bool isEmbedded = AGEUtilities.isAGEEmbeddedMode(wiContext);
            // The graphics mode option is hidden in embedded mode regardless of the layout
            // customization setting.
            navControl.setShowGraphicsMode(isEmbedded ? false : wiContext.getConfiguration().getUIConfiguration().getAllowCustomizeLayout());
            navControl.setFullGraphics(!Include.isCompactLayout(wiContext));

            // The wizard link appears only when the wizard state reports an incorrect zone and
            // help links are not hidden. It is built as a whole attribute, for example
            // href="<wizard pre-input page>?DETECTCURRENT=True&SHOWZONE=True". Otherwise null
            // clears it.
            if (Include.getWizardState(wiContext).getIncorrectZone() && !DetectionUtils.hideWizardHelpLinks(wiContext))
            {
                StringBuilder hrefAttr = new StringBuilder();
                hrefAttr.Append("href=\"");
                hrefAttr.Append(Constants.PAGE_WIZARD_PRE_INPUT);
                hrefAttr.Append("?");
                hrefAttr.Append("DETECTCURRENT");
                hrefAttr.Append("=");
                hrefAttr.Append("True");
                hrefAttr.Append("&");
                hrefAttr.Append("SHOWZONE");
                hrefAttr.Append("=");
                hrefAttr.Append("True");
                hrefAttr.Append("\"");
                viewControl.setWizardLink(hrefAttr.ToString());
            }
            else
                viewControl.setWizardLink(null);
        }

        private void setupConnectingUI(String appId, ResourceInfo resInfo)
        {
            setupCommonLaunchUI(resInfo);
            // Wording precedence is an error message first, then the restart wording while the
            // desktop is marked restarting, then the normal launching text. The escaped display
            // name fills the message argument.
            String appString = isErrorBeingDisplayed() ? "DesktopLaunchWithError" : (isDesktopRestarting(appId) ? "DesktopRestartEllipsis" : "DesktopLaunchEllipsis");
            String text = wiContext.getString(appString, getDisplayName(resInfo));
            viewControl.setAppNameString(text);

            // This resource control carries the app id and turns the progress image on. The
            // desktop-ready control sets a launch link and turns it off.
            DelayedLaunchResourceControl resourceControl = new DelayedLaunchResourceControl();
            resourceControl.appId = appId;
            resourceControl.showProgressImage = true;
            viewControl.setDelayedLaunchResourceControl(resourceControl);
        }

        private void setupAutoLaunchUI(ResourceInfo resInfo)
        {
            setupCommonLaunchUI(resInfo);
            String appString;
            if (isErrorBeingDisplayed())
                appString = "DesktopLaunchWithError";
            else
                appString = isRefreshDelayedRequest() ? "ReadyToConnect" : "DesktopLaunch";
            String text = wiContext.getString(appString, getDisplayName(resInfo));
            viewControl.setAppNameString(text);
        }

        private void setupManualLaunchUI(ResourceInfo resInfo)
        {
            setupCommonLaunchUI(resInfo);
            String appName = getDisplayName(resInfo);
            String text = "";
            if (isErrorBeingDisplayed())
                text = wiContext.getString("DesktopLaunchWithError", appName);
            else
                if (isRefreshDelayedRequest())
                    text = wiContext.getString("ReadyToConnect", appName);
                else
                    text = "<strong>" + appName + "</strong>";
            viewControl.setAppNameString(text);
        }

        /// <summary>
        /// Both delayed-ready variants use this control. It sets the full launch link and turns the
        /// progress image off, so the desktop is shown as ready rather than connecting.
        /// </summary>
        private void setupCommonDesktopReadyUI(String appId)
        {
            DelayedLaunchResourceControl resourceControl = new DelayedLaunchResourceControl();
            resourceControl.appId = appId;
            resourceControl.launchHtmlLink = DelayedLaunchUtilities.getLaunchLink(wiContext, appId);
            resourceControl.showProgressImage = false;
            viewControl.setDelayedLaunchResourceControl(resourceControl);
        }

        private void setupDelayedAutoUI(String appId, ResourceInfo resInfo)
        {
            setupAutoLaunchUI(resInfo);
            setupCommonDesktopReadyUI(appId);
        }

        private void setupDelayedManualUI(String appId, ResourceInfo resInfo)
        {
            setupManualLaunchUI(resInfo);
            setupCommonDesktopReadyUI(appId);
        }

        private bool resourceNeedsBooting(String appId, ResourceInfo resource)
        {
            // Caches a single answer per page instance. A repeat call for the same app returns the
            // stored result, and the first call computes and stores it. A call for a different app
            // after that throws ArgumentException. appId must be non-null, since Equals is called
            // on it.
            if (appId.Equals(cachedResourceNeedsBootingKey))
                return cachedResourceNeedsBootingResult;

            if (cachedResourceNeedsBootingKey == null)
            {
                cachedResourceNeedsBootingKey = appId;
                cachedResourceNeedsBootingResult = resourceNeedsBootingInternal(appId, resource);

                return cachedResourceNeedsBootingResult;
            }

            throw new ArgumentException("not implemented for multiple invocations with different parameters");
        }

        private ClientType getClientType()
        {
            // Converts the client chosen for scripted hosted launches into the client type that
            // the power-off delayed launch is queued with.
            return Embed.toWingClientType(Embed.getScriptedHostedAppLaunchClient(wiContext));
        }


        private bool exceptionIsRetryRequired(ResourceUseException ex)
        {
            // True only when the wrapped cause is a RetryRequiredException; the outer exception
            // alone does not decide.
            return ex.getCause() is RetryRequiredException;
        }

        private bool isDelayedResource(String appId)
        {
            // A resource counts as delayed when it is awaiting now or has any delayed launch
            // history. Both checks are false when there is no delayed launch control.
            return hasAwaitingDesktop(appId) || hasDelayedLaunchHistory(appId);
        }

        private bool hasAwaitingDesktop(String appId)
        {
            DelayedLaunchControl delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
            bool hasAwaiting = (delayedLaunchControl != null && delayedLaunchControl.hasAwaitingResource(appId));
            return hasAwaiting;
        }

        private bool hasDelayedLaunchHistory(String appId)
        {
            DelayedLaunchControl delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
            bool connecting = (delayedLaunchControl != null && delayedLaunchControl.hasDelayedLaunchHistory(appId));
            return connecting;
        }

        /// <summary>
        /// Lets another page keep the delayed-launch retry across navigation. When the current
        /// request carries RetryApplication, its value is URL-escaped and appended to nextPage;
        /// otherwise nextPage comes back unchanged.
        /// </summary>
        public static String propagateDirectLaunchInfo(WebAbstraction web, String nextPage)
        {
            // Propagate the info and return to the new page too
            String retryApp = web.getQueryStringParameter("RetryApplication");
            if (retryApp != null)
            {
                nextPage = WebUtilities.addQueryStringToURL(nextPage, "RetryApplication", WebUtilities.escapeURL(retryApp));
            }
            return nextPage;
        }
    }
}
