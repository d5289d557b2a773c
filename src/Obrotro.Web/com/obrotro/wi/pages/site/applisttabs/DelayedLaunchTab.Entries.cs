using System;
using com.obrotro.wi.controls;
using com.obrotro.wi.pageutils;

namespace com.obrotro.wi.pages.site.applisttabs
{
	public partial class DelayedLaunchTab
	{
		/// <summary>
		/// Busy while desktops are still starting, as the title's class shows.
		/// </summary>
		public virtual bool isBusy()
		{
			return delayedLaunchControl != null && delayedLaunchControl.hasAwaitingDesktops();
		}

		/// <summary>
		/// The tab's entry of the resource, built as the resource list builds its entries; null
		/// when the resource is no longer available to the user.
		/// </summary>
		private DelayedLaunchResourceControl createResourceControlFromAppId(String appId, IconCache iconCache)
		{
			return DelayedLaunchUtilities.createResourceControlFromAppId(appId, wiContext, userContext, viewControl.appIconSize, viewControl.bShowDescInToolTip, iconCache);
		}
	}
}
