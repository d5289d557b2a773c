using System;
using java.util;
using java.lang;
using com.obrotro.wi.controls;
using com.obrotro.wi.metrics;
using com.obrotro.wi.mvc;
using com.obrotro.wi.util;
using com.obrotro.wing;
using com.obrotro.wing.types;
using com.obrotro.wing.webpn;
using com.obrotro.wi.controlutils;
using com.obrotro.wing.util;
using com.obrotro.wi.pageutils;
using n = com.obrotro.wing.util;

namespace com.obrotro.wi.pages.site {
  /// <summary>
  /// Base for launch pages: builds an ICA launch file from a bandwidth template and reports launch
  /// failures either as HTTP headers or as a feedback redirect.
  /// </summary>
  public abstract class LaunchShared : StandardPage {
  
    public java.util.Random random;
    public LaunchControl viewControl;
    public PerformanceMetrics metrics;
    private PerformanceMetrics reconnectMetrics;
  
    public const String HTTP_HEADER_ICA_ERROR = "ICA-File-Error";
    public const String HTTP_HEADER_RADE_ERROR = "RAD-File-Error";
    public const String HTTP_STATUS_ICA_ERROR = "ICA File Unavailable";
    public const String HTTP_STATUS_RADE_ERROR = "RAD File Unavailable";
  
    public LaunchShared(WIContext wiContext, PerformanceMetrics metrics)
        : base(wiContext) {
      random = new java.util.Random();
      viewControl = new LaunchControl();
      // Metrics is cleared before the view control is registered and only assigned at the end of
      // construction.
      this.metrics = null;
      this.reconnectMetrics = null;
      wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
      this.metrics = metrics;
    }
  
    public override void setResponseCaching() {
       // Currently no caching on this page.  
    }
  
  
    public abstract String getAutoRadeUrl();
  
    public abstract String getRequestPageUrl();
  
    public abstract void writeICAFileContents(ICAFile icaFile);
  
    public abstract void writeRadFileContents(RADFile radFile, ICAFile icaFile);
  
    public virtual ICAFile generateIcaFile(UserContext userContext, AppLaunchInfo launchInfo) {
      WebAbstraction web = wiContext.getWebAbstraction();

      // Desktops always launch non-seamless, and this is set before modifyLaunchSettings so that
      // call sees the final value.
      if (launchInfo.getIsDesktop()) {
        launchInfo.setSeamless(false);
      }
      Include.modifyLaunchSettings(launchInfo);
      BandwidthProfile bandwidthProfile = launchInfo.getBandwidthProfile();
      // Any profile other than the four named ones falls back to default.ica.
      String icaTemplateFile = "default.ica";
      if (bandwidthProfile == BandwidthProfile.HIGH) {
        icaTemplateFile = "bandwidth_high.ica";
      }
      else if (bandwidthProfile == BandwidthProfile.MED_HIGH) {
        icaTemplateFile = "bandwidth_medium_high.ica";
      }
      else if (bandwidthProfile == BandwidthProfile.MEDIUM) {
        icaTemplateFile = "bandwidth_medium.ica";
      }
      else if (bandwidthProfile == BandwidthProfile.LOW) {
        icaTemplateFile = "bandwidth_low.ica";
      }
      ICAFile templateFile = null;
      // Templates live under WEB-INF/ on the Java platform and under conf/ elsewhere.
      String configDir = Platform.isJava() ? "WEB-INF/" : "conf/";
      java.io.Reader reader = web.contextPathResourceReader(String.Concat(configDir, icaTemplateFile));
      // When the template cannot be read, templateFile stays null and conversion goes ahead with
      // no template.
      if (reader != null) {
        try {
          templateFile = ICAFile.fromReader(reader, true);
        
          if (shouldSpecifyUILocale(web)) {
            templateFile.setValue("_$_APPNAME_$_", "UILocale", Locales.toString(launchInfo.getLocale(), '-'));      
          }


        }
        finally {
          // The reader is closed even when parsing or setting the locale throws.
          reader.close();
        }
      } 

      // Locale and template values must be in place before conversion, because the ICA file is
      // built from the template.
      ICAFile icaFile = userContext.convertToICAFile(launchInfo, null, templateFile);

      // The key is only replaced when a hash comes back, so a null hash leaves the original key in
      // the file.
      if (Include.obfuscateSessionSharingKey(wiContext)) {
        String sessionSharingKey = icaFile.getValue("_$_APPNAME_$_", "SessionsharingKey");
        String sessionSharingKeyHash = com.obrotro.wing.facadesupport.Support.getSessionSharingKeyHash(sessionSharingKey);
        if (sessionSharingKeyHash != null) {
          icaFile.setValue("_$_APPNAME_$_", "SessionsharingKey", sessionSharingKeyHash);
        }
      }

      return icaFile;
    }

    // Determine whether we should specify the locale for launch files.
    // We specify a UILocale if either of the following conditions is true:
    // - The user has explicitly chosen a locale other than English
    // - A locale requested by the browser is supported by a message resource
    // If neither condition is met, we won't specify a UILocale, so Receiver
    // can choose the best match from its own resources. 
    private bool shouldSpecifyUILocale(WebAbstraction web) {
      bool isUserChoice = false;
      // In AGE embedded mode the user's choice is ignored and only the browser locale match
      // counts.
      if (!AGEUtilities.isAGEEmbeddedMode(wiContext)) { // Not relevant for AGE mode
        // First check the user's own choice
        Locale userLocale = wiContext.getUserPreferences().getLocale();
        // The comparison is by language only, so en-GB and en-US both count as English.
        if (userLocale != null && !Locale.ENGLISH.getLanguage().Equals(userLocale.getLanguage())) {
          // User has explicitly chosen a language other than English. In this case, we should
          // specify a UILocale to ensure Receiver uses the correct language.
          isUserChoice = true;
        }
        else {
          // User has chosen English or made no choice
          isUserChoice = false;
        }
      }

      // Now we check to see if the locale/language is supported by
      // a message resource
      var clientLocales = web.getLocalesFromRequest();
      var bestMatch = Include.getLanguageManager(wiContext.getStaticEnvironmentAdaptor()).getBestMatch(clientLocales);

      // Return true if the locale is supported or the choice is from the user
      return bestMatch != null || isUserChoice;
    }

    // Set the response headers based on the client
    public virtual void setClientSpecificHeaders(WebAbstraction web, ClientInfo clientInfo) {
      // Only Pocket PC clients get the file as an attachment with a unique name.
      if (clientInfo.osPocketPC()) {
        web.appendResponseHeader("Content-Disposition", "attachment;filename=" + clientInfo.getUniqueICAFileName());
      }
    }
    
    public virtual String getLaunchMethod(){
      WebAbstraction web = wiContext.getWebAbstraction();
      
      // Supported values for method parameter
      // These should not be localised
      
      // Streaming method
      String method = web.getQueryStringParameter("CTX_LaunchMethod");
      // Any value other than "streaming", including null, becomes an empty string, so only
      // streaming is ever passed on.
      if (!"streaming".Equals(method)){
        method = "";
      }
      
      return method;
    }
    
    public virtual String getLocalLaunchQueryString(String nfuseAppName, String launchMethod) {
      // The current time in milliseconds plus a random int makes each launch URL distinct, for
      // example "1700000000000-42".
      String hashComponent = Long.toString((new Date()).getTime()) + Integer.toString(random.nextInt());
      String uid = "CTX_UID" + "=" + hashComponent + "&";
      uid += LaunchUtilities.getLaunchAppQueryStringFragment(wiContext, nfuseAppName); 
      
      if (!com.obrotro.wing.util.Strings.isEmpty(launchMethod)){
        uid += "&" + "CTX_LaunchMethod" + "=" + launchMethod;
      }
      
      return uid;
    }
    
    public virtual AppAccessMethod getAppAccessMethod(String launchMethod){
      // Only "streaming" selects streaming; every other value, including an empty string, gives
      // REMOTE.
      AppAccessMethod appAccessMethod = com.ms.vjsharp.lang.StringImpl.equals("streaming", launchMethod)? AppAccessMethod.STREAMING : AppAccessMethod.REMOTE;
      return appAccessMethod;
    }
    
    private String getReconnectTime() {
      WebAbstraction web = wiContext.getWebAbstraction();
      String reconnectTime = web.getQueryStringParameter("ReconnectId");
      return reconnectTime;
    }
    
    private void addMetrics(String nfuseUID) {
      WebAbstraction web = wiContext.getWebAbstraction();
      
      // Reconnect scenario
      // If from reconnect page we'll be transfering over the reconnect metrics
      String reconnectTime = getReconnectTime();
      // The reconnect id is used as a session key only when it parses as a base-10 long.
      if (n.Strings.isLong(reconnectTime, 10)) {
        this.reconnectMetrics = (PerformanceMetrics) web.getSessionAttribute(reconnectTime);
      }
      long scdStartTime = UIUtils.getMetricFromQueryString(wiContext, "LaunchId");
      if (reconnectMetrics != null) {
        metrics.addAll(reconnectMetrics);
        // On reconnect, SCD starts where RECD started, and RECD ends at this page's launch time.
        metrics.addMilliTiming(Constants.METRIC_START_SCD, metrics.getTiming(Constants.METRIC_START_RECD));
        metrics.addMilliTiming(Constants.METRIC_END_RECD, scdStartTime);
        // It is possible to be a reconnect and go through seemless.    
        if (doIncludeIfdcd(nfuseUID)) {
          long ifdcdStartTime = UIUtils.getMetricFromQueryString(wiContext, Constants.METRIC_START_IFDCD);
          metrics.addMilliTiming(Constants.METRIC_START_IFDCD, ifdcdStartTime);
        }
        
      }else {
        // Regular SCD Start time
        metrics.addMilliTiming(Constants.METRIC_START_SCD, scdStartTime);
      
        if (doIncludeIfdcd(nfuseUID)) {        
          // Outside a reconnect, IFDCD starts at the same time as SCD.
          metrics.addMilliTiming(Constants.METRIC_START_IFDCD, scdStartTime);
        }
      } 
    }
    
    protected AppLaunchInfo getDesktopLaunchInfo(String appId, UserContext userContext) {
      // A cached launch info is used once and then removed, so it takes priority over delayed
      // launches.
      AppLaunchInfo launchInfo = LaunchUtilities.getCachedLaunchInfo(wiContext, appId);
      if (launchInfo != null) {
        LaunchUtilities.clearCachedLaunchInfo(wiContext, appId);
        return launchInfo;
      }
      DelayedLaunchControl delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
      if (delayedLaunchControl != null && delayedLaunchControl.hasReadyToLaunchResource(appId)) {
        launchInfo = delayedLaunchControl.getResourceLaunchInfo(appId);
        ResourceInfo resourceInfo = ResourceEnumerationUtils.getResource(appId, userContext);
        bool doScriptLaunch = !LaunchUtilities.canScriptLaunch(wiContext, resourceInfo);
        // The flag passed here is the inverse of canScriptLaunch.
        delayedLaunchControl.removeReadyToLaunchResource(appId, doScriptLaunch);
      }
      return launchInfo;
    }
    
    
    private bool isUrlUnique(String launchUID, bool doEUEM) {
      //This is an additional unique "enough" piece of data, the metrics use this in the generated URL.
      return !n.Strings.isEmpty(launchUID) || doEUEM;
    }
    
    private bool doIncludeIfdcd(String launchUID) {
      // If we are analyzing the behaviour, set IFDCD Start marker
      return n.Strings.isEmpty(launchUID); 
    }
    
    
    // Used by many of the launch pages, and uses WI FeedbackMessages.
    // NOTE (i.e. Distinction from handleLaunchErrorWebpn)
    // This is handled very differently to the WebPN_Plugin version of handleLaunchError these functions can't be
    // shared.
    public virtual void handleLaunchError(FeedbackMessage feedbackMessage, AppAccessMethod appAccessMethod) {
      WebAbstraction web = getWebAbstraction();
      
      // For streaming always set the 500 response status and redirect via the header 
      // so the plugin can use the status headers to detect an error on the browserLaunch.  It is critical to do this
      // for the [apps] application so that the ResourceNotificationWindow will pickup the lastError id and redirect
      // to error.htm.  For other browsers that do not use the notification window (CR 34053). 
      if (appAccessMethod == AppAccessMethod.STREAMING && Embed.isScriptedStreamingAppLaunch(wiContext)){
        web.setResponseStatus(WebAbstraction.SC_INTERNAL_SERVER_ERROR, HTTP_STATUS_RADE_ERROR);
        web.appendResponseHeader(HTTP_HEADER_RADE_ERROR, feedbackMessage.getMessageString(wiContext));
        web.setSessionAttribute("LaunchFileErrorKey", feedbackMessage);
      }else if (appAccessMethod == AppAccessMethod.REMOTE && Embed.isScriptedHostedAppLaunch(wiContext)){
        web.setResponseStatus(WebAbstraction.SC_INTERNAL_SERVER_ERROR, HTTP_STATUS_ICA_ERROR);
        web.appendResponseHeader(HTTP_HEADER_ICA_ERROR, feedbackMessage.getMessageString(wiContext));
        web.setSessionAttribute("LaunchFileErrorKey", feedbackMessage);
        
      }else{
        this.viewControl.redirectUrl = FeedbackUtils.getFeedbackUrl(wiContext, feedbackMessage, Include.getHomePage(wiContext));
      }
      // When in direct launch mode, we want to clear the session launch data (try again page depends on it, 
      // but direct launch links do not) because we need to reauthenticate to get back in again.
      if (LaunchUtilities.getDirectLaunchModeInUse(wiContext)) {
        LaunchUtilities.clearSessionLaunchData(wiContext);
      }
    }
  }

}
