/*
 * Prepares the data for a page that embeds a client to launch one published application.
 * performImp reads the requested application and window size from the query string and fills the
 * AppEmbedControl with client class IDs, a carry-over query string and sizes. It then branches on
 * the chosen client: for the Java ICA client it selects applet archives and cookie handling, and
 * for the RDP ActiveX client it obtains launch info and converts it to RDP parameters, turning
 * known failures into error keys. The static cookie helpers copy session and authentication
 * cookies so the Java client can present them, either as script-readable copies or as an applet
 * parameter.
 */
namespace com.obrotro.wi.pages.site
{
	using System;
	using JavaCOREException = com.ms.vjsharp.cor.JavaCOREException;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptionsAttribute;
	using StringClass = com.ms.vjsharp.lang.StringImpl;
	using AppLaunchInfo = com.obrotro.wing.AppLaunchInfo;
	using AppLaunchParams = com.obrotro.wing.AppLaunchParams;
	using ClientParams = com.obrotro.wing.ClientParams;
	using LaunchConversionException = com.obrotro.wing.LaunchConversionException;
	using NoSuchResourceException = com.obrotro.wing.NoSuchResourceException;
	using MessageType = com.obrotro.wing.MessageType;
	using AccessTokenException = com.obrotro.wing.AccessTokenException;
	using ResourceUseException = com.obrotro.wing.ResourceUseException;
	using UnsupportedResourceOperationException = com.obrotro.wing.UnsupportedResourceOperationException;
	using DelayedLaunchControl = com.obrotro.wi.controls.DelayedLaunchControl;
	using AppEmbedControl = com.obrotro.wi.controls.AppEmbedControl;
	using ClientPackage = com.obrotro.wi.localization.ClientPackage;
	using ClientManager = com.obrotro.wi.localization.ClientManager;
	using JICAPackages = com.obrotro.wi.ui.JICAPackages;
	using ClientPlatform = com.obrotro.wi.types.ClientPlatform;
	using JavaPackage = com.obrotro.wi.types.JavaPackage;
	using LaunchUtilities = com.obrotro.wi.pageutils.LaunchUtilities;
	using DelayedLaunchUtilities = com.obrotro.wi.pageutils.DelayedLaunchUtilities;
	using ResourceEnumerationUtils = com.obrotro.wi.pageutils.ResourceEnumerationUtils;
	using SessionToken = com.obrotro.wi.pageutils.SessionToken;
	using SessionUtils = com.obrotro.wi.pageutils.SessionUtils;
	using UIUtils = com.obrotro.wi.pageutils.UIUtils;
	using Utils = com.obrotro.wi.pageutils.Utils;
	using Include = com.obrotro.wi.pageutils.Include;
	using Embed = com.obrotro.wi.pageutils.Embed;
	using WIContext = com.obrotro.wi.mvc.WIContext;
	using WebAbstraction = com.obrotro.wi.mvc.WebAbstraction;
	using WebCookie = com.obrotro.wi.mvc.WebCookie;
	using Platform = com.obrotro.wi.util.Platform;
	using ClientInfo = com.obrotro.wi.util.ClientInfo;
	using Strings = com.obrotro.wing.util.Strings;
	using ResourceInfo = com.obrotro.wing.webpn.ResourceInfo;
	using UserContext = com.obrotro.wing.webpn.UserContext;
	using Boolean = java.lang.Boolean;
	using StringBuffer = java.lang.StringBuffer;
	using BandwidthProfile = com.obrotro.wing.types.BandwidthProfile;
	using LaunchConversionErrorType = com.obrotro.wing.types.LaunchConversionErrorType;
	
	/// <summary> Get info for client launch of application.</summary>
	/// <seealso cref="Launch">
	/// </seealso>
	/// <seealso cref="AppEmbedControl">
	/// </seealso>
	/// <seealso cref="StandardLayout">
	/// </seealso>
	
	public class AppEmbed : StandardLayout
	{
		/// <summary>
		/// Hides the base layout's view control with this page's own control, which the constructor
		/// creates and performImp fills.
		/// </summary>
		[JavaFlags(4)]
		new public AppEmbedControl viewControl;
		private const System.String AUTH_COOKIE = "WIAuthId";
		private static readonly System.String SESSION_COOKIE = "ASP.NET_SessionId";
		/// <summary>
		/// The order here fixes the order of pairs in the Java client cookie string; any of these
		/// cookies missing from the request is left out.
		/// </summary>
		private static readonly System.String[] JAVA_CLIENT_COOKIES = { SESSION_COOKIE, AUTH_COOKIE, "WIUser", "WINGSession", "WINGDevice" };
		
		/// <summary>
		/// The control is created and stored as request attribute "viewControl" here, so performImp
		/// must run afterwards to fill that same object.
		/// </summary>
		public AppEmbed(WIContext wiContext):base(wiContext)
		{
			
			viewControl = new AppEmbedControl();
			wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override bool performImp()
		{
			// Stays null unless the RDP branch finds no cached launch info and has to consult the
			// delayed-launch countdown.
			com.obrotro.wi.controls.DelayedLaunchControl delayedLaunchControl = null;
			WebAbstraction web = wiContext.getWebAbstraction();
			
			ClientManager clientManager = Include.getClientManager(wiContext.getStaticEnvironmentAdaptor());
			System.String appName = LaunchUtilities.getQueryStringLaunchApp(wiContext);
			
			// Clear the launch info unless direct launch mode is in use
			if (!LaunchUtilities.getDirectLaunchModeInUse(wiContext))
			{
				// In direct launch mode the stored launch data is kept for this request, otherwise
				// any earlier launch data is discarded first.
				LaunchUtilities.clearSessionLaunchData(wiContext);
			}

			// Check if invoked in streaming mode
			System.String launchMethod = web.getQueryStringParameter("CTX_LaunchMethod");

			//Different client can override the selections in ClientSelection.aspx page
			viewControl.rdpClientClassID = Include.getWizardState(wiContext).getRdpClassID();
			// The ICA class ID follows the requesting client's platform, while the streaming class
			// ID below always comes from the STREAMING_WIN32 package.
			viewControl.icaClientClassID = wiContext.getConfiguration().getClientDeploymentConfiguration().getClientPackageConfig(wiContext.getClientInfo().getClientPlatform()).getClassId();
			viewControl.radeClientClassID = wiContext.getConfiguration().getClientDeploymentConfiguration().getClientPackageConfig(ClientPlatform.STREAMING_WIN32).getClassId();
			viewControl.homePage = Include.getHomePage(wiContext);

			// Initialize the query string
			viewControl.QS = new StringBuffer().append("CTX_UID").append("=1&").append(LaunchUtilities.getLaunchAppQueryStringFragment(wiContext, appName)).append(SessionToken.copyCsrfQueryToken(wiContext)).ToString();

			viewControl.appName = appName;
			// The ReconnectId and LaunchId metrics are appended only when this support is enabled,
			// so they are otherwise not carried over.
			if (Include.isOSEUEMSupport(wiContext))
			{
				viewControl.QS = UIUtils.addMetricToQueryString(viewControl.QS, "ReconnectId", web.getQueryStringParameter("ReconnectId"));
				viewControl.QS = UIUtils.addMetricToQueryString(viewControl.QS, "LaunchId", web.getQueryStringParameter("LaunchId"));
			}
			
			// Set client window size
			int[] size;
			// Index 0 is the width and index 1 the height; these strings may later be replaced by
			// the seamless size or by the RDP desktop size.
			size = UIUtils.validateClientWindowSize(web.getQueryStringParameter("CTX_WindowWidth"), web.getQueryStringParameter("CTX_WindowHeight"));
			viewControl.desiredHRES = System.Convert.ToString(size[0]);
			viewControl.desiredVRES = System.Convert.ToString(size[1]);
			
			// Determine the launch client to use
			if (StringClass.equals("streaming", launchMethod))
			{
				// A streaming launch always uses the streaming client and appends
				// CTX_LaunchMethod=streaming so later requests keep that mode.
				viewControl.client = "rade-rcoclient";
				viewControl.QS = new StringBuffer().append(viewControl.QS).append("&").append("CTX_LaunchMethod").append("=").append("streaming").ToString();
			}
			else
			{
				viewControl.client = Embed.getScriptedHostedAppLaunchClient(wiContext);
			}

			// Built from the sizes as they stand now, so later overrides do not change it; 800 and
			// 600 give "WIDTH=800 HEIGHT=600".
			viewControl.appSizeString = "WIDTH=" + viewControl.desiredHRES + " HEIGHT=" + viewControl.desiredVRES;

			if (StringClass.equals("ICA-JavaClient", viewControl.client))
			{

				// Select Java client
				ClientPackage jicaPack = clientManager.getClientPackage(ClientPlatform.JAVA, wiContext.getCurrentLocale());
				viewControl.clientPath = jicaPack.getUrl();
				// With no Java client package URL the page is sent to the home page with an error
				// message. Launch data is cleared only if a user context can be checked out, and
				// that context is returned straight after.
				if (viewControl.clientPath == null)
				{
					viewControl.redirectUrl = com.obrotro.wi.pageutils.UIUtils.getMessageRedirectUrl(wiContext, Include.getHomePage(wiContext), MessageType.ERROR, "GeneralAppLaunchError", "NoJavaClientOnServer");
					UserContext userContext = SessionUtils.checkOutUserContext(wiContext);
					if (userContext != null)
					{
						LaunchUtilities.clearSessionLaunchData(wiContext);
						SessionUtils.returnUserContext(userContext);
					}
				}
				else
				{
					// 	Chop off file name
					viewControl.clientPath = Strings.replace(viewControl.clientPath, "JICA-coreN.jar", "");

					// Prepare initialization code (currently used to force XenDesktop embedded launch to start immediately)
					viewControl.initTag = !(StringClass.equals("IE", wiContext.getClientInfo().getBrowser())) ? "onload=\"onInit();\"" : "onload=\"onInitIE();\"";

					// On the Java platform the script-readable cookie copies are made here,
					// whereas on .NET they are made at the end of performImp.
					if (Platform.isJava())
					{
						// Make the cookies script accessible when the browser shares them with the JRE.
						if (browserPropagatesCookiesToJRE(wiContext.getClientInfo()))
						{
							setCookies(wiContext);
						}
					}

					bool seamless = this.isSeamlessLaunch();

					if (seamless)
					{
						// A seamless launch uses a fixed small applet area of 330 by 142 instead
						// of the requested window size.
						viewControl.desiredHRES = "330";
						viewControl.desiredVRES = "142";
					}

					JICAPackages jicaPackages = new JICAPackages(wiContext.getConfiguration().getClientDeploymentConfiguration(), wiContext.getUserPreferences());
					// With no user preferences, or no bandwidth set, the package defaults chosen
					// by JICAPackages are left unchanged.
					BandwidthProfile bandwidthProfile = wiContext.getUserPreferences() == null?null:wiContext.getUserPreferences().getBandwidth();
					if (bandwidthProfile != null)
					{
						// Audio is enabled only for HIGH, while printer mapping is enabled for
						// HIGH or MED_HIGH; MED_HIGH therefore gives printing without audio.
						jicaPackages.setPackageEnabled(JavaPackage.AUDIO, (bandwidthProfile == BandwidthProfile.HIGH)?true:false);
						jicaPackages.setPackageEnabled(JavaPackage.PRINTER_MAPPING, (bandwidthProfile == BandwidthProfile.HIGH || bandwidthProfile == BandwidthProfile.MED_HIGH)?true:false);
					}
					jicaPackages.setUseSeamless(seamless);
					
					// set external values
					viewControl.jicaCode = jicaPackages.getCode();
					viewControl.jicaPackages = jicaPackages.getArchives();
					viewControl.jicaUseZeroLatency = jicaPackages.isPackageEnabled(JavaPackage.ZERO_LATENCY);
					viewControl.jicaLang = wiContext.getCurrentLocale().getLanguage();

					// Setup URL for CloseThisWindow.html
					System.String requestPath = web.getRequestPath();
					// For a path such as "/web/site/AppEmbed.aspx" the base is "/web/site/" and
					// closeURL becomes "/web/site/../html/CloseThisWindow.html"; with no slash,
					// lastIndexOf gives -1 and the base is empty.
					int slash = StringClass.lastIndexOf(requestPath, "/");
					System.String basePath = StringClass.substring(requestPath, 0, slash + 1);
					viewControl.closeURL = new StringBuffer().append(basePath).append("../html/CloseThisWindow.html").ToString();

					//For embedded deployment, the Java client has to get the WI cookies if the browser cannot propagate cookies
					// across to the JRE.
					if (browserPropagatesCookiesToJRE(wiContext.getClientInfo()) == false)
					{
						// Set cookie
						System.String cookie = getJavaClientCookieString(wiContext.getWebAbstraction());
						// The cookie string goes into a single-quoted applet parameter, so it is
						// attribute-encoded first, and it is left out entirely when no listed
						// cookie was present.
						if (!Strings.isEmpty(cookie))
						{
							viewControl.JICACookie = new StringBuffer().append("<param name=HttpCookie value='").append(encodeAttributeValue(cookie)).append("'>").ToString();
						}
					}
				}
			}
			else if (StringClass.equals("RDP-ActiveX", viewControl.client) && StringClass.equals("", viewControl.rdpLaunchErrorKey))
			{
				// This branch runs only when no RDP error key has been set yet.
				UserContext userContext;
				userContext = SessionUtils.checkOutUserContext(wiContext);
				if (userContext != null)
				{
					try
					{
						AppLaunchInfo launchInfo;
						// Launch info comes from the first of three sources: the cached info,
						// which is then cleared; a delayed launch whose countdown has finished,
						// which is removed from the countdown; or a fresh launch request of RDP
						// client type.
						launchInfo = LaunchUtilities.getCachedLaunchInfo(wiContext, appName);
						if (launchInfo != null)
						{
							LaunchUtilities.clearCachedLaunchInfo(wiContext, appName);
						}
						else
						{
							// check if there's a launch info pending for this app that already
							// completed it's countdown
							delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
							if (delayedLaunchControl != null && delayedLaunchControl.hasReadyToLaunchResource(appName))
							{
								launchInfo = delayedLaunchControl.getResourceLaunchInfo(appName);
								
								// get resource info so we can remove the countdown
								ResourceInfo resourceInfo = ResourceEnumerationUtils.getResource(appName, userContext);

								// execute the launch method we would have executed from DelayedLaunchControl
								bool doesntSupportScriptedResourceLaunch = !(LaunchUtilities.canScriptLaunch(wiContext, resourceInfo));
								// The removal is told whether the resource can be launched by
								// script, mirroring what the delayed-launch control would have
								// done itself.
								delayedLaunchControl.removeReadyToLaunchResource(appName, doesntSupportScriptedResourceLaunch);
							}
							else
							{
								launchInfo = (AppLaunchInfo) userContext.launchApp(appName, new AppLaunchParams(com.obrotro.wing.types.ClientType.RDP));
							}
						}
						
						// Settings are adjusted before conversion, and the converted desktop width
						// and height then replace the requested window size.
						Include.modifyLaunchSettings(launchInfo);
						
						viewControl.rdpParams = userContext.convertToRDPClientParams(launchInfo, null);
						viewControl.desiredHRES = viewControl.rdpParams.getParam("DesktopWidth");
						viewControl.desiredVRES = viewControl.rdpParams.getParam("DesktopHeight");
					}
					catch (AccessTokenException atex)
					{
						// Each handled failure becomes a message key; a LaunchConversionException
						// of any other error type sets no key here and falls to the generic key
						// below.
						viewControl.rdpLaunchErrorKey = Utils.getAuthErrorMessageKey(atex);
					}
					catch (UnsupportedResourceOperationException)
					{
						viewControl.rdpLaunchErrorKey = "UnsupportedClientType";
					}
					catch (NoSuchResourceException)
					{
						viewControl.rdpLaunchErrorKey = "AppRemoved";
					}
					catch (ResourceUseException)
					{
						viewControl.rdpLaunchErrorKey = "ResourceError";
					}
					catch (LaunchConversionException lcex)
					{
						if (lcex.getErrorType() == LaunchConversionErrorType.UNSUPPORTED_ACCESS_TOKEN)
						{
							viewControl.rdpLaunchErrorKey = "RDPUnsupportedAuthentication";
						}
						if (lcex.getErrorType() == LaunchConversionErrorType.UNSUPPORTED_CONNECTION_ROUTE)
						{
							viewControl.rdpLaunchErrorKey = "RDPUnsupportedConnection";
						}
					}
					// The checked-out user context is returned once the launch succeeds or one of
					// the handled failures is caught.
					SessionUtils.returnUserContext(userContext);
				}
				// Catches every path that produced neither parameters nor an error key, including
				// when no user context could be checked out.
				if (viewControl.rdpParams == null && StringClass.equals("", viewControl.rdpLaunchErrorKey))
				{
					viewControl.rdpLaunchErrorKey = "RDPLaunchError";
				}
			}
			// Strings returned from launch code
			viewControl.sessionDisconnected = wiContext.getString("SessionDisconnected");
			// Localized texts for the disconnect prompts are copied on every path, whichever
			// client was selected.
			viewControl.sessionQuestionDisconnect = wiContext.getString("SessionQuestionDisconnect");
			
			// For embedded .NET deployment move the session cookie to the root to align
			// with the Java client's use of the host's root for it's cookie.
			if ((StringClass.equals("ICA-JavaClient", viewControl.client)) && Platform.isDotNet() && browserPropagatesCookiesToJRE(wiContext.getClientInfo()))
			{
				// On .NET the session cookie copy is placed at the root path, matching the path
				// the Java client uses for its cookie.
				setCookies(wiContext);
			}
			return true;
		}

		/// <summary>
		/// Makes script-readable copies of the session, authentication and user cookies; only
		/// WIUser and WINGDevice are persistent, and the WING cookies are copied only for IE 6.
		/// </summary>
		private static void  setCookies(WIContext wiContext)
		{
			WebAbstraction web = wiContext.getWebAbstraction();
			ClientInfo clientInfo = wiContext.getClientInfo();
			System.String applicationPath = web.getApplicationPath();
			addScriptAccessibleCookie(web, SESSION_COOKIE, !Platform.isDotNet() ?applicationPath:"/", false);
			addScriptAccessibleCookie(web, AUTH_COOKIE, new StringBuffer().append(applicationPath).append("/").ToString(), false);
			addScriptAccessibleCookie(web, "WIUser", new StringBuffer().append(applicationPath).append("/").ToString(), true);
			if (clientInfo.isIE() && clientInfo.getBrowserVersionMajor() == 6)
			{
				addScriptAccessibleCookie(web, "WINGSession", new StringBuffer().append(applicationPath).append("/").ToString(), false);
				addScriptAccessibleCookie(web, "WINGDevice", new StringBuffer().append(applicationPath).append("/").ToString(), true);
			}
		}
		
		/// <summary>
		/// Adds a copy of a cookie that can be accessed by JavaScript.
		/// </summary>
		private static void addScriptAccessibleCookie(WebAbstraction web, System.String name, System.String path, bool persistent)
		{
			// Cookies absent from the request are skipped; the copy keeps the value but has
			// HttpOnly off and the given path, so script can read it.
			WebCookie fromCookie = web.getCookie(name);
			if (fromCookie != null)
			{
				WebCookie toCookie = new WebCookie();
				toCookie.setName(name);
				toCookie.setValue(fromCookie.getValue());
				toCookie.setPath(path);
				toCookie.setHttpOnly(false);
				web.addCookie(toCookie, persistent);
			}
		}
		
		/// <summary>
		/// Concatenates "name=value;" for each present listed cookie, e.g.
		/// "WIUser=abc;WINGSession=x;", then escapes each double quote with a backslash.
		/// </summary>
		private static System.String getJavaClientCookieString(WebAbstraction web)
		{
			
			StringBuffer buf = new StringBuffer();
			for (int i = 0; i < JAVA_CLIENT_COOKIES.Length; i++)
			{
				System.String name = JAVA_CLIENT_COOKIES[i];
				WebCookie cookie = web.getCookie(name);
				if (cookie != null)
				{
					buf.append(name);
					buf.append("=");
					buf.append(cookie.getValue());
					buf.append(";");
				}
			}
			System.String result = Strings.replace(buf.ToString(), "\"", "\\\"");
			return result;
		}
		
		/// <summary>
		/// Encodes a value for use inside a single-quoted HTML attribute.
		/// </summary>
		private static System.String encodeAttributeValue(System.String value)
		{
			// The ampersand is replaced first so the entities added by later replacements are not
			// escaped again; "a'b&c" becomes "a&#39;b&amp;c".
			System.String result = Strings.replace(value, "&", "&amp;");
			result = Strings.replace(result, "'", "&#39;");
			result = Strings.replace(result, "<", "&lt;");
			result = Strings.replace(result, ">", "&gt;");
			return result;
		}
		
		/// <returns>True if the client's browser co-ordinates cookies with the JRE.
		/// False otherwise.
		///
		/// For example, true if the client's browser is IE, false if the client's browser is Firefox.
		/// </returns>
		private static bool browserPropagatesCookiesToJRE(ClientInfo clientInfo)
		{
			// Only Firefox on a Mac counts as not sharing cookies with the JRE; every other
			// combination returns true.
			return false == (clientInfo.osMac() && clientInfo.isFirefox());
		}
		
		[JavaFlags(4)]
		public override System.String getBrowserPageTitleKey()
		{
			// No browser title key is supplied for this page.
			return null;
		}
		
		/// <returns>true to do a seamless launch, false otherwise.
		/// </returns>
		private bool isSeamlessLaunch()
		{
			// Seamless unless the preference equals Boolean.FALSE, so a null preference also gives
			// a seamless launch.
			return false == Boolean.FALSE.Equals(wiContext.getUserPreferences().getUseSeamless());
		}
	}
}
