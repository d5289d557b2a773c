using System;

using com.obrotro.wi.mvc;
using com.obrotro.wi.config;
using com.obrotro.wi.types;
using com.obrotro.wi.util;
using com.obrotro.wing.util;

using java.io;
using System.Collections;

namespace com.obrotro.wi.pageutils
{
	/// <summary>
	/// <code>Hints</code> is a utility class that provides methods to help determine what text should
	/// be shown in a hint in a view.
	/// </summary>

	public class Hints
	{
		/// <summary>
		/// Shared by all requests and filled once. It is null until the first call to
		/// initializeHints.
		/// </summary>
		private static string[] hintKeys = null;
		public const string SV_LAST_HINT_INDEX = "GALRETIA_Last_Hint_Index";
		public const string PRESENTATION_SETTINGS_PAGE_TAG = "{TAG_PRESENTATION_SETTINGS_PAGE}";
		public const string ACCOUNT_SETTINGS_PAGE_TAG = "{TAG_ACCOUNT_SETTINGS_PAGE}";
		public const string CHANGE_PASSWORD_PAGE_TAG = "{TAG_CHANGE_PASSWORD_PAGE}";
		public const string SESSION_SETTINGS_PAGE_TAG = "{TAG_SESSION_SETTINGS_PAGE}";
		private const string CHANGE_PASSWORD_DIRECT_HINT = "Hint_ChangePasswordDirect";
		private const string CHANGE_VIEW_HINT = "Hint_ChangeView";
		private const string DISCONNECT_HINT = "Hint_Disconnect";
		private const string DRAG_DROP_HINT = "Hint_DragDrop";
		private const string LOW_GRAPHICS_HINT = "Hint_LowGraphics";
		private const string RECONNECT_HINT = "Hint_Reconnect";
		private const string REMEMBER_LAST_FOLDER_HINT = "Hint_RememberLastFolder";
		private const string SEARCH_HINT = "Hint_Search";
		private const string SPECIAL_FOLDER_REDIRECTION_HINT = "Hint_SpecialFolderRedirection";


		/// <summary>
		/// Returns the appropriate text for a hint of the specified view.
		/// Text is in the user's preferred locale and with any URL redirection applied
		/// if necessary.
		/// </summary>
		/// <param name="wiContext"> value </param>
		/// <param name="currentTab"> value </param>
		/// <returns>String
		/// </returns>
		public static string getHint(WIContext wiContext, string currentTab)
		{
			string hintMessage = null;

			string hintKey = pickHintKey(wiContext, currentTab);

			// Only the low graphics hint takes an argument, the HTML-escaped base URL, so its text
			// can embed a link.
			if (LOW_GRAPHICS_HINT.Equals(hintKey))
			{
				hintMessage = wiContext.getString(hintKey, WebUtilities.escapeHTML(wiContext.getWebAbstraction().getBaseURL()));
			}
			else if (hintKey != null)
			{
				hintMessage = wiContext.getString(hintKey);
			}

			if (hintMessage != null)
			{
				// Page tags are replaced before the prefix is added, so that tags in the hint text
				// become page names.
				hintMessage = ReplacePageTags(hintMessage);

				// Add 'hint:' prefix
				hintMessage = wiContext.getString("HintPrefix", hintMessage);
			}

			return hintMessage;
		}


		private static string ReplacePageTags(string hint)
		{
			hint = Strings.replace(hint, PRESENTATION_SETTINGS_PAGE_TAG, Constants.PAGE_DISPLAY_SETTINGS);
			hint = Strings.replace(hint, ACCOUNT_SETTINGS_PAGE_TAG, Constants.PAGE_ACCOUNT_SETTINGS);
			hint = Strings.replace(hint, CHANGE_PASSWORD_PAGE_TAG, Constants.PAGE_CHANGE_PASSWD);
			hint = Strings.replace(hint, SESSION_SETTINGS_PAGE_TAG, Constants.PAGE_SESSION_SETTINGS);
			return hint;
		}


		/// <summary>
		/// Returns the key to be used for selecting a hint to display, or
		/// null if hints should not be displayed (either because there are no
		/// hints at all, or because the configuration and user
		/// preferences do not allow showing hints.)
		/// </summary>
		private static string pickHintKey(WIContext wiContext, string currentTab)
		{
			initializeHints(wiContext);
			string hintKey = null;

			// With no hints loaded the result is null, and getLastHintIndex is never reached, so
			// Random is not given a zero bound.
			if (hintKeys.Length == 0)
			{
				hintKey = null;
			}
			else
			{
				// Starts one after the last shown hint, which rotates through hints across
				// requests. Example: with 5 hints and last index 4, the search starts at 5 and
				// wraps to 0.
				int currentHint = getLastHintIndex(wiContext) + 1;

				// Search for a hint that is allowed to be shown; do not search
				// beyond each hint once
				for (int i = 0; i < hintKeys.Length; i++)
				{
					// Compute the index we are looking at
					int testIndex = (currentHint + i) % hintKeys.Length;

					// Do we have permission to show it?
					if (canShow(wiContext, currentTab, hintKeys[testIndex]))
					{
						hintKey = hintKeys[testIndex];
						// Only a hint that was actually shown is recorded. If none qualify, the
						// stored index stays unchanged.
						setLastHintIndex(wiContext, testIndex);
						break;
					}
				}
			}
			return hintKey;
		}


		/// <summary>
		/// Reads the hints from the resource bundle, if not already done so.
		/// </summary>
		private static void initializeHints(WIContext wiContext)
		{
			// The keys are read once, from the default locale's bundle, and reused for every user
			// and locale.
			if (hintKeys == null)
			{
				ResourceBundleFactory rbf = (ResourceBundleFactory) wiContext.getStaticEnvironmentAdaptor().getApplicationAttribute("com.obrotro.wi.ResourceBundleFactory");

				java.util.Enumeration keys = null;

				try
				{
					if (rbf != null)
					{
						java.util.ResourceBundle rb = rbf.getResourceBundle(wiContext.getConfiguration().getDefaultLocale());

						// iterate over the Keys and find keys whose value starts with HINT_
						keys = rb.getKeys();
					}
				}
				catch (IOException ioe)
				{
					// do nothing
				}

				ArrayList hints = new ArrayList(10);
				if (keys != null)
				{
					while (keys.hasMoreElements())
					{
						string key = (string) keys.nextElement();
						// Hint candidates are found by the "Hint_" key prefix, so new hints are
						// picked up simply by adding bundle keys.
						if (key != null && key.StartsWith("Hint_"))
						{
							hints.Add(key);
						}
					}
				}
				hintKeys = (string[]) hints.ToArray(typeof(string));
			}
		}

		private static int getLastHintIndex(WIContext wiContext)
		{
			int result;

			java.lang.Integer idx = (java.lang.Integer) wiContext.getWebAbstraction().getSessionAttribute(SV_LAST_HINT_INDEX);

			if (idx == null)
			{
				// With no stored index, rotation begins at a random hint so that new sessions do
				// not all see the same one first.
				java.util.Random random = new java.util.Random();
				result = random.nextInt(hintKeys.Length);
			}
			else
			{
				// A stored index may exceed a later list length, but the modulo in pickHintKey
				// keeps it within range.
				result = idx.intValue();
			}

			return result;
		}

		private static void setLastHintIndex(WIContext wiContext, int index)
		{
			wiContext.getWebAbstraction().setSessionAttribute(SV_LAST_HINT_INDEX, new java.lang.Integer(index));
		}

		private static bool canShow(WIContext wiContext, string currentTab, string hintKey)
		{
            // Hints not listed below are always allowed.
            bool result = true;

            UserPreferences userPref = wiContext.getUserPreferences();
			WIConfiguration wiConfig = wiContext.getConfiguration();
			UIConfiguration uiConfig = wiConfig.getUIConfiguration();

			if (DISCONNECT_HINT.Equals(hintKey))
			{
				result = Settings.getShowDisconnectLink(wiContext);
			}
			else if (RECONNECT_HINT.Equals(hintKey))
			{
				result = Settings.getShowReconnectLink(wiContext);
			}
			else if (DRAG_DROP_HINT.Equals(hintKey))
			{
				result = wiConfig.getEnablePassthroughURLs();
			}
			else if (CHANGE_PASSWORD_DIRECT_HINT.Equals(hintKey))
			{
				result = canShowChangePasswordDirectHint(wiContext, wiConfig);
			}
			else if (SEARCH_HINT.Equals(hintKey))
			{
				// Only an explicit FALSE hides the search hint, so a null preference still shows
				// it.
				result = !java.lang.Boolean.FALSE.Equals(userPref.getShowSearch()) && !"Search".Equals(currentTab);
			}
			else if (REMEMBER_LAST_FOLDER_HINT.Equals(hintKey))
			{
				result = (wiConfig.getAllowCustomizeSettings() && wiConfig.getUIConfiguration().getAllowCustomizePersistFolderLocation() && !"Search".Equals(currentTab));
			}
			else if (CHANGE_VIEW_HINT.Equals(hintKey))
			{
				result = (Settings.getShowChangeViewDropdown(wiContext) && canShowChangeViewOptionsHint(wiContext, currentTab));
			}
			else if (LOW_GRAPHICS_HINT.Equals(hintKey))
			{
				result = (uiConfig.getAllowCustomizeLayout() && !AGEUtilities.isAGEIntegrationEnabled(wiContext));
			}
			else if (SPECIAL_FOLDER_REDIRECTION_HINT.Equals(hintKey))
			{
				// Shown only when redirection is explicitly off. A null preference hides this
				// hint.
				result = (wiConfig.getClientConnectionConfiguration().getAllowCustomizeSpecialFolderRedirection() && java.lang.Boolean.FALSE.Equals(userPref.getSpecialFolderRedirectionEnabled()) && (wiConfig.getAllowCustomizeSettings()));
			}

			return result;
		}
		
		private static bool canShowChangePasswordDirectHint(WIContext wiContext, WIConfiguration config )
		{
			bool result = Authentication.canChangePassword(wiContext) == AllowChangePassword.ALWAYS;

			// When users can customize settings, the direct change-password hint is suppressed
			// even if password change is always allowed.
			if (config.getAllowCustomizeSettings())
			{
				result = false;
			}

			return result ;
		}

		private static bool canShowChangeViewOptionsHint(WIContext wiContext, string currentTab)
		{
            bool result = true;

			bool isDesktopsBranded = UserInterfaceBranding.DESKTOPS == Include.getSiteBranding(wiContext);

			// The change-view hint is hidden on the Desktops and Search tabs, and on All Resources
			// under desktops branding.
			if ("Desktops".Equals(currentTab) || "Search".Equals(currentTab) || (isDesktopsBranded && "AllResources".Equals(currentTab)))
			{
				result = false;
			}

			return result;
		}
	}
}
