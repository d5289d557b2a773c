using System;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;

namespace com.obrotro.wi.pageutils
{
	public partial class DelayedLaunchUtilities
	{
		/// <summary>
		/// The resource list entry of a resource whose launch is delayed, built as the list
		/// builds its other entries (link, icon, name, description), showing the progress image;
		/// null when the resource is no longer available to the user.
		/// </summary>
		internal static DelayedLaunchResourceControl createResourceControlFromAppId(string appId, WIContext wiContext, UserContext userContext, int appIconSize, bool showDescInToolTip, IconCache iconCache)
		{
			ResourceInfo resInfo = ResourceEnumerationUtils.getResource(appId, userContext);
			if (resInfo == null)
			{
				return null;
			}
			DelayedLaunchResourceControl resCtrl = new DelayedLaunchResourceControl();
			resCtrl.launchHref = Include.processAppLink(wiContext, resInfo);
			resCtrl.iconImg = ApplistUtils.getIconMarkup(wiContext, resInfo, iconCache, appIconSize, showDescInToolTip, false, false);
			resCtrl.name = resInfo.getDisplayName();
			resCtrl.appId = resInfo.getId();
			resCtrl.description = resInfo.getDescription();
			resCtrl.isRestartable = LaunchUtilities.canPowerOffResource(resInfo);
			resCtrl.isDelayedLaunch = true;
			resCtrl.showProgressImage = true;
			return resCtrl;
		}

		/// <summary>
		/// Why the resource still waits, as the farm gave it (HTML-escaped); empty when it gave
		/// none.
		/// </summary>
		public static string getDelayedReason(WIContext wiContext, RetryControl retryControl)
		{
			return WebUtilities.escapeHTML(Strings.ensureNonNull(retryControl.getRetryReason()));
		}

		/// <summary>
		/// The link that stops waiting for the resource (the retry page with "CTX_Cancel").
		/// </summary>
		public static string getCancelLink(WIContext wiContext, RetryControl retryControl)
		{
			return getRetryCancelLink(wiContext, retryControl.getAppId(), "Cancel");
		}

		/// <summary>
		/// The link that drops the resource from the delayed launch history.
		/// </summary>
		public static string getRemoveLink(WIContext wiContext, string appId)
		{
			return getRetryCancelLink(wiContext, appId, "Remove");
		}

		private static string getRetryCancelLink(WIContext wiContext, string appId, string textKey)
		{
			string href = Constants.PAGE_RETRY + "?" + "RetryApplication" + "=" + WebUtilities.escapeURL(appId)
				+ "&" + "CTX_Cancel" + "=" + "On" + SessionToken.makeCsrfQueryToken(wiContext);
			return "<a href=\"" + WebUtilities.escapeHTML(href) + "\">" + WebUtilities.escapeHTML(wiContext.getString(textKey)) + "</a>";
		}
	}
}
