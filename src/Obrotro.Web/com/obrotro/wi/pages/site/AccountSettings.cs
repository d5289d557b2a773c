/*
 * Shows and saves a user's account settings: auto login, reconnect at login and logging off
 * applications, plus whether a password section appears. performImp first redirects away when a
 * logged-in user is in direct launch mode or when no setting is visible. Otherwise it checks out a
 * user context, works out which settings configuration allows, and then either reads the posted
 * form or loads the current preferences. A valid OK post is saved through setPreferences and
 * followed by a redirect home with a success message, and a cancel redirects back. In every other
 * case the view control is filled in and the form is shown. The public static allow checks decide
 * which settings appear and also drive hasVisibleSettings.
 */
using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;
using com.ms.vjsharp.lang;

namespace com.obrotro.wi.pages.site {
    public class AccountSettings : StandardLayout {
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public AccountSettingsPageControl viewControl;
        public AccountSettings(WIContext wiContext) : base(wiContext) {
            viewControl = new AccountSettingsPageControl();
            wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", (object)viewControl);
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        public override bool performImp() {
            UserContext userContext;
            string reconnectAction;
            bool logoffApps, customizeReconnect, customizeLogoff, showWorkspaceSettings;
            AccountSettings.AccountSettingsState state;
            bool showForm;
            string queryString, submitMode;
            bool reconnect;
            string reconnectOption;
            WebAbstraction web;
            bool inputValid, customizeAutoLogin, result;
            // A logged-in user in direct launch mode is sent to the direct launch page instead of
            // seeing settings.
            if (Include.isLoggedIn(wiContext.getWebAbstraction()) && LaunchUtilities.getDirectLaunchModeInUse(wiContext)) {
                wiContext.getWebAbstraction().clientRedirectToUrl(new java.lang.StringBuffer().append("../site/").append(Constants.PAGE_DIRECT_LAUNCH).ToString());
                result = false;
            } else if (!hasVisibleSettings(wiContext)) {
                UIUtils.handleMessage(wiContext, Constants.PAGE_APPLIST, MessageType.ERROR, "CustomSettingsNotAllowed");
                result = false;
            } else {
                recordCurrentPageURL();
                // Checked out here and handed back near the end. Every branch below, redirect or
                // not, reaches returnUserContext unless something throws.
                userContext = SessionUtils.checkOutUserContext(wiContext);
                // This is filled from saved preferences only on a GET. After an invalid post it
                // stays null, so none of the reconnect options below gets selected.
                reconnectAction = null;
                logoffApps = true;
                customizeReconnect = allowCustomizeReconnectAtLogin(wiContext);
                customizeLogoff = allowCustomizeLogOff(wiContext);
                int workspaceFlag;
                if (!customizeReconnect && !customizeLogoff) {
                    workspaceFlag = 0;
                } else {
                    workspaceFlag = 1;
                }
                // Workspace settings appear when either reconnect or logoff may be customized. For
                // example, reconnect false and logoff true gives true.
                showWorkspaceSettings = workspaceFlag != 0;
                state = new AccountSettings.AccountSettingsState();
                // This only sets bCustomizeAutoLogin on the state; the other fields keep their
                // constructor defaults.
                processAccountSettingsRequest(userContext, state);
                showForm = true;
                queryString = "";
                if (wiContext.getWebAbstraction().isPostRequest()) {
                    submitMode = wiContext.getWebAbstraction().getFormParameter("submitMode");
                    // Any submitMode other than ok, matched case-insensitively, is treated as
                    // cancel, and so is a missing one.
                    if (StringImpl.equalsIgnoreCase("ok", submitMode)) {
                        // A checkbox counts as ticked only when its posted value is On. An absent
                        // field reads as unticked.
                        reconnect = StringImpl.equalsIgnoreCase("On", wiContext.getWebAbstraction().getFormParameter("chkReconnectAtLogin"));
                        reconnectOption = wiContext.getWebAbstraction().getFormParameter("slReconnectLogin");
                        logoffApps = StringImpl.equalsIgnoreCase("On", wiContext.getWebAbstraction().getFormParameter("chkLogoff"));
                        web = wiContext.getWebAbstraction();
                        state.bAutoLogin = StringImpl.equalsIgnoreCase("On", web.getFormParameter("SilentAuthentication"));
                        inputValid = true;
                        // Validation runs only when workspace settings are shown; otherwise the
                        // input is accepted as it is.
                        if (showWorkspaceSettings) {
                            inputValid = validateInputWscData(Authentication.isAnonUser(wiContext.getUserEnvironmentAdaptor()), customizeReconnect, customizeLogoff, reconnect, reconnectOption);
                        }
                        if (!inputValid) {
                            setFeedback(MessageType.ERROR, "SettingsError");
                        } else {
                            // After a save the form is not shown, because the response is a
                            // redirect to the home page that carries the SettingsSaved success
                            // message.
                            showForm = false;
                            setPreferences(wiContext, userContext, Authentication.isAnonUser(wiContext.getUserEnvironmentAdaptor()), customizeReconnect, customizeLogoff, reconnect, reconnectOption, logoffApps, state);
                            queryString = new java.lang.StringBuffer().append(queryString).append(UIUtils.getMessageQueryStr(MessageType.SUCCESS, "SettingsSaved")).ToString();
                            PageHistory.redirectToHomePage(wiContext, queryString);
                        }
                    } else {
                        showForm = false;
                        // Cancel returns to the previous page when the request came from the
                        // landing page, and to the home page otherwise. Both use the still-empty
                        // query string.
                        if (PageHistory.isRequestFromLandingPage(wiContext.getWebAbstraction())) {
                            PageHistory.redirectToLastPage(wiContext, queryString);
                        } else {
                            PageHistory.redirectToHomePage(wiContext, queryString);
                        }
                    }
                } else {
                    reconnectAction = wiContext.getUserPreferences().getReconnectAtLoginAction().ToString();
                    // Comparing with Boolean.FALSE makes an unset (null) preference count as true;
                    // only an explicit false turns it off. Auto login on the next line works the
                    // same way.
                    logoffApps = !java.lang.Boolean.FALSE.Equals((object)wiContext.getUserPreferences().getLogoffApps());
                    state.bAutoLogin = !java.lang.Boolean.FALSE.Equals((object)wiContext.getUserPreferences().getUseSilentAuth());
                }
                if (showForm) {
                    setupNavControl();
                    if (Include.isCompactLayout(wiContext)) {
                        welcomeControl.setTitle(wiContext.getString("ScreenTitleSettings"));
                        welcomeControl.setSecondTitle(wiContext.getString("SectionAccount"));
                    } else {
                        welcomeControl.setTitle(wiContext.getString("SectionAccount"));
                    }
                    layoutControl.formAction = "postback";
                    viewControl.setShowPasswordSection(allowChangePassword(wiContext));
                    // Auto login controls appear only when configuration allows them, and only
                    // then is the stored or posted value pushed to the view.
                    customizeAutoLogin = state.bCustomizeAutoLogin;
                    viewControl.setShowAutoLoginSettings(customizeAutoLogin);
                    if (customizeAutoLogin) {
                        viewControl.setAutoLogin(state.bAutoLogin);
                    }
                    if (showWorkspaceSettings) {
                        viewControl.setShowReconnectAtLoginSettings(customizeReconnect);
                        if (customizeReconnect) {
                            // reconnectAction is matched by its string form. Any other value, or
                            // null after a failed post, leaves the view's reconnect option unset.
                            if (StringImpl.equalsIgnoreCase("None", reconnectAction)) {
                                viewControl.setReconnectAtLogin(ReconnectOption.NONE);
                            } else if (StringImpl.equalsIgnoreCase("DisconnectedAndActive", reconnectAction)) {
                                viewControl.setReconnectAtLogin(ReconnectOption.DISCONNECTED_AND_ACTIVE);
                            } else if (StringImpl.equalsIgnoreCase("Disconnected", reconnectAction)) {
                                viewControl.setReconnectAtLogin(ReconnectOption.DISCONNECTED);
                            }
                        }
                        viewControl.setShowLogoffSettings(customizeLogoff);
                        if (customizeLogoff) {
                            viewControl.setLogoffApps(logoffApps);
                        }
                    }
                    AccountSettingsPageControl control = viewControl;
                    int logInOutFlag;
                    // The log in/out section appears when auto login or any workspace setting is
                    // shown.
                    if (!customizeAutoLogin && !showWorkspaceSettings) {
                        logInOutFlag = 0;
                    } else {
                        logInOutFlag = 1;
                    }
                    control.setShowLogInOutSection(logInOutFlag != 0);
                }
                SessionUtils.returnUserContext(userContext);
                // The result is showForm: true renders the page, and false follows any redirect.
                result = showForm;
            }
            return result;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override string getBrowserPageTitleKey() {
            string titleKey = "BrowserTitleAccountSettings";
            return titleKey;
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void setupNavControl() {
            base.setupNavControl();
            if (!Include.isCompactLayout(wiContext)) {
                navControl.setCurrentLink(NavLink.SETTINGS);
            }
            if (Include.isCompactLayout(wiContext)) {
                navControl.setShowAccount(false);
            }
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        private void processAccountSettingsRequest(UserContext userContext, AccountSettings.AccountSettingsState state) {
            state.bCustomizeAutoLogin = allowCustomizeAutoLogin(wiContext);
        }
        /// <summary>
        /// Input is rejected only for a non-anonymous user who may customize reconnect, has ticked
        /// reconnect and has picked something other than DisconnectedAndActive or Disconnected
        /// (case-insensitive). For example, reconnect ticked with None is invalid, while reconnect
        /// unticked is always valid.
        /// </summary>
        private static bool validateInputWscData(bool anonymous, bool bCustomReconnectAtLogin, bool bCustomLogoff, bool bReconnect, string sessionTypeStr) {
            bool valid = true;
            if (!anonymous) {
                if (bCustomReconnectAtLogin) {
                    if (bReconnect) {
                        int validFlag;
                        if (!StringImpl.equalsIgnoreCase("DisconnectedAndActive", sessionTypeStr) && !StringImpl.equalsIgnoreCase("Disconnected", sessionTypeStr)) {
                            validFlag = 0;
                        } else {
                            validFlag = 1;
                        }
                        valid = validFlag != 0;
                    }
                }
            }
            bool result = valid;
            return result;
        }
        /// <summary>
        /// Reconnect and logoff preferences are first reset to null, so a setting the user may not
        /// customize is stored as unset instead of keeping an older value. Only the permitted
        /// values are then written before saving. An unticked reconnect stores NONE, and a ticked
        /// one stores the option parsed from the posted string. Auto login is written only when it
        /// may be customized; otherwise it is left untouched.
        /// </summary>
        private static void setPreferences(WIContext wiContext, UserContext userContext, bool anonymous, bool bCustomReconnectAtLogin, bool bCustomLogoff, bool bReconnect, string sessionTypeStr, bool logoffApps, AccountSettings.AccountSettingsState state) {
            UserPreferences preferences = Include.getRawUserPrefs(wiContext.getUserEnvironmentAdaptor());
            preferences.setReconnectAtLoginAction((ReconnectOption)null);
            preferences.setLogoffApps((java.lang.Boolean)null);
            if (!anonymous) {
                if (bCustomReconnectAtLogin) {
                    ReconnectOption option = !bReconnect ? ReconnectOption.NONE : ReconnectOption.fromString(sessionTypeStr);
                    preferences.setReconnectAtLoginAction(option);
                }
            }
            if (bCustomLogoff) {
                preferences.setLogoffApps(new java.lang.Boolean(logoffApps));
            }
            if (state.bCustomizeAutoLogin) {
                preferences.setUseSilentAuth(new java.lang.Boolean(state.bAutoLogin));
            }
            Include.saveUserPrefs(preferences, wiContext, userContext);
        }
        /// <summary>
        /// Returns false when customizing is switched off globally, or when none of the four allow
        /// checks passes. For example, with customizing allowed and only password change permitted,
        /// the result is still true.
        /// </summary>
        public static bool hasVisibleSettings(WIContext wiContext) {
            int visibleFlag;
            if (!wiContext.getConfiguration().getAllowCustomizeSettings() || !allowChangePassword(wiContext) && !allowCustomizeAutoLogin(wiContext) && !allowCustomizeReconnectAtLogin(wiContext) && !allowCustomizeLogOff(wiContext)) {
                visibleFlag = 0;
            } else {
                visibleFlag = 1;
            }
            bool visible = visibleFlag != 0;
            return visible;
        }
        public static bool allowChangePassword(WIContext wiContext) {
            // This is a reference comparison: only the ALWAYS value counts as allowed, and any
            // other result from canChangePassword hides the password section.
            bool allowed = (object)AllowChangePassword.ALWAYS == (object)Authentication.canChangePassword(wiContext);
            return allowed;
        }
        /// <summary>
        /// Auto login can be customized only with a WIAuthPoint, the configuration flag set, an IE
        /// client, and at least one of certificate, certificate single sign-on or single sign-on
        /// enabled. Any other auth point type gives false.
        /// </summary>
        public static bool allowCustomizeAutoLogin(WIContext wiContext) {
            AuthenticationConfiguration authConfig = ((Configuration)wiContext.getConfiguration()).getAuthenticationConfiguration();
            WIAuthPoint authPoint;
            bool allowed;
            if ((object)authConfig.getAuthPoint() is WIAuthPoint) {
                authPoint = (WIAuthPoint)(object)authConfig.getAuthPoint();
                int allowedFlag;
                if (!authConfig.getAllowCustomizeAutoLogin() || !wiContext.getClientInfo().isIE() || !authPoint.isAuthMethodEnabled(WIAuthType.CERTIFICATE) && !authPoint.isAuthMethodEnabled(WIAuthType.CERTIFICATE_SINGLE_SIGN_ON) && !authPoint.isAuthMethodEnabled(WIAuthType.SINGLE_SIGN_ON)) {
                    allowedFlag = 0;
                } else {
                    allowedFlag = 1;
                }
                allowed = allowedFlag != 0;
            } else {
                allowed = false;
            }
            return allowed;
        }
        public static bool allowCustomizeReconnectAtLogin(WIContext wiContext) {
            WorkspaceControlConfiguration wscConfig = wiContext.getConfiguration().getWorkspaceControlConfiguration();
            int allowedFlag;
            // Anonymous users never get reconnect customization, even when workspace control is
            // enabled and the configuration flag is set.
            if (!Include.isWorkspaceControlEnabled(wiContext) || Authentication.isAnonUser(wiContext.getUserEnvironmentAdaptor()) || !wscConfig.getAllowCustomizeReconnectAtLogin()) {
                allowedFlag = 0;
            } else {
                allowedFlag = 1;
            }
            bool allowed = allowedFlag != 0;
            return allowed;
        }
        public static bool allowCustomizeLogOff(WIContext wiContext) {
            WorkspaceControlConfiguration wscConfig = wiContext.getConfiguration().getWorkspaceControlConfiguration();
            int allowedFlag;
            // Unlike the reconnect check, this one does not exclude anonymous users.
            if (!Include.isWorkspaceControlEnabled(wiContext) || !wscConfig.getAllowCustomizeLogOff()) {
                allowedFlag = 0;
            } else {
                allowedFlag = 1;
            }
            bool allowed = allowedFlag != 0;
            return allowed;
        }

        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(34)]
        private class AccountSettingsState {
            public bool showForm;
            public bool bDataValid;
            public bool bIconOrNameValid;
            public bool bCustomSettings;
            public bool bCustomizeAutoLogin;
            public bool bAutoLogin;
            public AccountSettingsState() {
                showForm = true;
                bDataValid = true;
                bIconOrNameValid = true;
                bCustomSettings = false;
                bCustomizeAutoLogin = false;
                bAutoLogin = false;
            }
        }
    }
}
