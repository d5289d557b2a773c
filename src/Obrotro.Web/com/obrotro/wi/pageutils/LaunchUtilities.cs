using System;
using com.ms.vjsharp.lang;
using com.obrotro.wing.util;
using com.obrotro.wing;
using com.obrotro.wi.controlutils;
using com.obrotro.wi.mvc;
using com.obrotro.wing.webpn;
using com.obrotro.wi.types;
using com.obrotro.wi.pageutils.clientdetection;

namespace com.obrotro.wi.pageutils
{
	/// <summary>
	/// Launch state kept in three places: the server session, the client session and the current
	/// request's context. Booleans are stored as the strings "True"/"False", so any other stored
	/// value reads as false.
	/// </summary>
	public class LaunchUtilities
	{
		/// <summary>
		/// These key strings name session and request attributes, so renaming one orphans values
		/// already stored under the old name.
		/// </summary>
		private const string SV_DIRECT_LAUNCH = "CTX_DirectLaunch";
        private const string SV_DIRECT_LAUNCHED_APP = "CTX_DirectLaunchedApp";
        private const string SV_LAUNCH_APP = "CTX_LaunchApp";
        private const string SV_LAUNCH_APP_CSRF_TOKEN = "CTX_LaunchAppCsrfToken";
		private const string QSTR_LAUNCH_APPLICATION = "CTX_Application";
		public const string QSTR_LAUNCH_ONLY = "CTX_LaunchOnly";
        public const string PREVENT_AUTO_DESKTOP_LAUNCH = "CTX_AutoDesktoplaunchAttempted";

		/// <summary>
		/// Clears the pending launch app and its CSRF token together, so a token never outlives the
		/// app it was issued for.
		/// </summary>
		public static void clearSessionLaunchData(WIContext wiContext)
		{
            java.util.Map sessionState = getSessionState(wiContext);
			sessionState.put(SV_LAUNCH_APP, (object) null);
            sessionState.put(SV_LAUNCH_APP_CSRF_TOKEN, (object) null);
		}

		public static String getSessionLaunchApp(WIContext wiContext)
		{
			return getString(getSessionState(wiContext), SV_LAUNCH_APP);
		}

		public static void setSessionLaunchApp(WIContext wiContext, String appId)
		{
			setString(getSessionState(wiContext), SV_LAUNCH_APP, appId);
		}

        public static String getSessionLaunchAppCsrfToken(WIContext wiContext)
		{
			return getString(getSessionState(wiContext), SV_LAUNCH_APP_CSRF_TOKEN);
		}

		public static void setSessionLaunchAppCsrfToken(WIContext wiContext, String token)
		{
			setString(getSessionState(wiContext), SV_LAUNCH_APP_CSRF_TOKEN, token);
		}


		public static bool isSessionDirectLaunch(WIContext wiContext)
		{
			return getBool(getSessionState(wiContext), SV_DIRECT_LAUNCH);
		}
		public static void setSessionDirectLaunch(WIContext wiContext, bool value)
		{
			setBool(getSessionState(wiContext), SV_DIRECT_LAUNCH, value);
		}

        public static String getSessionDirectLaunchedApp(WIContext wiContext)
		{
            return getString(getSessionState(wiContext), SV_DIRECT_LAUNCHED_APP);
		}
		public static void setSessionDirectLaunchedApp(WIContext wiContext, String value)
		{
            setString(getSessionState(wiContext), SV_DIRECT_LAUNCHED_APP, value);
		}

        /// <summary>
        /// Use this function if you need to turn off the auto-launch of the primary desktop for this session.
        /// </summary>
        /// <param name="wiContext">Current context</param>
        public static void setAutoDesktopLaunchDisabled(WIContext wiContext) {
            // Only the presence of this key matters: getAutoDesktopLaunchEnabled tests
            // containsKey, so storing "False" here would still disable auto launch.
            setBool(getSessionState(wiContext), PREVENT_AUTO_DESKTOP_LAUNCH, true);
        }

		/// <summary>
		/// Query whether or not auto desktop is enabled for the current session.
		/// Do not confuse this with whether prelaunch enabled ... though at some point
		/// this might be acceptable.  We have been asked not to overload existing prelaunch
		/// functionality so we have created a new custom-to-Store function for this.
		/// </summary>
		/// <param name="wiContext">Current context</param>
		/// <returns>True if auto-launch of the desktop will take place, false otherwise</returns>
		public static bool getAutoDesktopLaunchEnabled(WIContext wiContext) {
			// No way back within the session: nothing here removes the key once set.
			return !getSessionState(wiContext).containsKey(PREVENT_AUTO_DESKTOP_LAUNCH);
		}
        
		/*
		 * Returns true if we can perform a script launch, false if the browser blocks
		 * ActiveX launch so that we should use direct launch instead.
		 * 
		 * Throws an exception if ResourceInfo is null
		 */
        public static bool canScriptLaunch(WIContext wiContext, ResourceInfo resource)
        {
            // A null resource throws instead of returning false, so callers learn of the bad
            // argument rather than silently falling back to direct launch.
            if (resource != null)
            {
                // WinCE clients always allow script launch, whatever the browser or client
                // detection says.
                return
                    (!browserBlocksLaunch(wiContext)
                    && DetectionUtils.hasClientForLaunch(wiContext, resource))
                    || wiContext.getClientInfo().osWinCE();
            }
            else
            {
                throw new java.lang.IllegalArgumentException("ResourceInfo parameter cannot be null");
            }
        }

		public static void clearClientSessionLaunchData(WIContext wiContext)
		{
			// Only the launch app is cleared here; the client session holds no CSRF token.
			getClientSessionState(wiContext).put(SV_LAUNCH_APP, null);
		}

		public static String getClientSessionLaunchApp(WIContext wiContext)
		{
			return getString(getClientSessionState(wiContext), SV_LAUNCH_APP);
		}

		public static void setClientSessionLaunchApp(WIContext wiContext, String appId)
		{
			setString(getClientSessionState(wiContext), SV_LAUNCH_APP, appId);
		}

		public static void putCachedLaunchInfo(WIContext wiContext, String appID, AppLaunchInfo launchInfo)
		{
			// One session attribute per app, keyed "AppLaunchInfo" + appID; e.g. app "Notepad" is
			// stored as "AppLaunchInfoNotepad".
			wiContext.getWebAbstraction().setSessionAttribute("AppLaunchInfo" + appID, launchInfo);
		}

		public static AppLaunchInfo getCachedLaunchInfo(WIContext wiContext, String appID)
		{
			return (AppLaunchInfo) wiContext.getWebAbstraction().getSessionAttribute("AppLaunchInfo" + appID);
		}

		public static bool hasCachedLaunchInfo(WIContext wiContext, String appID)
		{
			return getCachedLaunchInfo(wiContext, appID) != null;
		}

		public static void clearCachedLaunchInfo(WIContext wiContext, String appID)
		{
			// Clearing stores null under the key, which hasCachedLaunchInfo then reports as
			// absent.
			putCachedLaunchInfo(wiContext, appID, null);
        }

        /// <summary>
        /// Returns true if direct launch mode is in use for the session or the current request.
        /// </summary>
        public static bool getDirectLaunchModeInUse(WIContext wiContext)
        {
            return (isSessionDirectLaunch(wiContext) || isRequestDirectLaunch(wiContext));
        }

        public static void transferLaunchDataToSession(WIContext wiContext)
		{
            // Read before clearing, since the clear below discards the only copy.
            String appID = getClientSessionLaunchApp(wiContext);
            // We remove the launch app ID from the client session straight away,
            // since we do not have much control over whether we will be able to 
            // use this valule later - we probably will not.
            LaunchUtilities.clearClientSessionLaunchData(wiContext);
            // It seems that IIS is more than happy to trash the launch data from
            // the client session if we do not use it "soon" enough.  THerefore, 
            // we will transfer the client session lauanch data to the session
            // even if it is TO BE USED LATER (ie if it will be used on a secondary
            // request).
            if (appID != null)
            {
                // Don't set it in the client session, because it might be lost before it
                // is used - in fact, as explained above, it probably will be.
                if (wiContext.getConfiguration().getEnablePassthroughURLs())
                {
                    // The app and the direct-launch flag are set together; direct launch mode
                    // depends on the flag, getCurrentLaunchApp reads the app.
                    LaunchUtilities.setSessionLaunchApp(wiContext, appID);
                    LaunchUtilities.setSessionDirectLaunch(wiContext, true);
                }
            }
		}

		/// <summary>
		/// Starts from the plain error for the exception and replaces it with a message carrying a
		/// restart link only when the error suggests a desktop restart and the resource is a
		/// desktop that can be powered off.
		/// </summary>
		public static FeedbackMessage getLaunchErrorMessage(WIContext wiContext, java.lang.Exception e, ResourceInfo r)
		{
			// Get error message and source pair for display
			FeedbackMessage errMsg;
			MessageType msgType = MessageType.ERROR;
			String errorKey = getLaunchErrorKey(e);
			errMsg =  new FeedbackMessage(msgType, errorKey, new String[] { r.getDisplayName() });

			// See if this is a resolvable error, and build a link to resolve it (restart desktop)
			bool resourceUnavailable = (e is com.obrotro.wing.ResourceUnavailableException && ((com.obrotro.wing.ResourceUnavailableException)e).hasSuggestedResolution(com.obrotro.wing.types.ErrorResolution.RESTART_DESKTOP));
			// Same test as canPowerOffResource; non-desktop resources never get the restart link.
			bool powerOffSupported = (r is com.obrotro.wing.webpn.DesktopInfo && ((com.obrotro.wing.webpn.DesktopInfo)r).canPowerOff());

			if (resourceUnavailable)
			{
				if (powerOffSupported)
				{
					// Direct launch pages and the app list need different link fragments and
					// message keys, and the app-list message also takes the display name.
					if (getDirectLaunchModeInUse(wiContext))
					{
						String confirmRestartLink = UIUtils.getDirectLaunchConfirmRestartLinkFragment(wiContext, r.getId(), SessionToken.get(wiContext));
						
						// Get error message and source pair for display (with restart link)
						errMsg = new FeedbackMessage(MessageType.ERROR, "DirectLaunchResolvableError", new String[] { confirmRestartLink });
					}
					else // Normal app list launch
					{
						String confirmRestartLink = UIUtils.getApplistConfirmRestartLinkFragment(wiContext, r.getId(), r.getDisplayName(), SessionToken.get(wiContext));

						// Get error message and source pair for display (with restart link)
						errMsg = new FeedbackMessage(MessageType.ERROR, "NormalLaunchResolvableError", new String[] { confirmRestartLink, r.getDisplayName() });
					}
				}
			}

			return errMsg;
		}

		/// <summary>
		/// Order matters: subclasses must be tested before their base types, or e.g. a
		/// DesktopUnavailableException would fall into the general ResourceUnavailableException
		/// branch if it derives from it. Always returns a non-null key for a non-null exception.
		/// </summary>
		public static String getLaunchErrorKey(java.lang.Exception e)
		{
			String errorKey = null;
			
            if (e is AccessTokenException)
			{
                errorKey = Utils.getAuthErrorMessageKey((AccessTokenException) e);
			}
			else if (e is com.obrotro.wing.SessionLimitExceededException)
			{
				errorKey = "NoMoreActiveSessions";
			}
			else if (e is com.obrotro.wing.UnsupportedResourceOperationException)
			{
				errorKey = "UnsupportedClientType";
			}
			else if (e is com.obrotro.wing.NoSuchResourceException)
			{
				errorKey = "AppRemoved";
			}
			else if (e is com.obrotro.wing.DesktopUnavailableException)
			{
                errorKey = Utils.getDesktopErrorMessageKey((com.obrotro.wing.DesktopUnavailableException) e);
			}
			else if (e is com.obrotro.wing.ResourceUnavailableException)
			{
				errorKey = "ResourceError";
			}
			else
			{
				errorKey = "GeneralAppLaunchError";
			}
			return errorKey;
		}


		/// <summary>
		/// The query string wins; the session value is used only when the parameter is null or
		/// empty.
		/// </summary>
		public static String getCurrentLaunchApp(WIContext wiContext)
		{
			String currentLaunchApp = getQueryStringLaunchApp(wiContext);

			if (Strings.isEmpty(currentLaunchApp))
			{
				 currentLaunchApp = getSessionLaunchApp(wiContext);
			}

			return currentLaunchApp;
		}

		public static void setRequestDirectLaunch(WIContext wiContext, bool value)
		{
			WebAbstraction webAbstraction = wiContext.getWebAbstraction();
			webAbstraction.setRequestContextAttribute(SV_DIRECT_LAUNCH, toBoolString(value));
		}
		public static bool isRequestDirectLaunch(WIContext wiContext)
		{
			WebAbstraction webAbstraction = wiContext.getWebAbstraction();
            return fromBoolString(webAbstraction.getRequestContextAttribute(SV_DIRECT_LAUNCH));
		}

		public static String getQueryStringLaunchApp(WIContext wiContext)
		{
			WebAbstraction webAbstraction = wiContext.getWebAbstraction();
            String queryStringLaunchApp = webAbstraction.getQueryStringParameter(QSTR_LAUNCH_APPLICATION);
			return queryStringLaunchApp;
		}

		public static String getLaunchAppQueryStringFragment(WIContext wiContext, String appId)
		{
			java.lang.StringBuffer urlString = new java.lang.StringBuffer();
			urlString.append(QSTR_LAUNCH_APPLICATION);
			urlString.append("=");
			// The app ID is URL-escaped so characters like '&' or '=' cannot split the parameter;
			// getAppIdFromInitialQueryString undoes this.
			urlString.append(WebUtilities.escapeURL(appId));
			return urlString.ToString();
		}

		public static String getAppIdFromInitialQueryString(WIContext wiContext, String queryString)
		{
            String rawAppID = WebUtilities.getRawParameter(queryString, QSTR_LAUNCH_APPLICATION);
            String appID = WebUtilities.unescapeURL(rawAppID);
            return appID;
		}

		/// <summary>
		/// launchURL is placed inside single-quoted script literals unescaped, so it must not
		/// contain a single quote or newline.
		/// </summary>
		public static String getAutoLaunchJavaScript(WIContext wiContext, String launchURL)
		{
            String autoLaunchDivName = "launchDiv";


			String js;
			if (wiContext.getClientInfo().osPocketPC())
			{
				// Pocket PC navigates straight to the launch URL after a fixed 5000 ms delay
				// instead of calling autolaunch.
				js = "setTimeout(\"window.location.href = '" + launchURL + "'\", 5000);\n";
			}
			else
			{
                // Don't autolaunch if there is no content
                js = "if (document.getElementById('" + autoLaunchDivName + "') != null) { \n";
				if (Include.isOSEUEMSupport(wiContext))
				{
					// The timestamp parameter makes each launch URL distinct.
					js = js + "  var url = addCurrentTimeToURL('" + launchURL + "', '" + "LaunchId" + "'); \n";
				}
				else
				{
					js = js + "  var url = '" + launchURL + "'; \n";
				}
                js = js + "  autolaunch(url); \n";
                js = js + "}";
			}
			return js;
		}

		public static String getJavaScriptForReconnectAtLogin(WIContext wiContext, String reconnectURL)
		{
			// The frame name carries a per-environment suffix and must match the frame the page
			// renders, or the script finds no frame and does nothing.
			String windowName = "reconnectFrame" + Include.getFrameSuffix(wiContext.getUserEnvironmentAdaptor());

			String javascript;
			if(wiContext.getClientInfo().osPocketPC())
			{
				javascript = "window.location.href = '" + reconnectURL + "';";
			}
			else
			{
				// queryDS_Launch can occasionally take a while (and also generate page errors) so the checking
				// for ds_launch and href will greatly reduce the chance of the error and the possibility of the
				// auto-launch breaking because the client is still thinking about life.

				// There is no sense checking whether the page contains a DS_Launch instead of a
				// DS_Content for the onload launch, because in the case of redirected output applications,
				// there is always going to be a ds_launch (since they are launched immediately they are
				// clicked on).
				javascript = "var reconnectFrame = window.frames['" + windowName + "']; \n" +
					"if(reconnectFrame != null && reconnectFrame.location.href) {\n" +
					"  reconnectFrame.location.href = " +
					"addCurrentTimeToURL('" + reconnectURL + "', '" + "ReconnectId" + "'); \n" +
					"}";
			}
			return javascript;
		}

		/// <summary>
		/// True only for desktop IE with the local ICA client when scripted ICA launch is off;
		/// every other combination is treated as able to launch.
		/// </summary>
		public static bool browserBlocksLaunch(WIContext wiContext)
		{
			return (!wiContext.getClientInfo().osWinCE()
				  && !wiContext.getClientInfo().osPocketPC()
				  && wiContext.getClientInfo().isIE()
				  && Include.getSelectedRemoteClient(wiContext) == MPSClientType.LOCAL_ICA
				  && !Include.doIcaLaunchViaScripting(wiContext));
		}

        public static bool canPowerOffResource(ResourceInfo resource)
        {
            if (resource is com.obrotro.wing.webpn.DesktopInfo)
            {
                com.obrotro.wing.webpn.DesktopInfo desktop = (com.obrotro.wing.webpn.DesktopInfo) resource;
                return desktop.canPowerOff();
            }
            return false;
        }

		private static java.util.Map getSessionState(WIContext wiContext)
		{
			return wiContext.getUserEnvironmentAdaptor().getSessionState();
		}

        private static java.util.Map getClientSessionState(WIContext wiContext)
        {
            return wiContext.getUserEnvironmentAdaptor().getClientSessionState();
        }

		private static void setBool(java.util.Map state, String key, bool value)
		{
			state.put(key, toBoolString(value));
		}

		private static bool getBool(java.util.Map state, String key)
		{
			return fromBoolString(state.get(key));
		}

		private static void setString(java.util.Map state, String key, String value)
		{
			state.put(key, value);
		}

		private static String getString(java.util.Map state, String key)
		{
            return Utils.genCastToString(state.get(key));
		}

		private static String toBoolString(bool value)
		{
			return value ? "True" : "False";
		}

		private static bool fromBoolString(Object value)
		{
			// Exact, case-sensitive match: "true" or a null value reads as false.
			return StringImpl.equals("True", value);
		}
	}
}
