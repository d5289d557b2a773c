/*
 * Chooses the logon image and favicon file names by site branding, using the desktop variants only
 * for DESKTOPS-branded sites. The logon image name also goes through
 * ClientInfoUtilities.getImageName with the client info; the favicon name is returned unchanged.
 */
using com.obrotro.wi.mvc;
using com.obrotro.wi.types;
using com.obrotro.wi.util;

namespace com.obrotro.wi.pageutils
{
	public class Images
	{
		private const string LOGON_IMAGE_APPS = "LoginIcon.gif";
		private const string LOGON_IMAGE_DESKTOPS = "XenLoginIcon.gif";
		private const string FAVICON_APPS = "IcaComboAll.ico";
		private const string FAVICON_DESKTOPS = "XenDesktopComboAll.ico";

		public static string getLogonImage(WIContext wiContext)
		{
			string logonImage = LOGON_IMAGE_APPS;

			if (Include.getSiteBranding(wiContext) == UserInterfaceBranding.DESKTOPS)
			{
				logonImage = LOGON_IMAGE_DESKTOPS;
			}

			// Only the logon image is adjusted for the requesting client; getFavoritesIcon skips
			// this step.
			string logonImageFinal = ClientInfoUtilities.getImageName(wiContext.getClientInfo(), logonImage);

			return logonImageFinal;
		}

		public static string getFavoritesIcon(WIContext wiContext)
		{
			string favIcon = FAVICON_APPS;

			if (Include.getSiteBranding(wiContext) == UserInterfaceBranding.DESKTOPS)
			{
				favIcon = FAVICON_DESKTOPS;
			}

			string finalFavIcon = favIcon;

			return finalFavIcon;
		}
	}
}
