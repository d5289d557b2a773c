using System;
using System.Collections;

using com.obrotro.wi.mvc;
using com.obrotro.wi.util;
using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.localization;
using com.obrotro.wi.types;
using com.obrotro.wing;
using com.obrotro.wing.config;

namespace com.obrotro.wi.pageutils
{
	/// <summary>
	/// <code>ClientUtils</code> is a utility class used with client/server communications.
	/// </summary>
	/// 
	public class ClientUtils 
	{   
        /// <summary>
        /// Determines whether the desired client session state data has
        /// been returned from the detection applet.
        /// 
        /// <p>Returns <code>false</code> (no detection is required)
        /// if all desired data has been returned; otherwise, returns <code>true</code> (detection is required).</p>
        /// </summary>
        /// <param name="envAdaptor"> -  a {@link UserEnvironmentAdaptor} for the web request</param>

        // returns true if the client session state table is missing any desired information

        public static bool clientDetectionRequired(UserEnvironmentAdaptor envAdaptor)
		{
            // Starts false so that a complete table, or an empty desiredItems list, reports that
            // no detection is needed.
            bool result = false;
            java.util.Map clientSessionState = envAdaptor.getClientSessionState();

			for (int i = 0; i < desiredItems.Length; i++)
            {
				// A key that is absent and a key stored as an empty string are treated alike, so
				// either one makes detection required. The cast assumes every stored value is a
				// string.
				string value = (string)clientSessionState.get(desiredItems[i]);
                if (value == null || "" == value)
				{
					result = true;
					// A single missing item is enough to decide the answer, so the loop stops at
					// the first gap.
					break;
				}
            }

			return result;
		}

		public static void transferClientInformationCookie(WebAbstraction web
			, UserEnvironmentAdaptor envAdaptor)
		{
			// Only the keys in transferItems and desiredItems are copied from the client info
			// cookie. Any other cookie entries are ignored.
			java.util.Map cookieRes = Include.getClientInfoCookie(web);

			java.util.Map clientSessionState = envAdaptor.getClientSessionState();
			// The detected environment (desiredItems) is copied as well, since clientDetectionRequired
			// looks for it in the client session state.
			string[] items = new string[transferItems.Length + desiredItems.Length];
			transferItems.CopyTo(items, 0);
			desiredItems.CopyTo(items, transferItems.Length);
			for (int i = 0; i < items.Length; ++i)
			{
				string item = items[i];
				string value = (string)cookieRes.get(item);
				// Null or empty cookie values are skipped, so an existing session value is never
				// overwritten with a blank. A later detection check would otherwise see that item
				// as missing.
				if (value != null && ! value.Equals(""))
				{
					clientSessionState.put(item, value);
				}
			}
		}		
                
        /// <summary>
        /// Returns <code>true</code> if the server is configured to support ICAJ and
        /// ICAJ Client software is installed. 
        /// <p>
        /// Does not apply to WinCE or Symbian clients or if Federated authentication is used.
        /// </summary>
        /// <param name="wiContext">- a {@link WIContext}.</param>
        /// 
        // Checks server side configuration data to see if ICAJ Client might be supported.
        // This is used to decide if the link to Java Client should even be presented to
        // the user.  If this method returns true, it does not mean that the Java client 
        // will ultimately be selected for use.  In auto-detect and other cases where the
        // userAgent String is not reliable for detection, the client detection applet
        // is required to ultimately conclude if Java is supported by the current client.

        public static bool isJavaClientSupported(WIContext wiContext)
		{
			// The authentication point decides the federated exclusion further down, so it is read
			// before any checks run.
			AuthPoint authPoint = wiContext.getConfiguration().getAuthenticationConfiguration().getAuthPoint();
			ClientInfo clientInfo = wiContext.getClientInfo();

            // assume OK until shown to be not OK

            bool canRun = (!clientInfo.osWinCE()) && (!clientInfo.osSymbian());

            // ICAJ Client must have been detected as available on our server

            canRun = canRun && isJavaClientAvailableOnServer(wiContext);

            // we presently do not include support for the Java PN client in conjunction 
            // with Federated authentication

            canRun = canRun && (!(authPoint is ADFSAuthPoint));

			// A true result only allows the Java link to be offered. Client side detection may
			// still rule Java out.
			bool result = canRun;

            return result;
		}


        /// <summary>
        /// Returns <code>true</code> if the server is configured to support RDP and
        /// RDP ActiveX Client software is located on the server. 
        /// <p>
        /// Does not apply to non-Windows clients or if Federated authentication is used.
        /// <p>
        /// If the web client is using the Secure Gateway, it is safe to conclude that RDP/ActiveX is or will be supported.  
        /// No server side checking would be required.
        /// </summary>
        /// <param name="wiContext">- a {@link WIContext}.</param>
        /// 
        // Checks server side configuration data to see if RDP ActiveX Client might be supported.
        // This is used to decide if the link to the RDP ActiveX Client should even be presented to
        // the user.  If this method returns true, it does not mean that RDP will ultimately be 
        // selected for use.  In auto-detect and other cases where the userAgent String is not 
        // reliable for detection, the client detection applet is required to ultimately conclude 
        // if a matching RDP/ActiveX plug-in version is available for the platform detected on 
        // the current client.

        public static bool isRDPClientSupported(WIContext wiContext)
		{
			// authPoint is dereferenced by isFederated below, so a null AuthPoint would throw
			// here.
			AuthPoint authPoint = wiContext.getConfiguration().getAuthenticationConfiguration().getAuthPoint();
			ClientInfo clientInfo = wiContext.getClientInfo();

            // assume yes until shown to be false

            bool canRun = (clientInfo.osWin32() || clientInfo.osWin64()) && clientInfo.isIE();

            // we will not bother with support for RDP with the
            // xml services provider and with rpc authPoint

            bool passthroughSupported = ! (authPoint is WebServerAuthPoint) && !(authPoint.isFederated());

            // The remaining checks are combined with && in order, so the cheaper local tests
            // short-circuit before the gateway routing policy is evaluated.
            canRun = canRun && (passthroughSupported);

            // we currently do not reliably detect if RDP/ActiveX is available when 
            // connecting accross the SG gateway; so, we don't base the decision on 
            // the results of client side detection

            canRun = canRun && (! isUsingSecureGateway(wiContext));

            // pass-through user does not qualify for RDP support

            canRun = canRun && ! Authentication.isPassthroughUser(wiContext.getUserEnvironmentAdaptor());

			bool result = canRun;

			return result;
		}

        /// <summary>
        /// Confirms whether the Java client package is resident on the server.
        /// </summary>
        /// <param name="wiContext">- a {@link WIContext}.</param>

        private static bool isJavaClientAvailableOnServer(WIContext wiContext)
		{
			// The package lookup is locale specific, so the answer can differ between users with
			// different current locales.
			ClientManager clientManager = Include.getClientManager(wiContext.getStaticEnvironmentAdaptor());
			ClientPackage javaClientPackage = clientManager.getClientPackage(ClientPlatform.JAVA, wiContext.getCurrentLocale());

			bool isAvailable = javaClientPackage.isOnServer();

			return isAvailable;
		}

		private static bool isUsingSecureGateway(WIContext wiContext)
		{
			ConnectionRoutingPolicy policy  = wiContext.getConfiguration().getDMZRoutingPolicy();

			string clientAddress = Include.getClientAddress(wiContext);

			// The route depends on the client address, so the same user can be treated differently
			// when arriving from another network.
			ConnectionRoute route = policy.evaluate(clientAddress);

			bool secureGatewayAccess = (route is SGConnectionRoute);

            bool result = secureGatewayAccess;

			return result;
		}
			
		/// <summary>
		/// These session state keys, with desiredItems, are the ones transferClientInformationCookie
		/// copies from the client info cookie.
		/// </summary>
		private static readonly string[] transferItems = {
			"su",
			"cws",
			"clientip",
			"wfv",
			"xlf",
			"xlc",
			"csmv"
		};

		/// <summary>
		/// Every key here must be non-empty in the client session state, or clientDetectionRequired
		/// returns true. Adding a key forces detection for any session that lacks it.
		/// </summary>
		private static readonly string[] desiredItems = {
            Constants.CS_BITMAP_CACHE_VERSION,
            Constants.CS_DISPLAY,
            Constants.CS_SOUND,
            Constants.CS_CLIPBOARD,
            Constants.CS_COLOR_DEPTH,
            Constants.CS_SERIAL_PORT,
            Constants.CS_USB_DEVICE,
            Constants.CS_ICA30_SUPPORT,
            Constants.CS_JAVA_ICA30_ADDRESS_SUPPORT,
            Constants.CS_JAVA_ICA30_EMBEDDED_IN_SESSION_SUPPORT,
            Constants.CS_JAVA_CHANNELS_SUPPORT,
            Constants.CS_MULTI_SPANNED_SUPPORT,
            Constants.CS_MULTI_MONITOR_SUPPORT,
            Constants.CWS_DETECT_STATE,
            Constants.CS_ICA_30_DETECTION,
            Constants.CS_JAVA_ICA30_USED_BY_CLIENTS,
            Constants.CS_JAVA_HTML5_USED_BY_CLIENTS,
            Constants.CS_RDP_ACTIVEX_DETECTION,
            Constants.CS_AUDIO_STATE,
            Constants.CS_CLIENT_PRINTER_STATE,
            Constants.CS_USE_DEFAULT_PRINTER,
            Constants.CS_LOCAL_PRINTERS,
            Constants.CS_NETWORK_PRINTERS,
            Constants.CS_ICA30_CONNECTIONS,
            Constants.CS_CONNECTION_TYPE,
            Constants.CS_CONNECTION_TYPE_MISMATCH,
            Constants.CS_CONNECTION_TYPE_CACSNEW,
            Constants.CS_CONNECTION_TYPE_CACSOLD,
            Constants.CS_CONNECTION_TYPE_CACTYPE,
            Constants.CS_CONNECTION_TYPE_CACSERVER,
            Constants.CS_CONNECTION_TYPE_MARDETECTED,
            Constants.CS_CONNECTION_TYPE_MOREXINSTALLED,
            Constants.CS_FLASH_VERSION,
            Constants.CS_CLIENT_OS,
            Constants.CS_CLIENT_OS_DESCRIPTION,
            Constants.CS_CLIENT_OS_VERSION,
            Constants.CS_CLIENT_PROCESSOR,
            Constants.CS_CLIENT_NAME,
            Constants.CS_CLEAR_CLIENTIP,
            Constants.CS_TIMEZONE
        };
	}
}
