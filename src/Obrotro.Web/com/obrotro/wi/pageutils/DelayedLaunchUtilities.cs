using System;
using System.Collections;

using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pages.site;
using com.obrotro.wi.util;
using com.obrotro.wi.types;

using com.obrotro.wing;
using com.obrotro.wing.types;
using com.obrotro.wing.util;

using com.obrotro.wing.webpn;

namespace com.obrotro.wi.pageutils
{
    /// <summary>
    /// <code>DelayedLaunchUtilities</code> is a utility class used with the Delayed Launch feature.
    /// </summary> 

	public partial class DelayedLaunchUtilities
	{
		private const string SV_DELAYED_LAUNCH_CONTROL = "DelayedLaunchControl";
		public const string IMAGE_PROGRESS_INDICATOR = "ProgressLoaderLightBar.gif";
		public const string IMAGE_PROGRESS_INDICATOR_LOW_GRAPHICS = "ProgressLoaderLightBar.gif";

        /// <summary>
        /// Returns the HTML code for the given app's link.
        /// The link tries to launch the app automatically first.
        /// </summary>

        /// <param name="wiContext"> - a {@link WIContext} object. </param>
        /// <param name="appId"> - the application id to be launched.		</param> 

		public static string getLaunchLink(WIContext wiContext, string appId)
		{
			bool isAutoLaunch = true;
			// The auto-launch wording is used only when the browser does not block launches.
			// Otherwise the manual wording is shown.
			string launchLink = getLaunchLink(wiContext, appId, isAutoLaunch && !LaunchUtilities.browserBlocksLaunch(wiContext));

			return launchLink;
		}

        /// <summary>
        /// Returns the HTML code for the given app's link. This link will NOT try 
        /// to launch the app automatically as getLaunchLink(WIContext, String, boolean).
        /// </summary>
        /// <param name="wiContext"> - a {@link WIContext} object. </param>
        /// <param name="appId"> - the application id to be launched. </param>

        public static string getShortLaunchLink(WIContext wiContext, string appId)
		{
			string link = getLaunchLink(wiContext, appId, false);

			return link;
		}

		/// <summary>
		/// Returns the HTML code for the given app's link. </summary>
		/// <param name="wiContext"> - a {@link WIContext} object. </param>
		/// <param name="appId"> - the application id to be launched. </param>
		/// <param name="isAutoLaunch"> - boolean indicating whether this resource 
		/// is behind the scenes, not visible on the page.</param>
		private static string getLaunchLink(WIContext wiContext, string appId, bool isAutoLaunch)
		{
            string result;

			// A null context or app id yields null rather than a link, so callers must handle a
			// null result.
			if (wiContext == null || appId == null)
			{
				result = null;
			}
			else
			{
				bool directLaunch = LaunchUtilities.getDirectLaunchModeInUse(wiContext);

				// The anchor attributes, including a fixed element id, are passed as a format
				// argument into the localized launch text.
				string parameters = "id=\"launchDesktopLink\" " + Include.processAppLink(wiContext, appId, null, directLaunch);
				string launchText;

				// The "if it does not appear" wording is used only when an automatic direct launch
				// is actually expected.
				if (isAutoLaunch && directLaunch)
				{
					if (UserInterfaceBranding.DESKTOPS == wiContext.getConfiguration().getUIConfiguration().getUIBranding())
					{
						launchText = wiContext.getString("LaunchDesktopManuallyIfDoesNotAppear", parameters);
					}
					else
					{
						launchText = wiContext.getString("LaunchApplicationManuallyIfDoesNotAppear", parameters);
					}
				}
				else
				{
					launchText = wiContext.getString("LaunchManually", parameters);
				}
				result = launchText;
			}
            return result;
		}


		public static string getRetryFramePage(WIContext wiContext)
		{
			string retry = null;
			if (isRetryFrameRequired(wiContext))
			{
				// The CSRF token is added so that the retry page request carries the session's
				// token.
				retry = Constants.PAGE_RETRY_POPULATOR + "?" + SessionToken.makeCsrfQueryToken(wiContext); 

				if (LaunchUtilities.getDirectLaunchModeInUse(wiContext))
				{
					string delayedAppId = DirectLaunch.getRefreshDelayedApp(wiContext);
					// The delayed app id is URL-escaped because it is appended as a query value.
					retry = retry + "&" + "RetryApplication" + "=" + WebUtilities.escapeURL(delayedAppId);
				}
			}
			else
			{
				// When nothing is waiting or ready, the frame still gets a harmless page instead
				// of null.
				retry = "../html/dummy.html";
			}
			string result = retry;
			return result;
		}



		public static bool isRetryFrameRequired(WIContext wiContext)
		{
			DelayedLaunchControl delayedLaunchControl = getDelayedLaunchControl(wiContext);
			// A missing control means no delayed launches exist yet in this session.
			bool result = delayedLaunchControl != null && (delayedLaunchControl.hasAwaitingResources() || delayedLaunchControl.hasReadyToLaunchResources());
			return result;
		}


		public static DelayedLaunchControl getDelayedLaunchControl(WIContext wiContext)
		{
			DelayedLaunchControl result = (DelayedLaunchControl) wiContext.getWebAbstraction().getSessionAttribute(SV_DELAYED_LAUNCH_CONTROL);
			return result;
		}


		public static DelayedLaunchControl setupDelayedLaunchControl(WIContext wiContext)
		{
			DelayedLaunchControl res = new DelayedLaunchControl(wiContext);
			// Stored in the session, so delayed launches persist across requests for the same user
			// session.
			wiContext.getWebAbstraction().setSessionAttribute(SV_DELAYED_LAUNCH_CONTROL, res);
			return res;
		}


		public static string getDelayedLaunchProgressImg(WIContext wiContext)
		{
			// Both branches return the same image, so layout and embedded mode currently make no
			// difference.
			string result = (Include.isCompactLayout(wiContext) || AGEUtilities.isAGEEmbeddedMode(wiContext)) ? IMAGE_PROGRESS_INDICATOR : IMAGE_PROGRESS_INDICATOR;

			return result;
		}

		public static void addDelayedLaunch(WIContext wiContext, RetryRequiredException rrex, ClientType client, ResourceInfo resInfo)
		{
			DelayedLaunchControl delayedLaunchControl = getDelayedLaunchControl(wiContext);
			// The control is created lazily on the first delayed launch in a session.
			if (delayedLaunchControl == null)
			{
				delayedLaunchControl = setupDelayedLaunchControl(wiContext);
			}

			bool off = false;
			string appId = resInfo.getId();

			// The false flag marks a normal retry delay, while addPowerOffDelayedLaunch passes
			// true.
			delayedLaunchControl.addAwaitingResource(resInfo, new RetryControl(appId, client, rrex, off));
		}

		public static void addPowerOffDelayedLaunch(WIContext wiContext, ClientType client, ResourceInfo resInfo)
		{
			DelayedLaunchControl delayedLaunchControl = getDelayedLaunchControl(wiContext);
			if (delayedLaunchControl == null)
			{
				delayedLaunchControl = setupDelayedLaunchControl(wiContext);
			}

			// No underlying exception exists for a power-off delay, so an empty
			// RetryRequiredException fills the slot.
			RetryRequiredException rrex =  new RetryRequiredException(null);
			bool on = true;
			string appId = resInfo.getId();

			delayedLaunchControl.addAwaitingResource(resInfo, new RetryControl(appId, client, rrex, on));
		}

		public static bool isDelayedLaunchSupported(WIContext wiContext)
		{
			bool result = !wiContext.getClientInfo().osPocketPC();
			return result;
		}

		public static DelayedLaunchResourceControl getDelayedLaunchResourceControl(ResourceInfo resInfo, WIContext wiContext, UserContext userContext, int appIconSize, bool showDescInToolTip, DelayedLaunchControl delayedLaunchControl)
		{
            DelayedLaunchResourceControl result;

			// Without a control no launches are delayed, so no resource control is produced.
			if (delayedLaunchControl == null)
			{
				
				result = null;

			}
			else
			{
				DelayedLaunchResourceControl resCtrl = null;

				IconCache iconCache = (IconCache) Include.getIconCache(wiContext.getStaticEnvironmentAdaptor());

				string appId = resInfo.getId();
				
				// search already delayed for this app

				Object[] resIds = delayedLaunchControl.getAwaitingResourceIds().toArray();
				
				for (int i = 0; i < resIds.Length; i++)
				{
					RetryControl retryInfo = delayedLaunchControl.getAwaitingResourceRetryControl((string)resIds[i]);
					
					// Only the first awaiting entry for this app is used.
					if (retryInfo != null && retryInfo.getAppId() == appId)
					{
						resCtrl = createResourceControlFromAppId(retryInfo.getAppId(), wiContext, userContext, appIconSize, showDescInToolTip, iconCache);
						resCtrl.retryControl = retryInfo;
						break;
					}
				}

				// check if already have delayed before and not total done yet

				if (resCtrl != null)
				{
					// If the app has been delayed before, the control is rebuilt without the
					// progress image and shows a manual launch link instead.
					if (delayedLaunchControl.hasDelayedLaunchHistory(appId))
					{
						resCtrl = createResourceControlFromAppId(resInfo.getId(), wiContext, userContext, appIconSize, showDescInToolTip, iconCache);
						resCtrl.showProgressImage = false;
						resCtrl.launchHtmlLink = getLaunchLink(wiContext, appId);
					}
					else
					{
						resCtrl.showProgressImage = true;
					}

					// Set after either branch, so the rebuilt control also records whether the app
					// is still awaiting.
					resCtrl.startInProgress = delayedLaunchControl.hasAwaitingResource(appId);
					resCtrl.isDelayedLaunch = true;
				}
				result = resCtrl;
			}

            return result;
		}
	}
}
