using System;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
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
		private static DelayedLaunchResourceControl createResourceControlFromAppId(string appId, WIContext wiContext, UserContext userContext, int appIconSize, bool showDescInToolTip, IconCache iconCache)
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
	}
}
