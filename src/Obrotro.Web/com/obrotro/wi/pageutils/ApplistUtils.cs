using System;
using System.Collections;

namespace com.obrotro.wi.pageutils
{
	/// <summary> Common utilities for the applist pages.
	/// 
	/// </summary>
	public class ApplistUtils
	{
		/// <summary> Gets the in-page markup for displaying the icon of a resource.
		/// 
		/// </summary>
		public static System.String getIconMarkup(com.obrotro.wi.mvc.WIContext wiContext, com.obrotro.wing.webpn.ResourceInfo resource, com.obrotro.wi.IconCache iconCache, int appIconSize, bool bShowDescInToolTip, bool isTreeView, bool forceAppSize)
		{
			// True for resources that offer streaming only, with neither a location nor a display
			// access method.
			bool disableFolderItem = resource.isAccessMethodAvailable(com.obrotro.wing.webpn.AccessMethod.LOCATION) == false && resource.isAccessMethodAvailable(com.obrotro.wing.webpn.AccessMethod.DISPLAY) == false && resource.isAccessMethodAvailable(com.obrotro.wing.webpn.AccessMethod.STREAM) == true;
			
			// Only stream-only resources are marked unavailable, and only when the wizard state
			// reports no RADE client.
			bool radeUnavailable = disableFolderItem && Include.getWizardState(wiContext).isRADEClientAvailable() == false;
			
			com.obrotro.wing.Icon icon = resource.getIcon();
			
			// Find a larger icon that's a PNG, if necessary and possible.
			if ((com.obrotro.wi.util.ClientInfoUtilities.isPNGFullySupported(wiContext.getClientInfo()) || com.obrotro.wi.util.ClientInfoUtilities.requiresDirectXFilterToShowPngAlpha(wiContext.getClientInfo()) || isPngSupportedByCustomWhiteList(wiContext.getClientInfo())) && resource.getMultiImageIcon() != null)
			{
				// A 16-pixel request stops at the first 16x16 32-bit icon; otherwise the last
				// 32x32 32-bit icon seen is kept. A 32-pixel request stops at the first 32x32
				// 32-bit match.
				for (int i = 0; i < resource.getMultiImageIcon().Length; i++)
				{
					com.obrotro.wing.Icon thisIcon = resource.getMultiImageIcon()[i];
					if (appIconSize == 16 && thisIcon.getSize() == 16 && thisIcon.getColorDepth() == 32)
					{
						icon = thisIcon;
						break;
					}
					else if (thisIcon.getSize() == 32 && thisIcon.getColorDepth() == 32)
					{
						icon = thisIcon;
						if (appIconSize == 32)
							break;
					}
				}
			}
			
			System.String iconSize = (appIconSize == 16) ? "small" : "normal";
			
			// The icon is stored in the cache and the page refers to it by the returned id; the
			// ampersand is pre-escaped because the URL goes straight into an HTML attribute.
			System.String iconURL = Constants.PAGE_ICON + "?size=" + iconSize + "&amp;" + "id=" + iconCache.putIcon(icon);
			System.String displayNameOrDescription;
			if (bShowDescInToolTip)
				displayNameOrDescription = com.obrotro.wing.util.WebUtilities.escapeHTML(resource.getDescription());
			else
				displayNameOrDescription = com.obrotro.wing.util.WebUtilities.escapeHTML(resource.getDisplayName());
			
			System.String iconUnavailable = null;
			if (radeUnavailable)
			{
				// use a different icon
				iconUnavailable = "../media/Disabled" + appIconSize + ".gif";
				// The tip is appended after HTML escaping, so the localized string goes into the
				// alt and title attributes as it stands.
				displayNameOrDescription += " " + wiContext.getString("TipUnavailableRadeApp"); // append the unavailability tip
			}
			
			// The closing '>' is included here, so every branch below must put this string at the
			// end of its img tag.
			System.String altTitle = " alt=\"" + displayNameOrDescription + "\"" + " title=\"" + displayNameOrDescription + "\" >";
			
			System.String src = " src=\"";
			
			if (isTreeView)
				src = " src=\"../media/Transparent16.gif\" name =\"";
			System.String dimensions = "";
			if (forceAppSize)
				dimensions = " width=\"" + appIconSize + "\" height=\"" + appIconSize + "\" ";
			
			System.String iconMarkup = "";
			// This compares references, not text, so the branch is only taken when the MIME type
			// string is the same instance as this literal.
			if ((System.Object) "image/png" == (System.Object) icon.getImageMimeType() && com.obrotro.wi.util.ClientInfoUtilities.requiresDirectXFilterToShowPngAlpha(wiContext.getClientInfo()))
			{
				System.String transIconURL = (iconUnavailable == null) ? "../media/Transparent" + appIconSize + ".gif" : iconUnavailable;
				// The AlphaImageLoader filter paints the PNG behind a transparent GIF; when the
				// resource is unavailable, the disabled image takes the GIF's place.
				iconMarkup = "<img " + dimensions + src + transIconURL + "\" style=\"" + "filter:progid:DXImageTransform.Microsoft.AlphaImageLoader(src='" + iconURL + "')\"" + altTitle;
			}
			else if (iconUnavailable == null)
			{
				iconMarkup += "<img " + dimensions + src + iconURL + "\"" + altTitle;
			}
			else if (wiContext.getClientInfo().osPocketPC())
			{
				// the image technique below doesn't work on PPC
				// OK to hardcode class tag in Java code, since these are stylesheet class names
				//and not the actual image locations.
				iconMarkup += "<div class=\"appIcon" + appIconSize + "\" style=\"background-image: url(" + iconURL + ");background-repeat:no-repeat;\">" + "<img" + dimensions + src + iconUnavailable + "\"" + altTitle + "</div>";
			}
			else
			{
				// The disabled overlay is the image source and the real icon shows through as a
				// CSS background.
				iconMarkup += "<img " + dimensions + src + iconUnavailable + "\" class=\"appIcon" + appIconSize + "\" style=\"background-image: url(" + iconURL + ");background-repeat:no-repeat;\"" + altTitle;
			}
			return iconMarkup;
		}
		
		private static bool isPngSupportedByCustomWhiteList(com.obrotro.wi.util.ClientInfo clientInfo)
		{
			bool supportedByCustomWhiteList = false;
			return supportedByCustomWhiteList;
		}
		
		public static bool isSearchEnabled(com.obrotro.wi.mvc.WIContext wiContext)
		{
			bool show = true;
			
			// start with site-wide config
			show = wiContext.getConfiguration().getUIConfiguration().getShowSearch();
			
			// outside AG Embedded mode, the user's preference applies if the
			// site-wide config allows it to be customized
			if (!com.obrotro.wi.pageutils.AGEUtilities.isAGEEmbeddedMode(wiContext) && wiContext.getConfiguration().getUIConfiguration().getAllowCustomizeShowSearch())
			{
				// Only an explicit FALSE hides search; a null preference counts as shown.
				show = java.lang.Boolean.FALSE.Equals(wiContext.getUserPreferences().getShowSearch()) == false;
			}
			
			return show;
		}
		
		/// <summary> Determines whether a search query has being sent by the user before.</summary>
		/// <param name="wiContext">
		/// </param>
		public static bool getSearchPreviouslyPerformed(com.obrotro.wi.mvc.WIContext wiContext)
		{
			return wiContext.getWebAbstraction().getSessionAttribute("CTX_SearchQuery") != null;
		}
		
		/// <summary> Gets the search query from the user session. If there isn't one, returns empty string.
		/// 
		/// </summary>
		public static System.String retrieveSearchQuery(com.obrotro.wi.mvc.WIContext wiContext)
		{
			System.String query = (System.String) wiContext.getWebAbstraction().getSessionAttribute("CTX_SearchQuery");
			if (query == null)
			{
				query = ""; // there wasn't a search query
			}
			return query;
		}
		
		/// <summary> Removes all resources that can only be streamed when the client cannot run streamed applications.
		/// 
		/// </summary>
		/// <param name="resources">
		/// </param>
		/// <returns> an array of type ResourceInfo[]
		/// </returns>
		public static com.obrotro.wing.webpn.ResourceInfo[] removeHiddenResources(com.obrotro.wi.mvc.WIContext wiContext, com.obrotro.wing.webpn.ResourceInfo[] resources)
		{
			java.util.ArrayList list = new java.util.ArrayList();
			
            // do we know we can run RADE here?
			bool clientCanRADE = Include.getOsRadeCapable(wiContext.getClientInfo(), wiContext.getUserEnvironmentAdaptor()) && Include.getBrowserRadePluginCapable(wiContext.getClientInfo(), wiContext.getUserEnvironmentAdaptor());

			for (int i = 0; i < resources.Length; i++)
			{
				com.obrotro.wing.webpn.ResourceInfo resource = resources[i];
                // A resource is kept if the client can run streamed apps, or it has another way to
                // launch, or it cannot be streamed anyway.
                if (clientCanRADE || resource.isAccessMethodAvailable(com.obrotro.wing.webpn.AccessMethod.LOCATION) || resource.isAccessMethodAvailable(com.obrotro.wing.webpn.AccessMethod.DISPLAY) || !resource.isAccessMethodAvailable(com.obrotro.wing.webpn.AccessMethod.STREAM))
				{
					list.add(resource);
				}
			}
			return (com.obrotro.wing.webpn.ResourceInfo[]) list.toArray(new com.obrotro.wing.webpn.ResourceInfo[list.size()]);
		}
		
		
		/// <summary>
		/// Pruning touches the session copy and the stored preferences; the stored ones are saved
		/// after both folder and view maps are pruned.
		/// </summary>
		public static void  scrubTabPreferences(System.String[] keepList, com.obrotro.wi.mvc.WIContext wiContext, com.obrotro.wing.webpn.UserContext userContext)
		{
			scrubSessionFolders(wiContext.getWebAbstraction(), keepList);
			com.obrotro.wi.UserPreferences rawUserPrefs = com.obrotro.wi.pageutils.Include.getRawUserPrefs(userContext.getEnvironmentAdaptor());
			scrubUserPrefsFolders(rawUserPrefs, keepList);
			scrubUserPrefsViews(rawUserPrefs, keepList);
			Include.saveUserPrefs(rawUserPrefs, wiContext, userContext);
		}

		private static void scrubUserPrefsFolders(com.obrotro.wi.UserPreferences rawUserPrefs, System.String[] keepList)
		{
			java.util.HashMap folders = rawUserPrefs.getCurrentFolders();
			scrubMap(folders, keepList);
			rawUserPrefs.setCurrentFolders(folders);
		}

		private static void scrubUserPrefsViews(com.obrotro.wi.UserPreferences rawUserPrefs, System.String[] keepList)
		{
			java.util.HashMap views = rawUserPrefs.getViewStyles();
			scrubMap(views, keepList);
			rawUserPrefs.setViewStyles(views);
		}
		
		private static void scrubSessionFolders(com.obrotro.wi.mvc.WebAbstraction web, System.String[] keepList)
		{
			java.util.Map folders = (java.util.Map) web.getSessionAttribute("CTX_CurrentFolder");
			scrubMap(folders, keepList);
			web.setSessionAttribute("CTX_CurrentFolder", folders);
		}

		private static void  scrubMap(java.util.Map map, System.String[] keepList)
		{
			if (map == null)
				return ;

			java.util.Set keys = map.keySet();
			// The keys are copied into an array first, so removing entries does not change the set
			// while it is being walked.
			System.String[] allTabNames = (System.String[]) keys.toArray(new System.String[0]);
			for (int i = 0; i < allTabNames.Length; i++)
			{
				System.String tabName = (System.String) allTabNames[i];
				if (!com.obrotro.wing.util.CtxArrays.contains(keepList, tabName))
				{
					map.remove(tabName);
				}
			}
		}
		
		public static System.String getEmptyMessageKeyForUser(com.obrotro.wi.mvc.WIContext wiContext)
		{
			System.String key = "";
			if (Authentication.isAnonUser(wiContext.getUserEnvironmentAdaptor()))
				key = "NoAppForGuest";
			else
				key = "NoApp";
			return key;
		}
		
		public static com.obrotro.wing.types.FolderResourceTypeFlags resolveAllowedResourceTypes(com.obrotro.wing.types.FolderResourceTypeFlags allowedResources, com.obrotro.wing.types.FolderResourceTypeFlags disallowedResources)
		{
			// Defaults to four resource type bits when no positive allowed mask is given; zero or
			// a negative value counts as unset. Example: allowed 15, disallowed 1 gives 14, and
			// bit 1 is ORed back in, so the result is 15.
			int rv = 15;
			

			if (allowedResources != null && allowedResources.getValue() > 0)
			{
				rv = allowedResources.getValue();
			}
			
			if (disallowedResources != null && disallowedResources.getValue() > 0)
			{
				rv &= ~disallowedResources.getValue();
			}
			
			// OR with anchors since they are always allowed
			rv = rv | 1;
			
			return new com.obrotro.wing.types.FolderResourceTypeFlags(rv);
		}

		/// <summary>
		/// The whole number the string holds when it is above zero; otherwise (null, not a number,
		/// zero or less) the default.
		/// </summary>
		public static int parsePositiveInteger(System.String s, int defaultValue)
		{
			int result;
			if (s != null && System.Int32.TryParse(s.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out result) && result > 0)
			{
				return result;
			}
			return defaultValue;
		}
    }
}
