using System;
using ApplicationInfo = com.obrotro.wing.webpn.ApplicationInfo;
using ResourceInfo = com.obrotro.wing.webpn.ResourceInfo;
using DocumentInfo = com.obrotro.wing.webpn.DocumentInfo;
using DesktopInfo = com.obrotro.wing.webpn.DesktopInfo;
using UserContext = com.obrotro.wing.webpn.UserContext;
using AccessMethod = com.obrotro.wing.webpn.AccessMethod;
using ClientType = com.obrotro.wing.types.ClientType;
using AppAccessMethod = com.obrotro.wing.types.AppAccessMethod;
using RetryRequiredException = com.obrotro.wing.RetryRequiredException;
using MessageType = com.obrotro.wing.MessageType;
using WebUtilities = com.obrotro.wing.util.WebUtilities;
using WIContext = com.obrotro.wi.mvc.WIContext;
using FeedbackUtils = com.obrotro.wi.controlutils.FeedbackUtils;
using FeedbackMessage = com.obrotro.wi.controlutils.FeedbackMessage;
using DelayedLaunchControl = com.obrotro.wi.controls.DelayedLaunchControl;
using SessionToken = com.obrotro.wi.pageutils.SessionToken;
using Include = com.obrotro.wi.pageutils.Include;
using UIUtils = com.obrotro.wi.pageutils.UIUtils;
using Embed = com.obrotro.wi.pageutils.Embed;
using Constants = com.obrotro.wi.pageutils.Constants;
using DelayedLaunchUtilities = com.obrotro.wi.pageutils.DelayedLaunchUtilities;
using LaunchUtilities = com.obrotro.wi.pageutils.LaunchUtilities;
using ResourceEnumerationUtils = com.obrotro.wi.pageutils.ResourceEnumerationUtils;
using DetectionUtils = com.obrotro.wi.pageutils.clientdetection.DetectionUtils;

namespace com.obrotro.wi.pages.site
{
	/// <summary> This class is used for preparing a launch of an Application or Content from different
	/// locations in WI. Currently it basically supports only one ICAFile Client and a RDP Client (Desktop)
	/// Basic steps:
	/// a) Prepare the launch (LaunchResource)
	/// b) check launch preconditions
	/// c) perform the launch (LaunchRade / LaunchClient / LaunchDocument)
	/// d) clean Applicationname (if disasterrecovery failed)
	/// </summary>
	public abstract partial class LaunchResource
	{
	    public WIContext wiContext;
	    public string appID;

	    private readonly ResourceInfo resInfo;

	    /// <summary>
	    /// Picks the launcher from the resource type. A resource offering the LOCATION access
	    /// method is launched as a document even when it is not a DocumentInfo, so the cast there
	    /// relies on such resources being DocumentInfo. A null or unknown resource falls through to
	    /// LaunchApplication and is caught later by appAndClientsAvailable.
	    /// </summary>
	    public static LaunchResource CreateLauncher(string appID, WIContext wiContext, UserContext userContext)
	    {
	        LaunchResource launcher;

	        ResourceInfo resinfo = ResourceEnumerationUtils.getResource(appID, userContext);

	        // && binds tighter than ||, so the null check guards only the access method test; "is"
	        // is already false for null.
	        if (resinfo is DocumentInfo || resinfo != null && resinfo.isAccessMethodAvailable(AccessMethod.LOCATION))
	        {
	            launcher = new LaunchDocument(wiContext, (DocumentInfo) resinfo, appID);
	        }
	        else if (resinfo is DesktopInfo)
	        {
	            launcher = new LaunchDesktop(wiContext, (DesktopInfo)resinfo, appID);
	        }
	        else
	        {
	            launcher = new LaunchApplication(wiContext, (ApplicationInfo)resinfo, appID);
	        }

	        return launcher;
	    }

	    /// <summary> Constructor for LaunchResource
	    /// 
	    /// </summary>
	    /// <param name="appID">String internal "Obrotro Application ID"
	    /// 
	    /// </param>
	    protected internal LaunchResource(WIContext wiContext, ResourceInfo resInfo, string appID)
	    {
	        this.wiContext = wiContext;
	        this.resInfo = resInfo;
	        this.appID = appID;
	    }

	    /// <summary>
	    /// Streaming is used when the user's effective access method is streaming and the resource
	    /// can stream, or whenever it cannot be hosted at all, even if streaming is also
	    /// unavailable.
	    /// </summary>
	    protected internal virtual bool useRade()
	    {
	        bool clientStreamingAvailable = resInfo.isAccessMethodAvailable(AccessMethod.STREAM);
	        bool clientHostedAvailable = resInfo.isAccessMethodAvailable(AccessMethod.DISPLAY);

	        return (Include.getEffectiveAppAccessMethod(wiContext) == AppAccessMethod.STREAMING && clientStreamingAvailable) || !clientHostedAvailable;
	    }

	    /// <summary>
	    /// Streamed launches are never delayed, whatever the delayed launch setting says.
	    /// </summary>
	    public virtual bool isDelayedLaunchSupported()
	    {
	        // Applications can be delayed, they will start after launching our resource.
	        // For desktops, if delayed launch is enabled, then we check the dispatcher's state.
	        // We can launch (but not 100%) if powered on. We can NOT launch if powered off or
	        // if waiting for user to reboot. We can wait if transitioning (powering off or on).
	        return DelayedLaunchUtilities.isDelayedLaunchSupported(wiContext) && !useRade();
	    }

	    /// <summary>
	    /// In direct launch mode the retry goes back to the direct launch page with the app id
	    /// escaped. Otherwise it goes to the app list with a transient "DelayedLaunchWait" message
	    /// naming the resource.
	    /// </summary>
	    protected internal virtual string getRetryRedirectUrl()
	    {
	        string result = null;

	        if (LaunchUtilities.getDirectLaunchModeInUse(wiContext))
	        {
	            result = Constants.PAGE_DIRECT_LAUNCH + "?" + "RetryApplication" + "=" + WebUtilities.escapeURL(appID);
	        }
	        else
	        {
	            FeedbackMessage msg = new FeedbackMessage(MessageType.INFORMATION, "DelayedLaunchWait", new string[]{resInfo.getDisplayName()});
	            msg.setTransient(true);
	            result = FeedbackUtils.getFeedbackUrl(wiContext, msg, Constants.PAGE_APPLIST);
	        }

	        return result;
	    }

	    protected internal virtual void clearDelayedLaunchSessionData()
	    {
	        DelayedLaunchControl control = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
	        if (control != null)
	        {
	            control.removeAwaitingResource(appID);
	            // Only need to clear ready to launch, not the history in case of failure
	            // (failure usually suggests that the user should click the application again).
	            control.removeReadyToLaunchResource(appID, false);
	        }
	    }

	    /// <summary>
	    /// Builds an ERR_LAUNCH_ERROR result whose redirect carries the localized error for the
	    /// exception back to the home page.
	    /// </summary>
	    private LaunchResult getLaunchErrorUrl(java.lang.Exception ex)
	    {
	        LaunchResult result = new LaunchResult();
	        FeedbackMessage msg = LaunchUtilities.getLaunchErrorMessage(wiContext, ex, resInfo);

	        result.resultCode = LaunchResult.ERR_LAUNCH_ERROR;
	        result.redirectUrl = FeedbackUtils.getFeedbackUrl(wiContext, msg, Include.getHomePage(wiContext));

	        return result;
	    }

	    /// <summary>
	    /// Checks run in order and the first failure wins: resource missing or disabled, then no
	    /// detectable clients, then streaming needed but no streaming client. With no failure the
	    /// result stays SUCCESS with no redirect.
	    /// </summary>
	    private LaunchResult appAndClientsAvailable()
	    {
	        LaunchResult result = new LaunchResult();
	        result.resultCode = LaunchResult.SUCCESS;
	        // Is the Application enabled?
	        if (resInfo == null || (! resInfo.isEnabled()))
	        {
	            result.resultCode = LaunchResult.ERR_APP_REMOVED;
	            result.redirectUrl = UIUtils.getMessageRedirectUrl(wiContext, Include.getHomePage(wiContext), MessageType.ERROR, "AppRemoved");
	        }
	        else
	        {
	            // This check runs only when the resource is enabled, so resInfo is non-null here
	            // and useRade() below is safe to call.
	            if (!DetectionUtils.clientsAvailableForDetection(wiContext, null))
	            {
	                result.resultCode = LaunchResult.ERR_NO_CLIENTS;
	                result.redirectUrl = UIUtils.getMessageRedirectUrl(wiContext, Include.getHomePage(wiContext), MessageType.ERROR, "NoEnabledClient");
	            }
	                // Streaming Client is available if
	            else if (useRade() && ! Include.getWizardState(wiContext).isRADEClientAvailable())
	            {
	                result.resultCode = LaunchResult.ERR_NO_RADE_CLIENTS;
	                string errorMessageKey = Include.getStreamingLaunchFailureReasonKey(wiContext.getUserEnvironmentAdaptor(), wiContext.getClientInfo());
	                result.redirectUrl = UIUtils.getMessageRedirectUrl(wiContext, Include.getHomePage(wiContext), MessageType.ERROR, errorMessageKey);
	            }
	        }
	        return result;
	    }

	    /// <summary> 
	    /// Perform cleanup when a launch has failed and we are not going back to AppList to retry.
	    /// If this is a delayed launch, clear historys and delayed launch memory even if we are retrying the launch,
	    /// as we know enough about the state of the desktop. For applications which may failed due to server issues,
	    /// we keep the memory.
	    /// </summary>
	    /// <param name="launchResult">Holds the result of the launch, should have isSuccess()==false</param>
	    /// <param name="isDirectLaunch">Set if this is a single application launch</param>
	    private void cleanUpOnFailedLaunch(LaunchResult launchResult, bool isDirectLaunch)
	    {
	        if (launchResult.resultCode != LaunchResult.DELAYED_LAUNCH)
	        {
	            clearDelayedLaunchSessionData();
	        }
	        // Clean after a failure single app launch, this cannot be retried by WI.
	        // If this is a normal launch, the user will be sent back to the AppList and may retry into single app mode.
	        if (!isDirectLaunch)
	        {
	            LaunchUtilities.clearSessionLaunchData(wiContext);
	        }
	    }
		
		/// <summary>
		/// Prepare a launch, in particular perform a lot of checks
		/// </summary>
		/// <param name="isDirectLaunch">Indicates that we are only attempting this resource and should retry it only</param>
		/// <param name="userContext"></param>
		/// <param name="sitePath">The path to the site such as /Obrotro/PNAgent</param>
		/// <param name="EUEMlaunchTime">The launch time in java ticks for EUEM purposes</param>
		/// <returns></returns>
	    public virtual LaunchResult launch(bool isDirectLaunch, UserContext userContext, string sitePath, long EUEMlaunchTime)
	    {
	        // This must run before useRade() or isDelayedLaunchSupported(), because both
	        // dereference resInfo, which is null for an unknown id.
	        LaunchResult result = appAndClientsAvailable();
	        if (! result.isSuccess())
	        {
	            if (isDirectLaunch)
	            {
	                // Records the failed app so the direct launch page can report it.
	                LaunchUtilities.setSessionDirectLaunchedApp(wiContext, appID);
	            }
                cleanUpOnFailedLaunch(result, isDirectLaunch);
	            return result;
	        }

	        // The availability check already returned SUCCESS; this is set again so that
	        // tryDelayedLaunch is the only thing that can change it before the launch.
	        result.resultCode = LaunchResult.SUCCESS;
	        if (isDelayedLaunchSupported())
	        {
	            result = tryDelayedLaunch(userContext);
	        }

	        if (result.isSuccess())
	        {
	            string queryStr = buildLaunchQueryString(sitePath, EUEMlaunchTime);

                if (!useRade())
                    result = launchHosted(sitePath, queryStr);
                else
	            {
                    result = launchRade(sitePath, queryStr);
	            }
	        }

	        // Clean Application Name if DisasterRecovery failed during Tokenacquiration
	        var delayedControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
	        // History is removed only for normal launches. A direct launch keeps it so the calling
	        // page can decide whether to retry.
	        if (! isDirectLaunch && delayedControl != null && delayedControl.hasDelayedLaunchHistory(appID))
	        {
	            delayedControl.removeResourceHistory(appID);
	        }

	        // For whatever reason the launch didn't succeed, we have to store objects for later processing in the session
	        // or clean Session from Launch Ballast
	        // Clear memory about a failed Delayed Launching application
	        // If direct launch, the calling page will clear the delayed launch resource control but only if not retrying
	        if (! result.isSuccess())
	        {
                cleanUpOnFailedLaunch(result, isDirectLaunch);
	        }
	        return result;
	    }
		
		/// <summary> 
		/// Constructs the LaunchQuery String for launching an application
		/// </summary>
		/// <param name="sitePath">The path to the site such as /Obrotro/PNAgent</param>
		/// <param name="EUEMlaunchTime">The launch time in java ticks for EUEM purposes</param>
		/// <returns> the Launch Query String for Launching an Application</returns>
	    private string buildLaunchQueryString(string sitePath, long EUEMlaunchTime)
	    {
	        string queryStr = "?" +
	                          LaunchUtilities.getLaunchAppQueryStringFragment(wiContext, appID) + "&" +
	                          "CTX_AppFriendlyNameURLENcoded" + "=" + WebUtilities.escapeURL(resInfo.getDisplayName()) +
	                          SessionToken.copyCsrfQueryToken(wiContext);

	        // prior to sending the stream we set the EUEM start time, so we use it here to track the 
	        // exact moment when we started the launch process in the backend. We need to start the 
	        // measurements as precisely as possible, since this is the granularity of measurements
	        // we provide in the EUEM interface.
	        if (EUEMlaunchTime != -1)
	        {
	            queryStr += "&" + "LaunchId" + "=" + EUEMlaunchTime;	
	        }
	        return queryStr;
	    }

	    /// <summary> 
	    /// This method allows for the building and returning of the launchRADE return message.
	    /// </summary>
	    /// <param name="sitePath">The path to the site such as /Obrotro/PNAgent</param>
	    /// <param name="queryStr">Launch Application Query String created by method
	    /// LaunchApplication / LaunchDesktop
	    /// </param>
	    protected internal virtual LaunchResult launchRade(string sitePath, string queryStr)
	    {
	        queryStr = queryStr + "&" + "CTX_LaunchMethod" + "=" + "streaming";

	        string launchUrl = sitePath + Constants.PAGE_STREAMING_LAUNCH + queryStr;

	        var result = ! Embed.isScriptedStreamingAppLaunch(wiContext) 
                ? getFTAlaunchTag(launchUrl) 
                : getEmbedLaunchTag("", sitePath, queryStr, false);

	        return result;
	    }

	    /// <summary> 
	    /// This method allows for the building and returning of the launchClient return message.
	    /// </summary>
	    /// <param name="sitePath">The path to the site such as /Obrotro/PNAgent</param>
	    /// <param name="queryStr">Launch Application Query String created by method
	    /// LaunchApplication / LaunchDesktop
	    /// </param>
        protected internal virtual LaunchResult launchHosted(string sitePath, string queryStr)
	    {
	        string client = Embed.getScriptedHostedAppLaunchClient(wiContext);
	        string launchUrl = sitePath + Constants.PAGE_LAUNCH + queryStr;

	        bool isEmbeddedLaunch = Embed.isScriptedHostedAppLaunch(wiContext);
	        // Every scripted client except ICA-ICOClient is launched in a new window;
	        // ICA-ICOClient replaces the current page.
	        bool launchClientInNewWindow = !"ICA-ICOClient".Equals(client);

	        var result = ! isEmbeddedLaunch 
                ? getFTAlaunchTag(launchUrl) 
                : getEmbedLaunchTag(client, sitePath, queryStr, launchClientInNewWindow);

	        return result;
	    }

	    /// <summary> 
	    /// This method is used for FullTrust launch
	    /// It will use javascript inject into the page, or launch the page redirect to the location/url
	    /// for launch client or jryc launcher
	    /// </summary>
	    /// <param name="launchUrl">String url being launched</param>
	    protected internal virtual LaunchResult getFTAlaunchTag(string launchUrl)
	    {
	        LaunchResult result = new LaunchResult();

	        if (wiContext.getClientInfo().isIE())
	        {
	            result.resultCode = LaunchResult.REDIRECTED;
	            wiContext.getWebAbstraction().clientRedirectToUrl(launchUrl);
	        }
	        else
	        {
	            result.resultCode = LaunchResult.SUCCESS;
	            // launchURL is relative to sitePath
	            result.launchTag = "document.location.replace('" + launchUrl + "');";
	        }

	        return result;
	    }

	    /// <summary> 
	    /// This method is used for App launching in embedded page.
	    /// It will use javascript inject into the page, or launch the page to the location specified.
	    /// for embedded launch
	    /// </summary>
	    /// <param name="client"> String client.
	    /// </param>
	    /// <param name="sitePath"> String sitePath.
	    /// </param>
	    /// <param name="queryStr"> String queryStr.
	    /// </param>
	    /// <param name="launchInNewWindow">Specifies whether the client should be
	    /// launched in new window.
	    /// 
	    /// </param>
	    private LaunchResult getEmbedLaunchTag(string client, string sitePath, string queryStr, bool launchInNewWindow)
	    {
	        LaunchResult result = new LaunchResult();

	        // Seamless is on unless the preference is explicitly FALSE, so an unset (null)
	        // preference counts as seamless.
	        bool seamless = !java.lang.Boolean.FALSE.Equals(wiContext.getUserPreferences().getUseSeamless());
	        string title = null;
	        string hres = null;
	        string vres = null;

	        // The seamless Java client gets a fixed 330x142 connection center window instead of
	        // one sized to the application.
	        if ("ICA-JavaClient".Equals(client) && seamless)
	        {
	            title = WebUtilities.escapeURL(wiContext.getString("ICAConnectionCenter"));
	            hres = "330";
	            vres = "142";
	        }
	        else
	        {
	            title = WebUtilities.escapeURL(resInfo.getDisplayName());

	            // A document is sized by the application that opens it. Any other non-document
	            // resource is cast to ApplicationInfo, so a desktop reaching this point depends on
	            // that cast.
	            ApplicationInfo launchedAppInfo = (resInfo is DocumentInfo) ? ((DocumentInfo)resInfo).getLaunchingAppInfo() : (ApplicationInfo)resInfo;
	            var windowInfo = new Embed.WindowDimensions(wiContext, launchedAppInfo, UIUtils.getScreenWidth(wiContext), UIUtils.getScreenHeight(wiContext));
	            hres = windowInfo.getHRES();
	            vres = windowInfo.getVRES();
	        }

	        // The width and height values come unescaped from the code above; only the title is
	        // URL-escaped.
	        queryStr = queryStr + "&" + "CTX_WindowWidth" + "=" + hres + "&" + "CTX_WindowHeight" + "=" + vres + "&" + "Title" + "=" + title;
	        string launchUrl = sitePath + Constants.PAGE_APPEMBED + queryStr;

	        result.resultCode = LaunchResult.SUCCESS;
	        // launchURL is relative to sitePath

	        if (launchInNewWindow)
	        {
	            result.launchTag = "appEmbed('" + launchUrl + "', '" + hres + "', '" + vres + "');";
	        }
	        else
	        {
	            result.launchTag = "document.location.replace('" + launchUrl + "');";
	        }

	        return result;
	    }

	    /// <summary> 
	    /// Called when try_resource returns a special Error. Get the right message text
	    /// add the message to delayedLaunch (queue) and
	    /// dispatch a request for AppList with the message.
	    /// </summary>
	    /// <param name="ex"> RetryRequiredException
	    /// </param>
	    /// <param name="client">
	    /// </param>
	    protected internal virtual LaunchResult handleDelayedLaunch(ClientType client, RetryRequiredException ex)
	    {
	        LaunchResult result = new LaunchResult();

	        result.redirectUrl = getRetryRedirectUrl() + SessionToken.copyCsrfQueryToken(wiContext);
	        DelayedLaunchUtilities.addDelayedLaunch(wiContext, ex, client, resInfo);
	        result.resultCode = LaunchResult.DELAYED_LAUNCH;
	        return result;
	    }
	}
}
