using System;
using com.obrotro.wi.mvc;
using com.obrotro.wi.types;

namespace com.obrotro.wi.pageutils
{
	/// <summary>
	/// Summary description for Common UI Utilities.
	/// </summary>
	public partial class UIUtils
	{
		public const System.String TARGET_MAIN_FRAME = "WIMainFrame";
		public const System.String TARGET_TOP = "top";

		/// <summary>
		/// Adds a metric to the query string.
		/// </summary>
		/// <param name="qs">the starting query string.  Can be null.</param>
		/// <param name="metricName">the name of hte metric</param>
		/// <param name="metricValue">the value of the metric.  It must be valid numerical value.</param>
		/// <returns>the query string with the metric appended, or the unchanged query string.</returns>
		public static System.String addMetricToQueryString(System.String qs, System.String metricName, System.String metricValue)
		{
			// A null query string is returned unchanged and is never turned into an empty one.
			if (qs != null)
			{
                // The separator is only needed when something is already present, so "" becomes
                // "m=5" and "a=1" becomes "a=1&m=5".
                System.String seperator = (qs.Length != 0) ? "&" : "";

				// The metric is added only when its value parses as a base-10 long; otherwise the
				// query string is returned as it came in.
				if (metricName != null && metricName.Length != 0 && com.obrotro.wing.util.Strings.isLong(metricValue, 10))
				{
					qs = qs + seperator + metricName + "=" + metricValue;
				}
			}
            
			return qs;
		}

		/// <summary>
		/// Gets the client screen resolution stored in the client session state.
		/// A default is used if none is stored or it is not valid.
		/// </summary>
		/// <param name="wiContext">The WIContext for the current page.</param>
		public static System.Int32[] getCookieScreenRes(WIContext wiContext)
		{
			// The "-1" defaults are never parsed as a size; they fall outside the valid range so
			// validateClientWindowSize replaces them with 640x480.
			System.String width = "-1";
			System.String height = "-1";
            System.String icaScreenResolution = (System.String)wiContext.getUserEnvironmentAdaptor().getClientSessionState().get("icaScreenResolution");
			if (icaScreenResolution != null)
			{
				// The stored value is expected as "WIDTHxHEIGHT", for example "1024x768" gives
				// width "1024" and height "768". Without an "x" both parts stay at "-1" and the
				// default is used.
				System.Int32 i = icaScreenResolution.IndexOf("x");
				if (i != -1)
				{
					width = icaScreenResolution.Substring(0, (i)-(0));
					height = icaScreenResolution.Substring(i + 1);
				}
			}

			return validateClientWindowSize(width, height);
		}

        /**
        * Encloses jscript in a javascript script tag and wraps any existing commends in a standard java script
        * comment block.  This prevents the javascript from being displayed in older browsers (i.e. < 4.0) and
        * needed for <script src> tags.
        * 
        * @param jscript the text for the script.  It must be valid javascript.  At this time, no conversion is done
        * to the end user so must be valid in the code contet it is placed.
        */
        public static System.String getJavascript(System.String jscript)
        {
            // The trailing ";" is added after the caller's script, and the "<!--" and "// -->"
            // lines hide the body from browsers that do not run scripts. The script text itself is
            // inserted with no escaping.
            System.String script = "<script type=\"text/javascript\">\n<!--\n" + jscript + ";\n" + "// -->\n" + "</script>";
            return script;
        }

        /**
        * Return URL to the logged out page carrying the given message
        *
        * @param wiContext WiContext object for the current page
        * @param messageType Message type (e.g. MessageType.ERROR) 
        * @param messageKey Message key from localization bundle (e.g. "ICAComms")
        * @param logMsgKey The key of the message to log, or null for no logging
        */
        public static System.String getLoggedOutRedirectURL(WIContext wiContext, com.obrotro.wing.MessageType messageType, System.String messageKey, System.String logMsgKey)
        {
            return getLoggedOutRedirectURL(wiContext, messageType, messageKey, null, logMsgKey);
        }


        /**
        * Return URL to the logged out page carrying the given message
        *
        * @param wiContext WiContext object for the current page
        * @param messageType Message type (e.g. MessageType.ERROR) 
        * @param messageKey Message key from localization bundle (e.g. "ICAComms")
        * @param messageArg Optional parameter to be used in localized error message with "{param}" markup
        * @param logMsgKey The key of the message to log, or null for no logging
        */
        public static System.String getLoggedOutRedirectURL(WIContext wiContext, com.obrotro.wing.MessageType messageType, System.String messageKey, System.String messageArg, System.String logMsgKey)
        {
            System.String csmOut = (System.String)wiContext.getUserEnvironmentAdaptor().getClientSessionState().get("CTXSMCLoggedOut");
            // The comparison ignores case and matches the "On" written by prepareLogout.
            System.Boolean csmLoggedOut = "On".Equals(csmOut, System.StringComparison.OrdinalIgnoreCase);
            System.String loginURL;

            // In gateway embedded mode the user goes back to the login page with no message, log
            // entry or smart card flag, so messageKey, messageArg and logMsgKey are all ignored.
            if (AGEUtilities.isAGEEmbeddedMode(wiContext))
            {
                loginURL = "../auth/" + com.obrotro.wi.pageutils.Constants.PAGE_LOGIN;
            }
            else
            {
                System.String msgParams = "";
                if (csmLoggedOut)
                {
                    msgParams = "CTX_SmartCardLoggedOut" + "=" + "On";
                }

                // Logging happens only when a log key is given. The returned event ID is then
                // carried in the redirect so the page can show it.
                System.String logEventId = (logMsgKey == null) ? null : wiContext.log(messageType, logMsgKey);
                // msgParams becomes the prefix, so the smart card flag always comes first in the
                // query, for example "?CTX_SmartCardLoggedOut=On&CTX_MessageType=...".
                System.String redirectQueryStr = getMessageQueryStr(msgParams, messageType, messageKey, messageArg, logEventId);
                loginURL = "../auth/" + com.obrotro.wi.pageutils.Constants.PAGE_LOGGEDOUT + redirectQueryStr;
            }
            return loginURL;
        }

        /**
        * getMessageRedirectUrl
        * @param wiContext WiContext object for the current page
        * @param redirectUrl String
        * @param msgType MessageType
        * @param displayMsgKey String
        *
        * @return redirectUrl String
        */
        public static System.String getMessageRedirectUrl(WIContext wiContext, System.String redirectUrl, com.obrotro.wing.MessageType msgType, System.String displayMsgKey)
        {
            System.String url = getMessageRedirectUrl(wiContext, redirectUrl, msgType, displayMsgKey, null);
            return url;
        }

        /**
        * getMessageRedirectUrl with logging
        * @param wiContext WiContext object for the current page
        * @param redirectUrl String
        * @param msgType MessageType
        * @param displayMsgKey String
        * @param logMsgKey String
        *
        * @return redirectUrl String
        */
        public static System.String getMessageRedirectUrl(WIContext wiContext, System.String redirectUrl, com.obrotro.wing.MessageType msgType, System.String displayMsgKey, System.String logMsgKey)
        {
            System.String logEventId = null;
            if (logMsgKey != null)
            {
                // This uses the three-argument log overload with null arguments, unlike
                // getLoggedOutRedirectURL, which uses the two-argument one.
                logEventId = wiContext.log(msgType, logMsgKey, null);
            }
            // The query string always begins with "?", so redirectUrl must not already contain a
            // query, or the result would hold two "?".
            redirectUrl = redirectUrl + getMessageQueryStr(msgType, displayMsgKey, logEventId);
            return redirectUrl;
        }

        public static System.String getMessageQueryStr(com.obrotro.wing.MessageType messageType, System.String messageKey)
        {
            System.String qStr = getMessageQueryStr(messageType, messageKey, null);
            return qStr;
        }

        public static System.String getMessageQueryStr(com.obrotro.wing.MessageType messageType, System.String messageKey, System.String logEventID)
        {
            System.String qStr = getMessageQueryStr(messageType, messageKey, null, logEventID);
            return qStr;
        }

        public static System.String getMessageQueryStr(com.obrotro.wing.MessageType messageType, System.String messageKey, System.String messageArg, System.String logEventID)
        {
            System.String qStr = getMessageQueryStr(null, messageType, messageKey, messageArg, logEventID);
            return qStr;
        }

        /// <summary>
        /// This builds "?a=..&amp;b=..". The prefix is taken as it stands, with no escaping, and
        /// gets a leading "?" only if it lacks one. Empty parts are left out, so if every input is
        /// null or empty the result is "".
        /// </summary>
        public static System.String getMessageQueryStr(System.String prefix, com.obrotro.wing.MessageType messageType, System.String messageKey, System.String messageArg, System.String logEventID)
        {
            System.Text.StringBuilder buf = new System.Text.StringBuilder(300);
            System.String seperator = "?";

            if (!com.obrotro.wing.util.Strings.isEmpty(prefix))
            {
                if (!prefix.StartsWith("?"))
                {
                    buf.Append("?");
                }
                buf.Append(prefix);
                seperator = "&";
            }

            if (messageType != null)
            {
                buf.Append(seperator);
                // The message type is written by its ToString form, and the page that reads it
                // must parse that same form.
                buf.Append("CTX_MessageType" + "=" + com.obrotro.wing.util.WebUtilities.escapeURL(((com.obrotro.wing.MessageType)messageType).ToString()));
                seperator = "&";
            }

            if (!com.obrotro.wing.util.Strings.isEmpty(messageKey))
            {
                buf.Append(seperator);
                buf.Append("CTX_MessageKey" + "=" + com.obrotro.wing.util.WebUtilities.escapeURL(messageKey));
                seperator = "&";
            }

            if (!com.obrotro.wing.util.Strings.isEmpty(messageArg))
            {
                buf.Append(seperator);
                buf.Append("CTX_MessageArgs" + "=" + com.obrotro.wing.util.WebUtilities.escapeURL(messageArg));
                seperator = "&";
            }

            if (!com.obrotro.wing.util.Strings.isEmpty(logEventID))
            {
                buf.Append(seperator);
                // The separator is not updated after the last parameter, because nothing follows
                // it.
                buf.Append("CTX_LogEventID" + "=" + com.obrotro.wing.util.WebUtilities.escapeURL(logEventID));
            }

            return buf.ToString();
        }

        /**
        * Convenience method for retrieving a metric from the query string.
        *
        * @param wiContext the WIContext object.  It must not be null.
        * @param metricName the name of the metric.  It must not be null or blank.
        *
        * @return the value of the metric or -1 if the metric does not exist.
        */
        public static System.Int64 getMetricFromQueryString(WIContext wiContext, System.String metricName)
        {
            System.String queryStrVal = wiContext.getWebAbstraction().getQueryStringParameter(metricName);
            // -1 is returned both when the parameter is absent and when it is not a base-10 long,
            // so a real value of -1 cannot be told apart from a missing one.
            System.Int64 metric = - 1;
            if (com.obrotro.wing.util.Strings.isLong(queryStrVal, 10))
            {
                metric = System.Int64.Parse(queryStrVal);
            }

            return metric;
        }

        /// <summary>
        /// "Non-encoded" means the cookie value is returned exactly as stored, with no decoding. A
        /// null cookie name gives null without a lookup.
        /// </summary>
        public static System.String getNonEncodedCookie(WebAbstraction web, System.String cookieName)
        {
            System.String cookieVal = null;

            if (cookieName != null)
            {
                WebCookie cookie = web.getCookieIgnoreCase(cookieName);
                if (cookie != null)
                {
                    cookieVal = cookie.getValue();
                }
            }
            return cookieVal;
        }


        /**
        * Gets the height of the screen of the client.
        * Will return a default if none was stored.
        * @param wiContext The WIContext
        * @return The screen height
        */
        public static System.Int32 getScreenHeight(WIContext wiContext)
        {
            System.Int32 height = wiContext.getClientInfo().getScreenHeight();
            // A zero from the client info means no size was reported, so the value stored in the
            // session, or 640x480, is used instead.
            if (height == 0)
            {
                System.Int32[] screenRes = getCookieScreenRes(wiContext);
                height = screenRes[1];
            }
            return height;
        }

        /**
        * Gets the width of the screen of the client.
        * Will return a default if none was stored.
        * @param wiContext The WIContext
        * @return The screen width
        */
        public static System.Int32 getScreenWidth(WIContext wiContext)
        {
            System.Int32 width = wiContext.getClientInfo().getScreenWidth();
            // Zero means no width was reported; this falls back the same way as getScreenHeight.
            if (width == 0)
            {
                System.Int32[] screenRes = getCookieScreenRes(wiContext);
                width = screenRes[0];
            }
            return width;
        }

		/// <summary>
		/// Handles a failed login: stores the logon type, logs the message,
		/// abandons the session and redirects to the login page with a message
		/// telling the user how to proceed.
		/// </summary>
		public static void  HandleLoginFailedMessage(WIContext wiContext, com.obrotro.wing.MessageType msgType, System.String displayMsgKey)
		{
            com.obrotro.wi.pageutils.UIUtils.HandleLoginFailedMessage(wiContext, msgType, displayMsgKey, null, null, null);
		}

		public static void  HandleLoginFailedMessage(WIContext wiContext, com.obrotro.wing.MessageType msgType, System.String displayMsgKey, System.String msgArg, System.String logMessageKey, System.Object[] logMessageArgs)
		{
			com.obrotro.wing.UserEnvironmentAdaptor userEnvAdaptor = wiContext.getUserEnvironmentAdaptor();
			WebAbstraction web = wiContext.getWebAbstraction();
			
			// Store config information, which is necessary for upcoming page, and then,
			// allow users to see a login screen trusted mode is false.
			Authentication.storeLogonType(null, userEnvAdaptor);

            // Log message
            System.String logEventId = null;
		    // Which log overload is used depends only on whether arguments exist; logMessageKey is
		    // passed even when it is null.
		    if(logMessageArgs != null)
			{
				logEventId = wiContext.log(msgType, logMessageKey, logMessageArgs);
			}
			else
			{
				logEventId = wiContext.log(msgType, logMessageKey);
			}

            // Redirect to login page with an error message
			System.String redirectURL = Constants.PAGE_LOGIN + com.obrotro.wi.pageutils.UIUtils.getMessageQueryStr(msgType, displayMsgKey, msgArg,logEventId);

			// commit userEnvAdaptor state if it hasn't been done yet
			if(!userEnvAdaptor.isCommitted())
			{
				userEnvAdaptor.commitState();
				userEnvAdaptor.destroy();
			}

            // Abandon wi session, but, not abandon authentication session
			web.abandonSession();
			web.clientRedirectToUrl(redirectURL);
		}

        /**
        * Handles a failed login using the details held in a status message.
        * @param wiContext The WIContext for the current page
        * @param status The status message describing the failure
        */
        public static void HandleLoginFailedMessage(WIContext wiContext, com.obrotro.wi.mvc.StatusMessage status)
        {
            com.obrotro.wi.pageutils.UIUtils.HandleLoginFailedMessage(wiContext, status.getType(), status.getDisplayMessageKey(), status.getDisplayMessageArg(), status.getLogMessageKey(), status.getLogMessageArgs());
		}

		public static void  handleLogout(WIContext wiContext, com.obrotro.wing.MessageType msgType, System.String displayMsgKey)
		{
            com.obrotro.wi.pageutils.UIUtils.handleLogout(wiContext, msgType, displayMsgKey, null, true);
		}

        public static void handleLogout(WIContext wiContext, com.obrotro.wing.MessageType msgType, System.String displayMsgKey, System.Boolean endSession)
        {
            com.obrotro.wi.pageutils.UIUtils.handleLogout(wiContext, msgType, displayMsgKey, null, endSession);
        }

        public static void handleLogout(WIContext wiContext, com.obrotro.wing.MessageType msgType, System.String displayMsgKey, System.String msgArg, bool endSession)
        {
            // Perform common pre-logout procedure to set up session and credential (if any)
            prepareLogout(wiContext);

			System.String url = com.obrotro.wi.pageutils.UIUtils.getLoggedOutRedirectURL(wiContext, msgType, displayMsgKey, msgArg, null);
			wiContext.getWebAbstraction().clientRedirectToUrl(url);

			// When the session is kept, the session-state flags set by prepareLogout stay readable
			// by the logged-out page.
			if (endSession)
			{
				wiContext.getWebAbstraction().abandonSession();
			}
		}

        public static void prepareLogout(WIContext wiContext)
        {
            com.obrotro.wing.UserEnvironmentAdaptor userEnvAdaptor = wiContext.getUserEnvironmentAdaptor();
            WebAbstraction web = wiContext.getWebAbstraction();

            // Check to see if AGE integration is running.  If it is, that is
            // only thing which could possibly satisfy logon requirements.
            if (AGEUtilities.isAGEIntegrationEnabled(wiContext))
            {
                userEnvAdaptor.getClientSessionState().put("ObrotroAGELoggedOut", "On");

                // For the direct access scenario do call to the AGE
                // gateway for logout to perform session logoff from
                // the AGE session state store.

                // For the embedded mode scenario, the configuration
                // data exists on both local session state and on the
                // AGE gateway state (via cookie).

                // For embedded mode we need to flip back to Login mode.
                // However retain the same mode as the previous state
                // for direct mode access.
                AGEAccessMode ageAccess = AGEUtilities.getAGEAccessMode(wiContext);
                // DIRECT ends the session on the gateway. EMBEDDED switches the stored logon type
                // back to untrusted login. Any other mode only sets the logged-out flag.
                if (ageAccess.Equals(AGEAccessMode.DIRECT))
                {
                    AGEUtilities.doAGELogout(wiContext);
                }
                else if (ageAccess.Equals(AGEAccessMode.EMBEDDED))
                {
                    Authentication.setUntrustedLogonType(null, userEnvAdaptor);
                }
            }
            else
            {
                // This should be called before other parameters are unset, so following function can know logon information
                WIAuthType logonType = Authentication.getUntrustedLogonType(userEnvAdaptor);

                // Attempt to use CSM in XenDesktop 4 Multi-Factor Authentication, that is In-Session Smart Card Logon, only if we are logged on
                // and in certificate login.
                System.Boolean isLoggedOn = true;

                // Reading the authentication state can throw IllegalStateException; that case
                // counts as not logged on.
                try
                {
                    isLoggedOn = (Authentication.getAuthenticationState(web) != null && Authentication.getAuthenticationState(web).isAuthenticated()) ? true : false;
                }
                catch (java.lang.IllegalStateException e)
                {
                    isLoggedOn = false;
                }


                // Silent smart card re-logon is allowed only for a user logged on by certificate.
                // Every other path turns it off explicitly, so an earlier "On" cannot carry over.
                if (isLoggedOn && WIAuthType.CERTIFICATE.Equals(logonType))
                {
                    userEnvAdaptor.getClientSessionState().put("CTXSMCLoggedOut", "On");
                    userEnvAdaptor.getClientSessionState().put("CTXAllowSilent", "On");
                }
                else
                {
                    // Don't attempt direct CSM logon due to invalid environment
                    userEnvAdaptor.getClientSessionState().put("CTXAllowSilent", "Off");
                }
            }
        }

        public static void handleMessage(WIContext wiContext, System.String redirectURL, com.obrotro.wing.MessageType msgType, System.String displayMsgKey)
        {
            com.obrotro.wi.pageutils.UIUtils.handleMessage(wiContext, redirectURL, msgType, displayMsgKey, null);
        }

        public static void handleMessage(WIContext wiContext, System.String redirectURL, com.obrotro.wing.MessageType msgType, System.String displayMsgKey, System.String logMsgKey)
        {
			wiContext.getWebAbstraction().clientRedirectToUrl(getMessageRedirectUrl(wiContext, redirectURL, msgType, displayMsgKey, logMsgKey));
		}

		/// <summary>
		/// Checks if the size is a valid client window size
		/// </summary>
		/// <returns>true if valid, false otherwise</returns>
		public static bool isValidClientSize(System.Int32 width, System.Int32 height)
		{
            System.Boolean valid = true;
			// Both sides must be in 1..32768; zero, negative numbers and anything larger are
			// rejected.
			if (width <= 0 || width > 32768 || height <= 0 || height > 32768)
			{
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// Checks for valid coordinates.  It will return a default value if any of the input parameters are
		/// not valid.
		/// </summary>
		private static System.Int32[] validateClientWindowSize(System.Int32 width, System.Int32 height)
		{
			if (!isValidClientSize(width, height))
			{
				// Any invalid side replaces both sides, so a valid width is never paired with the
				// default height.
				width = 640;
				height = 480;
			}
			System.Int32[] wh = new System.Int32[]{width, height};
			return wh;
		}

		/**
		* Generate Popup ID from the control ID. The naming convention is:
		* Popup_{id you want}. Popup_ is an underscore.
		* @param controlId the original control ID.
		* @return the Popup ID
		*/
		public static System.String getPopupId(System.String controlId)
		{
            System.String popupId = "Popup_" + controlId;
			return popupId;
  		}

        /**
        * Return style sheet URL with appropriate query parameters based on user agent.
        * @return the style sheet URL.
        */
        public static System.String getStyleSheetURL(WIContext wiContext)
        {
            System.String url = Constants.PAGE_STYLE;
            // The cacheString joins locale, layout, resource hash and configuration hash with
            // "++", so a change in any of them gives a new URL. Example: "?cacheString=en++"
            // followed by the layout name, then "++hash1++hash2".
            url = url + "?cacheString=" + com.obrotro.wing.util.Locales.toString(wiContext.getCurrentLocale());
            url = url + "++";
            if (AGEUtilities.isAGEEmbeddedMode(wiContext))
            {
                // The embedded-mode check comes first, so it wins over the compact layout choice.
                url = url + "ageembedded";
            }
            else if (Include.isCompactLayout(wiContext))
            {
                url = url + LayoutType.COMPACT;
            }
            else
            {
                url = url + LayoutType.NORMAL;
            }

            url = url + "++" + wiContext.getResourceBundleCryptoHash();
            url = url + "++" + wiContext.getConfiguration().getHash();

            return url;
        }

        /**
        * Return javascript URL with appropriate query parameters.
        * @return the javascript URL.
        */
        public static System.String getJavascriptURL(WIContext wiContext)
        {
            System.String url = Constants.PAGE_JAVASCRIPT;
            url = url + "?cacheString=" + com.obrotro.wing.util.Locales.toString(wiContext.getCurrentLocale());
            url = url + "++";
            if (Include.isCompactLayout(wiContext))
            {
                url = url + LayoutType.COMPACT;
            }
            else
            {
                url = url + LayoutType.NORMAL;
            }

            url = url + "++" + wiContext.getResourceBundleCryptoHash();
            url = url + "++" + wiContext.getConfiguration().getHash();

            // Signed-in users get a separate cache key, so the script cached for anonymous pages
            // is not served to them.
            if (Include.isLoggedIn(wiContext.getWebAbstraction()))
            {
                url = url + "++authenticated";
            }

            return url;
        }

        public static System.String generateHelpLinkMarkup(WIContext wiContext, System.String id, System.String cssClass)
        {
            System.String altText = wiContext.getString("HelpIconAltText");
            java.io.StringWriter writer = new java.io.StringWriter();
            writer.write("<a id='");
            writer.write(id);
            writer.write("' class='");
            writer.write(cssClass);
            // The id, cssClass and alt text are written into single-quoted attributes without
            // escaping, so callers must pass values that are already safe for HTML.
            writer.write("' href='#' ><img alt='" + altText + "' title='' src='");
            writer.write(com.obrotro.wi.util.ClientInfoUtilities.getImageName(wiContext.getClientInfo(), "../media/Help.png"));
            writer.write("' ></a>");

            return writer.ToString();
        }

        public static System.String getApplistConfirmRestartLinkFragment(WIContext wiContext, com.obrotro.wi.controls.ResourceControl resourceControl, System.String sessionToken)
        {
            // A restart is "in progress" only for a delayed-launch control whose start has already
            // begun.
            System.Boolean delayedLaunchInProgress = (resourceControl is com.obrotro.wi.controls.DelayedLaunchResourceControl) && ((com.obrotro.wi.controls.DelayedLaunchResourceControl)resourceControl).startInProgress;
            return com.obrotro.wi.pageutils.UIUtils.getApplistConfirmRestartLinkFragment(wiContext, resourceControl.appId, delayedLaunchInProgress, resourceControl.name, sessionToken);
        }

        public static System.String getApplistConfirmRestartLinkFragment(WIContext wiContext, System.String appId, System.String displayName, System.String sessionToken)
        {
            return com.obrotro.wi.pageutils.UIUtils.getApplistConfirmRestartLinkFragment(wiContext, appId, false, displayName, sessionToken);
        }

        private static System.String getApplistConfirmRestartLinkFragment(WIContext wiContext, System.String appId, System.Boolean delayedLaunchInProgress, System.String displayName, System.String sessionToken)
        {
            System.String linkFragment;
            if (Include.isCompactLayout(wiContext))
            {
                // In compact layout the link goes straight to the confirm page. The token is added
                // without URL escaping, unlike appId.
                linkFragment = "href=\"" + Constants.PAGE_CONFIRM_RESTART_DESKTOP + "?" + "CTX_Application" + "=" + com.obrotro.wing.util.WebUtilities.escapeURL(appId) + "&" + "CTX_Token" + "=" + sessionToken;

                if (delayedLaunchInProgress)
                {
                    linkFragment = linkFragment + "&" + "RetryInProgress" + "=true";
                }

                linkFragment = linkFragment + "\"";
            }
            else
            {
                System.String localizationKey = delayedLaunchInProgress ? "SwitchOffWhileStarting" : "SwitchOff";
                System.String msgTwoButtonsWithText = wiContext.getString(localizationKey, displayName);
                // The plain "SwitchOff" text is always built, even while a start is in progress,
                // so the lightbox has both versions available.
                System.String msgTwoButtonsWithoutText = wiContext.getString("SwitchOff", displayName);
                System.String url = getRestartDesktopUrl(wiContext, appId, sessionToken);
                // The JavaScript argument is a quoted id only while a start is in progress, and
                // the literal null otherwise.
                System.String buttonIdJsArrayArg = delayedLaunchInProgress ? "'" + com.obrotro.wing.util.WebUtilities.encodeForId(appId) + "'" : "null";

                // encodeAmpersands makes the "&" in the URL valid inside the HTML attribute. The
                // message texts are escaped for JavaScript inside the single-quoted arguments.
                linkFragment = "href=\"" + com.obrotro.wing.util.WebUtilities.encodeAmpersands(url) + "\"" +
                " onclick=\"showLightboxWithMessage(this," +
                "'" + com.obrotro.wing.util.WebUtilities.escapeJavascript(msgTwoButtonsWithText) + "', " +
                "'" + com.obrotro.wing.util.WebUtilities.escapeJavascript(msgTwoButtonsWithoutText) + "'," +
                buttonIdJsArrayArg +
                "); return false;\"";
            }
            return linkFragment;
        }

        public static System.String getDirectLaunchConfirmRestartLinkFragment(WIContext wiContext, System.String appId, System.String sessionToken)
        {
            System.String linkFragment;

            if (Include.isCompactLayout(wiContext))
            {
                linkFragment = "href=\"javascript:confirmRestart();\"";
            }
            else
            {
                System.String url = getRestartDesktopUrl(wiContext, appId, sessionToken);
                linkFragment = "href=\"" + com.obrotro.wing.util.WebUtilities.encodeAmpersands(url) + "\" " +
                    "onclick=\"setLightboxText(); displayLightbox(this); return false;\"";
            }

            return linkFragment;
        }

        public static System.String getRestartDesktopUrl(WIContext wiContext, System.String appId, System.String sessionToken)
        {
            // appId is escaped but sessionToken is added as given, so the token must already be
            // URL-safe.
            System.String url = Constants.PAGE_RESTART_DESKTOP + "?" + "CTX_Application" + "=" + com.obrotro.wing.util.WebUtilities.escapeURL(appId) + "&" + "CTX_Token" + "=" + sessionToken;
            return url;
        }
    }
}
