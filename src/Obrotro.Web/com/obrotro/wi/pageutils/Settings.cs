/*
 * Answers show-or-hide questions for the site's menus and links, based on site configuration, user
 * preferences and whether the user is anonymous. showPreferences relies on getPrefsPages, which
 * asks each settings page whether it has anything visible. The remaining methods are independent
 * single checks.
 */
namespace com.obrotro.wi.pageutils {

    using ArrayList = java.util.ArrayList;
    using List = java.util.List;
    using WIContext = com.obrotro.wi.mvc.WIContext;
    using ClientConnectionConfiguration = com.obrotro.wi.config.ClientConnectionConfiguration;
    using LayoutMode = com.obrotro.wi.types.LayoutMode;
    using ReconnectOption = com.obrotro.wi.types.ReconnectOption;
    using DetectionUtils = com.obrotro.wi.pageutils.clientdetection.DetectionUtils;

    public class Settings
    {
        /**
         * Determines whether the menu should display the "Preferences" option.
         * @param wiContext The WIContext
         * @return True if there will be any pages under preferences, false otherwise
         */
        public static bool showPreferences(WIContext wiContext)
        {
            // The full page list is built just to test it for emptiness; one page with a visible
            // setting is enough.
            bool result = !getPrefsPages(wiContext).isEmpty();
            return result;
        }

        /**
         * Returns a list of pages that should show in Preferences, based on what preferences are
         * available to the user.
         *
         * @param wiContext The WIContext
         * @return A list of (String) pages for which any preferences exist
         */
        public static List getPrefsPages(WIContext wiContext)
        {
            // Pages are added in the fixed order account, connection, display, session, and each
            // page appears at most once, so the list order is stable.
            List visiblePageNames = new ArrayList();

            if (com.obrotro.wi.pages.site.AccountSettings.hasVisibleSettings(wiContext))
            {
                visiblePageNames.add(Constants.PAGE_ACCOUNT_SETTINGS);
            }
            if (com.obrotro.wi.pages.site.ConnectionSettings.hasVisibleSettings(wiContext))
            {
                visiblePageNames.add(Constants.PAGE_CONNECTION_SETTINGS);
            }
            if (com.obrotro.wi.pages.site.DisplaySettings.hasVisibleSettings(wiContext))
            {
                visiblePageNames.add(Constants.PAGE_DISPLAY_SETTINGS);
            }
            if (com.obrotro.wi.pages.site.SessionSettings.hasVisibleSettings(wiContext))
            {
                visiblePageNames.add(Constants.PAGE_SESSION_SETTINGS);
            }

            return visiblePageNames;
        }

        /// <summary>
        /// The pre-login message screen is shown in every layout mode except SIMPLE.
        /// </summary>
        public static bool showPreLoginMessageScreen(WIContext wiContext)
        {
            bool result = true;

            if (isSimpleLayoutMode(wiContext))
            {
                result = false;
            }
            return result;
        }

        public static bool isSimpleLayoutMode(WIContext wiContext)
        {
            bool result = (LayoutMode.SIMPLE == wiContext.getConfiguration().getUIConfiguration().getSiteLayoutMode());
            return result;
        }

        public static bool getShowBandwidthCustom(WIContext wiContext)
        {
            // True when any one of window color, audio or printer mapping may be customized. All
            // three turned off hides the custom bandwidth option.
            ClientConnectionConfiguration clientConnConfig = wiContext.getConfiguration().getClientConnectionConfiguration();
            bool allowCustomizeBling = clientConnConfig.getAllowCustomizeWinColor();
            bool allowCustomizeAudio = clientConnConfig.getAllowCustomizeAudio();
            bool allowCustomizePrinterMapping = clientConnConfig.getAllowCustomizePrinterMapping();
            bool result = allowCustomizeBling || allowCustomizeAudio || allowCustomizePrinterMapping;

            return result;
        }

        public static bool getShowReconnectLink(WIContext wiContext)
        {
            bool result = false;
            // All three conditions must hold: a non-anonymous user, clients available for
            // detection, and workspace control enabled. Even then, a reconnect action of NONE
            // hides the link.
            if (!Authentication.isAnonUser(wiContext.getUserEnvironmentAdaptor()) &&
                DetectionUtils.clientsAvailableForDetection(wiContext, null) &&
                Include.isWorkspaceControlEnabled(wiContext))
            {
                result = wiContext.getUserPreferences().getReconnectButtonAction() != ReconnectOption.NONE;
            }
            return result;
        }

        public static bool getShowDisconnectLink(WIContext wiContext)
        {
            bool result = false;
            // Anonymous users never get the link. For other users it depends on workspace control
            // alone, without the client detection check that the reconnect link makes.
            if (!Authentication.isAnonUser(wiContext.getUserEnvironmentAdaptor()))
            {
                result = Include.isWorkspaceControlEnabled(wiContext);
            }
            return result;
        }

        public static bool getShowChangeViewDropdown(WIContext wiContext)
        {
            // Shown only with at least two view styles, since a single style leaves nothing to
            // switch to. The link below applies the same rule to compact view styles.
            bool result = wiContext.getConfiguration().getUIConfiguration().getViewStyles().size() > 1;
            return result;
        }

        public static bool getShowChangeViewLink(WIContext wiContext)
        {
            bool result = wiContext.getConfiguration().getUIConfiguration().getCompactViewStyles().size() > 1;
            return result;
        }
    }
}
