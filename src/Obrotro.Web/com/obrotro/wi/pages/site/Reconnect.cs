/*
 * Builds the page models for the site pages that reconnect to existing sessions, drive
 * delayed-launch retries and change the compact view style. Each page class creates its view
 * control in the constructor and publishes it as the "viewControl" request attribute. performImp
 * then fills that control and returns false where it has already redirected or sent an error
 * message. Reconnect searches for reconnectable sessions and turns them into a frameset of
 * per-session frames or into appEmbed JavaScript; any failure becomes a redirect URL stored on its
 * view control. RetryPopulator writes hidden iframes that load DelayLaunchTimer for awaiting
 * resources or the launcher for ready ones, and DelayLaunchTimer gives one awaiting resource its
 * retry link and delay.
 */
using System;
using java.io;
using java.lang;
using java.util;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;
using SessionUtils = com.obrotro.wi.pageutils.SessionUtils;
using SessionToken = com.obrotro.wi.pageutils.SessionToken;
using PageHistory = com.obrotro.wi.pageutils.PageHistory;
using Authentication = com.obrotro.wi.pageutils.Authentication;
using Include = com.obrotro.wi.pageutils.Include;
using UIUtils = com.obrotro.wi.pageutils.UIUtils;
using Constants = com.obrotro.wi.pageutils.Constants;
using Embed = com.obrotro.wi.pageutils.Embed;
using Utils = com.obrotro.wi.pageutils.Utils;
using NavLink = com.obrotro.wi.pageutils.NavLink;
using DelayedLaunchUtilities = com.obrotro.wi.pageutils.DelayedLaunchUtilities;
using ResourceEnumerationUtils = com.obrotro.wi.pageutils.ResourceEnumerationUtils;
using LaunchUtilities = com.obrotro.wi.pageutils.LaunchUtilities;
using PerformanceMetrics = com.obrotro.wi.metrics.PerformanceMetrics;
using ReconnectOption = com.obrotro.wi.types.ReconnectOption;
using LayoutType = com.obrotro.wi.types.LayoutType;
using MPSClientType = com.obrotro.wi.types.MPSClientType;
using AllowChangePassword = com.obrotro.wi.types.AllowChangePassword;
using CompactApplicationView = com.obrotro.wi.types.CompactApplicationView;
using ReconnectViewControl = com.obrotro.wi.controls.ReconnectViewControl;
using ViewStyleSettingsPageControl = com.obrotro.wi.controls.ViewStyleSettingsPageControl;
using DelayLaunchTimerPageViewControl = com.obrotro.wi.controls.DelayLaunchTimerPageViewControl;
using DelayedLaunchControl = com.obrotro.wi.controls.DelayedLaunchControl;
using RetryControl = com.obrotro.wi.controls.RetryControl;
using RetryPopulatorControl = com.obrotro.wi.controls.RetryPopulatorControl;
using WIContext = com.obrotro.wi.mvc.WIContext;
using WebAbstraction = com.obrotro.wi.mvc.WebAbstraction;
namespace com.obrotro.wi.pages.site {
/// <summary>
/// Reconnect page: its outcomes, errors included, reach the view through viewControl as a buffered
/// frameset, buffered JavaScript or a redirect URL. The one exception is the direct Pocket PC
/// client redirect at the end of performImp.
/// </summary>
public class Reconnect : StandardPage {
    private readonly ReconnectViewControl viewControl;
    /// <summary>
    /// The view control is published as a request attribute before performImp runs, so the view
    /// reads whatever performImp later stores in it.
    /// </summary>
    public Reconnect(WIContext wiContext) : base(wiContext) {
        viewControl = new ReconnectViewControl();
        wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
    }
    public override bool performImp() {
        var web = wiContext.getWebAbstraction();
        // An invalid reconnect query ends processing at once with true, before any user context is
        // checked out and with the view control left unfilled.
        var isReconnectValid = SessionToken.checkQueryValid(web);
        if (!isReconnectValid) {
            return true;
        }
        AllowChangePassword allowChangePassword = Authentication.canChangePassword(wiContext);
        string currentUrl = PageHistory.getCurrentPageURL(wiContext.getWebAbstraction());
        PerformanceMetrics metrics = null;
        // When Include.isOSEUEMSupport is true, the ReconnectId query value is taken as the click
        // time. For example, ReconnectId=1700 is recorded as METRIC_START_RECD = 1700, and a
        // non-numeric value records nothing. That value later becomes a session-attribute key and
        // is copied into every reconnect URL.
        if (Include.isOSEUEMSupport(wiContext)) {
            metrics = new PerformanceMetrics();
            string startReconnect = wiContext.getWebAbstraction().getQueryStringParameter("ReconnectId");
            if (Strings.isLong(startReconnect, 10)) {
                long m1Click = long.Parse(startReconnect);
                metrics.addMilliTiming(Constants.METRIC_START_RECD, m1Click);
            }
        }

        // Both buffers start empty. An empty frameset is replaced by "<body></body>" before it is
        // stored on the view control.
        string highResJavascript = "";
        string highResFrameset = "";
        // On each normal path past the query check, the checked-out user context is handed back
        // through SessionUtils.returnUserContext once both buffers are stored.
        var userContext = SessionUtils.checkOutUserContext(wiContext);

        // see if we are at login
        bool isReconnectAtLogin = string.Equals("On", web.getQueryStringParameter("CTX_LoginId"), StringComparison.OrdinalIgnoreCase); 
        // A CTX_LoginId value of On, in any case, marks a reconnect triggered at login. The
        // session flag CTX_ReconnectAtLogin is then set to FALSE, and the at-login preference is
        // used instead of the button preference.
        if (isReconnectAtLogin) {
            web.setSessionAttribute("CTX_ReconnectAtLogin", java.lang.Boolean.FALSE);
        }

        // Without workspace control nothing is searched, and the page gets the "<body></body>"
        // frameset.
        if (Include.isWorkspaceControlEnabled(wiContext)) {
            SessionInfoSet sessions = null;
            // Anonymous users cannot reconnect. They get a ReconnectError message redirect, with
            // ReconnectInternalError as the log key.
            if (!Authentication.isAnonUser(wiContext.getUserEnvironmentAdaptor())) {
                ReconnectOption reconnectOption = null;

                if (isReconnectAtLogin) {
                    reconnectOption = wiContext.getUserPreferences().getReconnectAtLoginAction();
                }
                else {
                    reconnectOption = wiContext.getUserPreferences().getReconnectButtonAction();
                }

                // Only the DISCONNECTED_AND_ACTIVE and DISCONNECTED options search for sessions,
                // and the flag passed to findReconnectableSessions is true only for
                // DISCONNECTED_AND_ACTIVE. Any other option leaves sessions null, so no frames or
                // messages are produced.
                if (reconnectOption == ReconnectOption.DISCONNECTED_AND_ACTIVE
                    || reconnectOption == ReconnectOption.DISCONNECTED) {

                    // The search is bracketed by METRIC_START_REWD and METRIC_END_REWD timings.
                    // Each catch below leaves sessions null and sets a redirect URL, so the
                    // frameset step is skipped.
                    try {
                        if (Include.isOSEUEMSupport(wiContext) && (metrics != null)) {
                            metrics.addTiming(Constants.METRIC_START_REWD);
                        }
                        sessions = userContext.findReconnectableSessions(reconnectOption == ReconnectOption.DISCONNECTED_AND_ACTIVE);
                        if (Include.isOSEUEMSupport(wiContext) && (metrics != null)) {
                            metrics.addTiming(Constants.METRIC_END_REWD);
                        }
                    }
                    catch (PasswordExpiredException) {
                        // change password
                        if (allowChangePassword == AllowChangePassword.ALWAYS
                            || allowChangePassword == AllowChangePassword.EXPIRED_ONLY) {
                            // Users allowed to change passwords (ALWAYS or EXPIRED_ONLY) go to the
                            // change-password page with an information message. All others are
                            // logged out with CredentialsExpired.
                            handleReconnectMessage(Constants.PAGE_CHANGE_PASSWD, MessageType.INFORMATION,
                                                   "ChangePasswordNowOrAtLogin", null);
                        }
                        else {
                            // expired creds cannot be updated, ask to login again.
                            handleReconnectMessageAndLogout(MessageType.ERROR, "CredentialsExpired", null);
                        }
                    }
                    catch (AccessTokenException e) {
                        // login to account again
                        handleReconnectMessage(currentUrl, MessageType.ERROR, Utils.getAuthErrorMessageKey(e), null);
                    }
                    catch (ResourceUnavailableException) {
                        handleReconnectMessage(currentUrl, MessageType.ERROR, "ReconnectError", null);
                    }
                }
            }
            else {
                handleReconnectMessage(currentUrl, MessageType.ERROR, "ReconnectError", "ReconnectInternalError");
            }

            // Search results are used only if a search actually ran and no earlier step has
            // already set a redirect URL.
            if ((viewControl.getRedirectUrl() == null) && (sessions != null)) {
                var foundSessions = sessions.getSessions();
                // Zero sessions means "nothing to reconnect" only when the status is OK. Zero
                // sessions with a partial status falls through to the last branch, which sets the
                // partial message and builds a frameset with no frames.
                if (foundSessions.Length == 0 && sessions.getStatus() == SearchStatus.OK) {
                    handleNoSessionsToReconnect(isReconnectAtLogin, currentUrl);
                }
                else if(isReconnectDisabled() && foundSessions.Length > 0) {
                    handleReconnectMessage(currentUrl, MessageType.WARNING, "CannotReconnectApps", null);
                }
                else {
                    if (Include.isOSEUEMSupport(wiContext) && (metrics != null)) {
                        metrics.setSessionCount((foundSessions.Length + 1)); // Increment by 1 to include mfWeb start time
                    }

                    // A partial search still launches the sessions that were found, and also sets
                    // an information redirect that names the kind of partial result.
                    if (sessions.getStatus() == SearchStatus.PARTIAL_TEMP) {
                        handleReconnectMessage(currentUrl, MessageType.INFORMATION, "WorkspaceControlReconnectPartialTemp", null);
                    }
                    else if (sessions.getStatus() == SearchStatus.PARTIAL_PERSISTENT) {
                        handleReconnectMessage(currentUrl, MessageType.INFORMATION, "WorkspaceControlReconnectPartialPersist", null);
                    }

                    // A scripted hosted launch with any client other than ICA-ICOClient gets one
                    // appEmbed statement per session instead of a frameset. These statements
                    // follow a single "var win;" declaration, so each one reassigns win.
                    if (Embed.isScriptedHostedAppLaunch(wiContext)
                     && !"ICA-ICOClient".Equals(Embed.getScriptedHostedAppLaunchClient(wiContext))) {
                        highResJavascript = UIUtils.getJavascript("var win;\n");
                        
                        for (int i = 0; i < foundSessions.Length; i++) {
                            highResJavascript = highResJavascript + getEmbedReconnectJavascript(foundSessions[i], metrics) + "\n";
                        }
                    }
                    else {
                        string sep = "";
                        string compStr = "";
                        // Each session frame gets an equal integer share of the width. With 3
                        // sessions, percent is 100 / 3 = 33 and compStr becomes "33,33,33"; with 1
                        // session it is "100".
                        int percent = 100;
                        if (foundSessions.Length > 0) {
                            percent = 100 / foundSessions.Length;
                        }
                        for (int i = 0; i < foundSessions.Length; i++) {
                            compStr = compStr + sep + percent;
                            sep = ",";
                        }

                        // On Pocket PC the session frames are nested in an outer two-row frameset
                        // whose 99% top row holds the reconnect UI page. The extra closing tag is
                        // written after the inner frameset.
                        if (wiContext.getClientInfo().osPocketPC()) {
                            highResFrameset = "<frameset rows=\"99%, 1%\" border=\"0\" framespacing=\"0\" frameborder=\"no\">";
                            //top
                            string topFrame = "ReconnectUI";
                            highResFrameset += "<frame src=\"" + Constants.PAGE_RECONNECT_UI + "\"\n";
                            highResFrameset += "name=\"" + topFrame + "\"\n";
                            highResFrameset += "title=\"" + topFrame + "\"\n";
                            highResFrameset += "scrolling=\"yes\"\n";
                            highResFrameset += "frameborder=\"no\"\n";
                            highResFrameset += "border=\"0\">\n";
                        }

                        highResFrameset += "<frameset cols=\"" + compStr + "\" border=\"5\" framespacing=\"20\" frameborder=\"yes\"";
                        // With EUEM support on, the frameset onload handler calls
                        // addCurrentTimeToWindowLocation once per session. Each call gets the
                        // Reconnect<i> frame, that session's reconnect URL wrapped by
                        // addPageLoadTimeToURL with the LaunchId name, and METRIC_START_IFDCD.
                        if (Include.isOSEUEMSupport(wiContext)) {
                            highResFrameset += " onload=\"";
                            for (int i = 0; i < foundSessions.Length; i++) {
                                var window = "Reconnect" + i;
                                highResFrameset +=
                                    "addCurrentTimeToWindowLocation(" + window + ", " +
                                    "addPageLoadTimeToURL('" + getReconnectUrl(foundSessions[i], metrics) +
                                    "', '" + "LaunchId" + "'), '" +
                                    Constants.METRIC_START_IFDCD + "');";
                            }
                            highResFrameset += "\"";
                        }

                        highResFrameset += ">\n";
                        // Frame names Reconnect0, Reconnect1, and so on must match the window
                        // names used in the onload handler above.
                        for (int i = 0; i < foundSessions.Length; i++) {
                            //Mozilla doesn't recognize the name attribute in frameset element, so we have to specify it
                            //again in frame element...
                            string frame = "Reconnect" + i;
                            // With EUEM support each frame first loads the dummy page, so its
                            // reconnect URL is reached only through the onload handler. Without
                            // it, the reconnect URL is the frame source.
                            if (Include.isOSEUEMSupport(wiContext)) {
                                highResFrameset += "<frame src=\"" + "../html/dummy.html" + "\"\n";
                            }
                            else {
                                highResFrameset += "<frame src=\"" + getReconnectUrl(foundSessions[i], metrics) + "\"\n";
                            }
                            highResFrameset += "name=\"" + frame + "\"\n";
                            highResFrameset += "title=\"" + frame + "\"\n";
                            highResFrameset += "width=\"1\"\n";
                            highResFrameset += "height=\"1\"\n";
                            highResFrameset += "scrolling=\"yes\"\n";
                            highResFrameset += "frameborder=\"yes\"\n";
                            highResFrameset += "border=\"1\">\n";
                        }
                        highResFrameset += "</frameset>\n";
                        if (wiContext.getClientInfo().osPocketPC()) {
                            highResFrameset += "</frameset>\n";
                        }
                    }

                    // The metrics object is stored in the session under the decimal string of its
                    // start time, for example the key "1700". This happens only when that recorded
                    // time is non-negative.
                    if (Include.isOSEUEMSupport(wiContext) && (metrics != null)) {
                        long m1Click = metrics.getTiming(Constants.METRIC_START_RECD);
                        if (m1Click >= 0) {
                            web.setSessionAttribute(Long.toString(metrics.getTiming(Constants.METRIC_START_RECD)), metrics);
                        }
                    }
                }
            }
        }

        if (highResFrameset.Equals("")) {
            highResFrameset = "<body></body>";
        }

        viewControl.setBufferedFrameset(highResFrameset);
        viewControl.setBufferedJavascript(highResJavascript);
        SessionUtils.returnUserContext(userContext);

        // Pocket PC clients with a non-blank current page are redirected there and performImp
        // returns false. The buffers stored above are then not used by this request.
        if (wiContext.getClientInfo().osPocketPC() && !Strings.isEmptyOrWhiteSpace(currentUrl)) {
            web.clientRedirectToUrl(currentUrl);
            return false;
        }
        return true;

    }

    /// <summary>
    /// At login, finding no sessions is silent except on Pocket PC, which is sent to the
    /// application list. From the reconnect button, it produces a NoAppToReconnect information
    /// message.
    /// </summary>
    private void handleNoSessionsToReconnect(bool atLogin, string currentPage) {
        if (atLogin) {
            // if it is empty, nothing needs to be done, do not need to change viewControl.redirectUrl
            if (wiContext.getClientInfo().osPocketPC()) {//For wince send user to appList if no sessinos are found.
                viewControl.setRedirectUrl(Constants.PAGE_APPLIST);
            }
        }
        else {
            handleReconnectMessage(currentPage, MessageType.INFORMATION, "NoAppToReconnect", null);
        }
    }

    /// <summary>
    /// Builds one session's reconnect URL: the launch page normally, or the app-embed page when the
    /// scripted client is ICA-ICOClient. The reconnect query string and a CSRF token follow. On
    /// Symbian the URL is prefixed with the application path and "/site/".
    /// </summary>
    public virtual string getReconnectUrl(com.obrotro.wing.webpn.SessionInfo mfSession, PerformanceMetrics metrics) {
        var scriptedMode = string.Equals("ICA-ICOClient", Embed.getScriptedHostedAppLaunchClient(wiContext));
        string url = (!scriptedMode ? Constants.PAGE_LAUNCH : Constants.PAGE_APPEMBED)
            + getReconnectQueryString(mfSession, metrics) + SessionToken.makeCsrfQueryToken(wiContext);
        if (wiContext.getClientInfo().osSymbian()) {
            url = wiContext.getWebAbstraction().getApplicationPath() + "/site/" + url;
        }

        return url;
    }


    /// <summary>
    /// Returns a script statement that assigns win from appEmbed for one session. For the
    /// ICA-JavaClient scripted client with seamless use not explicitly FALSE (null counts as on),
    /// it uses a fixed 330 by 142 window titled with the ICAConnectionCenter string. Otherwise the
    /// window is sized from the initial application and the screen size, and titled with the
    /// application's internal name, or "Published Application" when there is none.
    /// </summary>
    public virtual string getEmbedReconnectJavascript(SessionInfo mfSession, PerformanceMetrics metrics) {
        var scriptedMode = string.Equals("ICA-JavaClient", Embed.getScriptedHostedAppLaunchClient(wiContext));
        var mfComponent = !java.lang.Boolean.FALSE.Equals(wiContext.getUserPreferences().getUseSeamless());
        string appName = "";
        string hRes = null;
        string vRes = null;
        if (scriptedMode && mfComponent) {
            appName = WebUtilities.escapeURL(this.wiContext.getString("ICAConnectionCenter"));
            hRes = "330";
            vRes = "142";
        }
        else {
            ApplicationInfo appInfo = mfSession.getInitialAppInfo();
            appName = appInfo != null ? appInfo.getInternalAppName() : "Published Application";
            appName = WebUtilities.escapeURL(appName);
            Embed.WindowDimensions winDim = new Embed.WindowDimensions(
                                                        wiContext,
                                                        appInfo,
                                                        UIUtils.getScreenWidth(wiContext),
                                                        UIUtils.getScreenHeight(wiContext));

            hRes = winDim.getHRES();
            vRes = winDim.getVRES();
        }

        // Width, height and escaped title are appended to the shared reconnect query, with the
        // CSRF token last.
        var query = getReconnectQueryString(mfSession, metrics)
            + "&CTX_WindowWidth=" + hRes
            + "&CTX_WindowHeight=" + vRes
            + "&Title=" + appName
            + SessionToken.makeCsrfQueryToken(wiContext);

        var appEmbedUrl = "'" + Constants.PAGE_APPEMBED + query + "'";
        // With metrics, the quoted URL is wrapped in an addPageLoadTimeToURL call naming LaunchId,
        // so appEmbed receives an expression rather than a literal.
        if (metrics != null) {
            appEmbedUrl = "addPageLoadTimeToURL(" + appEmbedUrl + ", '" + "LaunchId" + "')";
        }
      var javaScriptCommand = "win = appEmbed(" + appEmbedUrl + ", '" + hRes + "', '" + vRes + "');\n";
      var metricsJS = UIUtils.getJavascript(javaScriptCommand);
      return metricsJS;

    }

    /// <summary>
    /// Builds the query shared by both launch forms. With a metrics start time of 1700 it yields
    /// "?CTX_Application=&lt;escaped id&gt;&amp;ReconnectId=1700". Without metrics, or with a
    /// negative time, it contains only the CTX_Application part.
    /// </summary>
    private string getReconnectQueryString(SessionInfo mfSession, PerformanceMetrics metrics) {

        string qS = "?CTX_Application=" + WebUtilities.escapeURL(mfSession.getId());
        if (metrics != null) {

            long m1Click = metrics.getTiming(Constants.METRIC_START_RECD);

            if (m1Click >= 0) {
                qS = qS + "&" + "ReconnectId" + "=" + m1Click;
            }
        }

        return qS;
    }

    /// <summary>
    /// Reconnect counts as disabled in three cases. The first is a LOCAL_ICA client on a platform
    /// where Include.isICOSupportedPlatform is true and ICA launch is not done via scripting. The
    /// second is an EMBEDDED_RDP client, and the third is Include.workspaceControlEnabled returning
    /// 12 with any client other than JAVA.
    /// </summary>
    private bool isReconnectDisabled() {
        var selectedClientType = Include.getSelectedRemoteClient(wiContext);
        return (Include.isICOSupportedPlatform(wiContext) && selectedClientType == MPSClientType.LOCAL_ICA
                && !Include.doIcaLaunchViaScripting(wiContext))
               || selectedClientType == MPSClientType.EMBEDDED_RDP
               || (Include.workspaceControlEnabled(wiContext) == 12
                   && selectedClientType != MPSClientType.JAVA);
    }

    /// <summary>
    /// Only records the message redirect on the view control. performImp then checks getRedirectUrl
    /// to decide whether to build frames.
    /// </summary>
    private void handleReconnectMessage(string targetUrl, MessageType msgType, string displayMsgKey, string logMsgKey) {
        string url = UIUtils.getMessageRedirectUrl(wiContext, targetUrl, msgType, displayMsgKey, logMsgKey);
        viewControl.setRedirectUrl(url); //Don't use outputRedirect here to be able to display alert messages (msgId, details)
    }

    /// <summary>
    /// Logs out a user whose credentials cannot be changed. Logout is prepared and the logged-out
    /// URL built while the session still exists, and the session is abandoned last.
    /// </summary>
    private void handleReconnectMessageAndLogout(MessageType msgType, string displayMsgKey, string logMsgKey) {
        UIUtils.prepareLogout(wiContext);
        string url = UIUtils.getLoggedOutRedirectURL(wiContext, msgType, displayMsgKey, logMsgKey);
        viewControl.setRedirectUrl(url);
        this.getWebAbstraction().abandonSession();
    }
}
}

namespace com.obrotro.wi.pages.site {
/// <summary>
/// Serves one awaiting delayed-launch resource named by RetryApplication. The view gets a link back
/// to the retry page for that resource plus the retry delay hint; otherwise a RetryError or
/// AppRemoved message is sent and false is returned.
/// </summary>
public class DelayLaunchTimer : StandardPage {
    private readonly DelayLaunchTimerPageViewControl viewControl;

    public DelayLaunchTimer(WIContext wiContext) : base(wiContext) {
        viewControl = new DelayLaunchTimerPageViewControl();
        wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
    }

    public override bool performImp() {
        var web = wiContext.getWebAbstraction();
        var userContext = SessionUtils.checkOutUserContext(wiContext);

        DelayedLaunchControl delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
        if (delayedLaunchControl == null) {
            UIUtils.handleMessage(wiContext, PageHistory.getCurrentPageURL(web), MessageType.ERROR, "RetryError");
            return false;
        }

        string      keyValue = null;
        string appName = web.getQueryStringParameter("RetryApplication");

        // The named application must be non-empty and currently awaiting in the delayed-launch
        // control, or a RetryError message is shown.
        if (Strings.isEmpty(appName) || !delayedLaunchControl.hasAwaitingResource(appName)) {
            UIUtils.handleMessage(wiContext, PageHistory.getCurrentPageURL(web), MessageType.ERROR, "RetryError");
            return false;
        }

        var timerPageLink = "";
        ResourceInfo resource = null;
        RetryControl retryControl = delayedLaunchControl.getAwaitingResourceRetryControl(appName);
        resource = ResourceEnumerationUtils.getResource(appName, userContext);
        // The link targets the retry page with the escaped application name and a copy of the
        // current CSRF token.
        timerPageLink = Constants.PAGE_RETRY + "?" + "RetryApplication" + "=" +
                        WebUtilities.escapeURL(appName) + SessionToken.copyCsrfQueryToken(wiContext);
        
        // A missing or disabled resource (AppRemoved) takes priority over a missing retry control
        // (RetryError). keyValue stays null only when both are present, so getRetryDelayHint below
        // is reached only with a retry control.
        if ((resource == null) || !resource.isEnabled()) {
            keyValue = "AppRemoved";
        }
        else if (retryControl == null) {
            keyValue = "RetryError";
        }
        SessionUtils.returnUserContext(userContext);

        if (keyValue != null){
            UIUtils.handleMessage(wiContext, PageHistory.getCurrentPageURL(web), MessageType.ERROR, keyValue);
            return false;
        }
        viewControl.setLaunchUrl(timerPageLink);
        viewControl.setRetryTime(retryControl.getRetryDelayHint());

        return true;
    }
}
}

namespace com.obrotro.wi.pages.site
{
/// <summary>
/// Builds the hidden iframes that drive delayed launches. Each awaiting resource gets a frame
/// loading the delay-launch timer page, and each ready resource a frame loading the launcher page.
/// delayedLaunchControl is set in performImp and must be set before processQueryString runs.
/// </summary>
public class RetryPopulator : StandardPage {
    public RetryPopulatorControl viewControl;
    public DelayedLaunchControl delayedLaunchControl;

    public RetryPopulator(WIContext wiContext) : base(wiContext) {
        viewControl = new RetryPopulatorControl();
        wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
    }

    public override bool performImp() {
        delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
        // With no delayed-launch control, or nothing awaiting or ready, the view gets a RetryError
        // redirect to the home page and no iframes, and performImp still returns true.
        if (delayedLaunchControl == null
         || !(delayedLaunchControl.hasAwaitingResources()
           || delayedLaunchControl.hasReadyToLaunchResources())) {
            viewControl.redirectUrl = UIUtils.getMessageRedirectUrl(wiContext, Include.getHomePage(wiContext), MessageType.ERROR, "RetryError");
            viewControl.setRetryIframesHtml("");
            return true;
        }
        var retryFrameHtml = "";
        string appName = null;

        // In direct launch mode only the application named in the query string is handled.
        // Otherwise every awaiting resource is listed first, then every ready one.
        if (LaunchUtilities.getDirectLaunchModeInUse(wiContext)) {
            retryFrameHtml = processQueryString();
        }
        else {
            java.util.Iterator jIter = delayedLaunchControl.getAwaitingResourceIds().iterator();
            while (jIter.hasNext()) {
                appName = (string) jIter.next();
                var frameSrc = Constants.PAGE_DELAY_LAUNCH_TIMER + "?"
                                + "RetryApplication" + "=" + WebUtilities.escapeURL(appName)
                                + SessionToken.copyCsrfQueryToken(wiContext);
                retryFrameHtml = retryFrameHtml + getFrameHtml(appName, frameSrc);
            }
            jIter = delayedLaunchControl.getReadyToLaunchResourceIds().iterator();
            while (jIter.hasNext()) {
                appName = (string) jIter.next();
                var launchAppQSvars = Constants.PAGE_LAUNCHER + "?" + LaunchUtilities.getLaunchAppQueryStringFragment(wiContext, appName)
                                      + SessionToken.copyCsrfQueryToken(wiContext);
                retryFrameHtml = retryFrameHtml + getFrameHtml(appName, launchAppQSvars);
            }
        }
    viewControl.setRetryIframesHtml(retryFrameHtml);
    return true;
    }

    /// <summary>
    /// Builds a zero-sized hidden iframe whose name and id are both the id-encoded application
    /// name. src is inserted as given, so callers escape the application name inside it.
    /// </summary>
    private string getFrameHtml(string appName, string src) {
      var frameHtml =  "<iframe width=\"0\" height=\"0\" name=\"" + WebUtilities.encodeForId(appName) + "\" class=\"HiddenIframe\" "
                        + "id=\"" + WebUtilities.encodeForId(appName) + "\" " + "src=\"" + src + "\"></iframe>\n";
        return frameHtml;
    }      

    /* If a specific request comes in, just handle that app and don't bother with the others... */
    private string processQueryString() {
        // Awaiting is checked before ready, so an application in both lists gets the timer frame.
        // An application in neither list yields an empty string.
        var retryFrameHtml = "";
        string appName = wiContext.getWebAbstraction().getQueryStringParameter("RetryApplication");
        
        if (delayedLaunchControl.hasAwaitingResource(appName)) {
            var frameSrc = Constants.PAGE_DELAY_LAUNCH_TIMER + "?"
                                + "RetryApplication" + "=" + WebUtilities.escapeURL(appName)
                                + SessionToken.copyCsrfQueryToken(wiContext);
            retryFrameHtml = getFrameHtml(appName, frameSrc);
        }
        else if (delayedLaunchControl.hasReadyToLaunchResource(appName)) {
            var launchAppQSVars =  Constants.PAGE_LAUNCHER + "?" + LaunchUtilities.getLaunchAppQueryStringFragment(wiContext, appName)
                                   + SessionToken.copyCsrfQueryToken(wiContext);
            retryFrameHtml = getFrameHtml(appName, launchAppQSVars);
        }

        return retryFrameHtml;
    }
}
}

namespace com.obrotro.wi.pages.site {
///<summary>
///  Change view preferences.
///</summary>
public class ViewStyleSettings : StandardLayout
{
  ViewStyleSettingsPageControl viewControl;
  /// <summary>
  /// Starts true and is cleared by processRequest whenever the page redirects to the application
  /// list; performImp returns it.
  /// </summary>
  bool showPage;

  public ViewStyleSettings(WIContext wiContext) : base(wiContext)
  {
        viewControl = new ViewStyleSettingsPageControl();
        showPage = true;
        
        wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
  }

  override public bool performImp()
  {
    UserContext userContext = SessionUtils.checkOutUserContext(wiContext);
    
    processRequest(userContext);
    // Page chrome is set up only when the page is shown, and the user context is returned on both
    // paths.
    if (showPage) {
        initHtml();
    }

    SessionUtils.returnUserContext(userContext);
    
    return showPage;
  }

  private void initHtml()
  {
    recordCurrentPageURL();   
    setupNavControl();
    navControl.setCurrentLink(NavLink.APPLIST);
    navControl.setShowGraphicsMode(false);
    welcomeControl.setTitle(wiContext.getString("ScreenTitleChangeView"));
    welcomeControl.setBody("");
    layoutControl.formAction = "postback";
    viewControl.viewStyle = wiContext.getUserPreferences().getCompactViewStyle();
  }

  public override string getBrowserPageTitleKey()
  {
    return "BrowserTitleChangeView";
  }

  private void processRequest(UserContext userContext)
  {    
      var web = wiContext.getWebAbstraction();
      
      // Compact CSS option display
      viewControl.allowedViewStyles = wiContext.getConfiguration().getUIConfiguration().getCompactViewStyles();

      // The page stays shown only for a compact-layout request when more than one compact view
      // style is allowed. A GET shows the choices, and an "ok" postback with a style outside the
      // allowed set shows them again with SettingsError. A valid posted style is saved to the user
      // preferences. Any other postback mode, a single style or a non-compact layout sends the
      // user to the application list.
      if (viewControl.allowedViewStyles.size() > 1) {
        if (Include.isCompactLayout(wiContext)) {
            if (web.isPostRequest()) {
                // Save the result of the postback
                string postbackMode = web.getFormParameter("submitMode");
                if ("ok".Equals(postbackMode))
                {
                    CompactApplicationView compactViewStyle = CompactApplicationView.fromString(web.getFormParameter("radioCompactViewStyle"));
                    if (!viewControl.allowedViewStyles.contains(compactViewStyle)){
                        setFeedback(MessageType.ERROR, "SettingsError");
                    }
                    else {
                        showPage = false;
                        UserPreferences prefs = Include.getRawUserPrefs(wiContext.getUserEnvironmentAdaptor());
                        prefs.setCompactViewStyle(compactViewStyle);                
                        Include.saveUserPrefs(prefs, wiContext, userContext);
                    }
                }
                else {
                    showPage = false;
                }
            }
        }
        else {
            showPage = false;
        }
      }
      else {
          showPage = false;
      }

      if (!showPage) {
          // No multiple layouts, or we're not in compact mode - go to the application list
          web.clientRedirectToUrl(Constants.PAGE_APPLIST);
      }
  }
}
}
