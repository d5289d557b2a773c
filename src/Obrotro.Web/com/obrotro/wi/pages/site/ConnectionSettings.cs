/*
 * Shows and saves a user's connection settings: a reconnect-button action plus the client settings
 * handled by ClientSettingsUtils. The constructor reads the stored reconnect action and publishes
 * the view control under the request attribute "viewControl". performImp sends direct-launch
 * sessions to the Direct Launch page and rejects users with nothing to customize. It then checks
 * out the session's user context, either saves a posted form or fills the view for a GET, and
 * returns the context before finishing. The static allow methods decide which sections exist, and
 * hasVisibleSettings reuses them.
 */
using System;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using com.obrotro.wing;
using com.obrotro.wing.util;

namespace com.obrotro.wi.pages.site
{
    public class ConnectionSettings : StandardLayout
    {
        public ConnectionSettingsPageControl viewControl;
        ClientSettingsUtils clientSettingsUtils;

        WebAbstraction web;
        com.obrotro.wing.webpn.UserContext userContext;
        /// <summary>
        /// Starts as the stored preference and is replaced by the posted choice before
        /// savePreferences runs.
        /// </summary>
        ReconnectOption reconnectOption;

        /// <summary>
        /// Computed once per request; it gates both showing the reconnect controls and saving a
        /// posted value.
        /// </summary>
        bool bCustomizeReconnectButton;
        int workspaceControlLevel;


        public ConnectionSettings(WIContext wiContext) : base(wiContext)
        {
            viewControl = new ConnectionSettingsPageControl();
            web         = getWebAbstraction();
            web.setRequestContextAttribute("viewControl", viewControl);
            clientSettingsUtils = new ClientSettingsUtils(wiContext);
            workspaceControlLevel = Include.workspaceControlEnabled(wiContext);
            bCustomizeReconnectButton = allowCustomizeReconnectButton(wiContext);

            UserPreferences userPrefs = wiContext.getUserPreferences();
            reconnectOption = userPrefs.getReconnectButtonAction();
        }

       
        public override bool performImp()
        {
            // If the user is in an embedded/App-Experience mode, direct all page navigation to the Direct Launch page
            if (Include.isLoggedIn(wiContext.getWebAbstraction()) && LaunchUtilities.getDirectLaunchModeInUse(wiContext))
            {
                wiContext.getWebAbstraction().clientRedirectToUrl("../site/" + Constants.PAGE_DIRECT_LAUNCH);
                return false;
            }
            if (!hasVisibleSettings(wiContext))
            {
                UIUtils.handleMessage(wiContext, Constants.PAGE_APPLIST, MessageType.ERROR, "CustomSettingsNotAllowed");
                return false;
            }
            
            // Stays false on a post, because every post ends in a redirect; only a GET renders the
            // form.
            bool showForm = false;

            this.recordCurrentPageURL();

            // save off user context so save/load works properly
            userContext = SessionUtils.checkOutUserContext(wiContext);

            if (web.isPostRequest())
            {
                processPostRequest();
            }
            else
            {
                setupView();
                showForm = true;
            }

            // must return user context here to avoid NPEs :(
            SessionUtils.returnUserContext(userContext);
            // Cleared so the page keeps no reference to a context it has handed back to the
            // session.
            userContext = null;

            return showForm;
        }

        void processPostRequest()
        {
            string feedbackQuery = "";
            String act = web.getFormParameter("submitMode");

            // Only "ok", matched without regard to case, saves; any other value, including a
            // missing one, acts as a cancel.
            if (Strings.equalsIgnoreCase("ok", act))
            {
                string retryButtonOn = web.getFormParameter("chkReconnectButton");
                // Anything but "On" sets NONE, so clearing the box switches the reconnect button
                // off.
                if (Strings.equalsIgnoreCase("On", retryButtonOn))
                {
                    reconnectOption = ReconnectOption.fromString(web.getFormParameter("slReconnectButton"));
                }
                else
                {
                    reconnectOption = ReconnectOption.NONE;
                }
                // Runs before savePreferences, which hands the same clientSettingsUtils instance
                // the checked-out user context to save with.
                clientSettingsUtils.processPostRequest();
                this.savePreferences();
                feedbackQuery += UIUtils.getMessageQueryStr(MessageType.SUCCESS, "SettingsSaved");
                PageHistory.redirectToHomePage(wiContext, feedbackQuery);
            }
            else
            {
                // A cancel returns to the previous page when the request came from the landing
                // page, otherwise to home; feedbackQuery is still empty, so no message is added.
                if (PageHistory.isRequestFromLandingPage(wiContext.getWebAbstraction()))
                {
                    PageHistory.redirectToLastPage(wiContext, feedbackQuery);
                }
                else
                {
                    PageHistory.redirectToHomePage(wiContext, feedbackQuery);
                }
            }
        }


        private void setupView()
        {
            setupNavControl();

            if (Include.isCompactLayout(wiContext))
            {
                welcomeControl.setTitle(wiContext.getString("ScreenTitleSettings"));
                welcomeControl.setSecondTitle(wiContext.getString("SectionConnection"));
            }
            else
            {
                welcomeControl.setTitle(wiContext.getString("SectionConnection"));
            }

            // The form posts back, which sends the user's choices through processPostRequest.
            layoutControl.formAction = "postback";

            viewControl.setShowReconnectButtonSettings(bCustomizeReconnectButton);
            viewControl.setReconnectButton(reconnectOption);
            viewControl.workspaceControlLevel = workspaceControlLevel;
            clientSettingsUtils.setupViewControl(viewControl.clientSettingsControl);
        }

        public override String getBrowserPageTitleKey()
        {
            return "BrowserTitleConnectionPreferences";
        }

        public override void setupNavControl()
        {
            base.setupNavControl();

            // The settings link is highlighted only in the normal layout.
            if (!Include.isCompactLayout(wiContext))
            {
                navControl.setCurrentLink(NavLink.SETTINGS);
            }
        }

        private void savePreferences()
        {
            clientSettingsUtils.savePreferences(userContext);
            // Reads the raw stored preferences, changes at most the reconnect action, and writes
            // them back with the checked-out user context.
            UserPreferences userPrefs = Include.getRawUserPrefs(wiContext.getUserEnvironmentAdaptor());
            // A posted value is dropped if the user may not customize the button.
            if (bCustomizeReconnectButton && reconnectOption != null)
            {
                userPrefs.setReconnectButtonAction(reconnectOption);
            }
            Include.saveUserPrefs(userPrefs, wiContext, userContext);          
        }

        public static bool hasVisibleSettings(WIContext wiContext)
        {
            // Example: with customizing allowed globally, an anonymous user fails
            // allowCustomizeReconnectButton, so with no customizable client settings this is false
            // and performImp shows CustomSettingsNotAllowed on the app list.
            return wiContext.getConfiguration().getAllowCustomizeSettings() &&
                (allowCustomizeReconnectButton(wiContext) || allowCustomizeClientSettings(wiContext));
        }

        public static bool allowCustomizeReconnectButton(WIContext wiContext)
        {
            config.WorkspaceControlConfiguration workspaceControlConfig = wiContext.getConfiguration().getWorkspaceControlConfiguration();

            // All three must hold; the last allows the button when workspace control is on, or
            // when the client wizard is unsupported even with workspace control off.
            return workspaceControlConfig.getAllowCustomizeReconnectButton() &&
                   !Authentication.isAnonUser(wiContext.getUserEnvironmentAdaptor()) &&
                   (Include.isWorkspaceControlEnabled(wiContext) || !Include.clientWizardSupported(wiContext));
        }

        public static bool allowCustomizeClientSettings(WIContext wiContext)
        {
            // A fresh instance per call, since this static check has no page state to reuse.
            var clientSettingsUtils = new ClientSettingsUtils(wiContext);
            return clientSettingsUtils.anyCustomizableSettings();
        }
    }
}
