using System;
using com.obrotro.wi.controlutils;
using com.obrotro.wi.metrics;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.types;
using com.obrotro.wing.webpn;

namespace com.obrotro.wi.pages.site {
  /// <summary>
  /// The launch page (site/launch.aspx, and site/radeLaunch.aspx for a streamed launch): the
  /// launch file (.ica, or .rad when CTX_LaunchMethod is streaming) of the application or desktop
  /// that the query string names, for the client on the user's device. A desktop that the launcher
  /// has already started is launched from the launch information kept for it. A launch that fails,
  /// or of a resource no longer there, sends the user home with the error (the view follows
  /// viewControl.redirectUrl).
  /// </summary>
  public class Launch : LaunchShared {

    public Launch(WIContext wiContext)
        : base(wiContext, new PerformanceMetrics()) {
    }

    public override bool performImp() {
      String appId = LaunchUtilities.getCurrentLaunchApp(wiContext);
      // Clear the launch info unless direct launch mode is in use
      if (!LaunchUtilities.getDirectLaunchModeInUse(wiContext)) {
        LaunchUtilities.clearSessionLaunchData(wiContext);
      }
      UserContext userContext = SessionUtils.checkOutUserContext(wiContext);
      ResourceInfo resource = ResourceEnumerationUtils.getResource(appId, userContext);
      AppAccessMethod accessMethod = getAppAccessMethod(getLaunchMethod());
      ICAFile icaFile = null;
      RADFile radFile = null;
      if (resource == null) {
        handleLaunchError(new FeedbackMessage(MessageType.ERROR, "AppRemoved"), accessMethod);
      }
      else if (accessMethod == AppAccessMethod.STREAMING) {
        try {
          radFile = userContext.convertToRADFile((StreamedAppLaunchInfo) userContext.launchApp(appId, new AppLaunchParams(ClientType.RADE)));
        }
        catch (java.lang.Exception e) {
          handleLaunchError(LaunchUtilities.getLaunchErrorMessage(wiContext, e, resource), accessMethod);
        }
      }
      else {
        try {
          AppLaunchInfo launchInfo = getDesktopLaunchInfo(appId, userContext);
          if (launchInfo == null) {
            ClientType client = Embed.toWingClientType(Embed.getScriptedHostedAppLaunchClient(wiContext));
            launchInfo = (AppLaunchInfo) userContext.launchApp(appId, new AppLaunchParams(client));
          }
          icaFile = generateIcaFile(userContext, launchInfo);
        }
        catch (java.lang.Exception e) {
          handleLaunchError(LaunchUtilities.getLaunchErrorMessage(wiContext, e, resource), AppAccessMethod.REMOTE);
        }
      }
      SessionUtils.returnUserContext(userContext);
      if (radFile != null) {
        writeRadFileContents(radFile, null);
        return false;
      }
      if (icaFile == null) {
        return true;
      }
      writeICAFileContents(icaFile);
      return false;
    }

    public override String getAutoRadeUrl() {
      return Constants.PAGE_STREAMING_LAUNCH + "?" + getLocalLaunchQueryString(LaunchUtilities.getCurrentLaunchApp(wiContext), "streaming");
    }

    public override String getRequestPageUrl() {
      return Constants.PAGE_LAUNCH + "?" + getLocalLaunchQueryString(LaunchUtilities.getCurrentLaunchApp(wiContext), getLaunchMethod());
    }

    public override void writeICAFileContents(ICAFile icaFile) {
      WebAbstraction web = wiContext.getWebAbstraction();
      web.setResponseContentType("application/x-ica");
      setClientSpecificHeaders(web, wiContext.getClientInfo());
      web.writeToResponse(icaFile.ToString());
    }

    public override void writeRadFileContents(RADFile radFile, ICAFile icaFile) {
      WebAbstraction web = wiContext.getWebAbstraction();
      web.setResponseContentType("application/x-rad");
      web.writeToResponse(radFile.ToString());
    }
  }
}
