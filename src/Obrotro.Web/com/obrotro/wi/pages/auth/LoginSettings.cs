/*
 * Pre-login settings page where a visitor chooses language, bandwidth and reconnect behaviour
 * before logging in. A GET fills the view control through LoginSettingsUtils.populate and renders
 * the page. A POST with submitMode "ok" reads the form fields and lets ClientSettingsUtils handle
 * its own part. setLoginOptions then writes the choices into the raw user preferences, and the
 * user is redirected home with a success message; any other POST redirects home without saving.
 * performInternal assigns clientSettingsUtils and wscConfig before setLoginOptions uses them, so
 * that call has to come after those assignments.
 */
using System;

using java.util;

using com.obrotro;
using com.obrotro.authenticators;
using com.obrotro.wi;
using com.obrotro.wi.controls;
using com.obrotro.wi.controlutils;
using com.obrotro.wi.config;
using com.obrotro.wi.localization;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using com.obrotro.wing;
using com.obrotro.wing.types;
using com.obrotro.wing.util;

namespace com.obrotro.wi.pages.auth
{
    public class LoginSettings : PreLoginUIPage
    {
        /// <summary>
        /// Published as the "viewControl" request attribute in the constructor, so the view reads
        /// whatever populate writes into this object.
        /// </summary>
        public LoginSettingsPageControl viewControl;

        private ClientSettingsUtils clientSettingsUtils;
        private WorkspaceControlConfiguration wscConfig;
        /// <summary>
        /// Recomputed on every request; when false, eReconnect stays null and setLoginOptions
        /// leaves the stored reconnect preference untouched.
        /// </summary>
        private bool bShowReconnectOptions;

        public LoginSettings(WIContext wiContext)
            : base(wiContext)
        {
            this.viewControl = new LoginSettingsPageControl();
            wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", this.viewControl);
            // The form posts back to this page, so a submit arrives in the POST branch of
            // performInternal.
            this.layoutControl.formAction = "postback";
        }

        public override bool performInternal()
        {
            // With nothing visible to customise, the user goes to the login page with the
            // CustomSettingsNotAllowed error, and the state commit and destroy at the end are
            // skipped.
            if (!LoginSettingsUtils.hasVisibleSettings(this.wiContext))
            {
                this.wiContext.getWebAbstraction().clientRedirectToUrl(Constants.PAGE_LOGIN + UIUtils.getMessageQueryStr(MessageType.ERROR, "CustomSettingsNotAllowed"));
                return false;
            }

            this.clientSettingsUtils = new ClientSettingsUtils(this.wiContext);
            this.wscConfig = this.wiContext.getConfiguration().getWorkspaceControlConfiguration();

            this.bShowReconnectOptions = LoginSettingsUtils.allowCustomizeReconnectAtLogin(this.wiContext);

            // Both POST branches clear this; the return value tells the caller to render (true) or
            // not (false, because a redirect was issued).
            bool isGetRequest = true;

            this.recordCurrentPageURL();

            WebAbstraction webCtx = this.wiContext.getWebAbstraction();
            string statusQueryStr = "";

            if (webCtx.isPostRequest())
            {
                string submitMode = webCtx.getFormParameter("submitMode");

                // The match ignores case, so "OK" also saves; a missing submitMode or any other
                // value counts as a cancel.
                if (submitMode != null && submitMode.Equals("ok", StringComparison.InvariantCultureIgnoreCase))
                {
                    String sLanguage = webCtx.getFormParameter("slLanguage");

                    String sReconnectAtLogin = webCtx.getFormParameter("chkReconnectAtLogin");
                    String sReconnectLogin = webCtx.getFormParameter("slReconnectLogin");

                    String sBandwidth = webCtx.getFormParameter("bandwidth");

                    BandwidthProfile eBandwidth = null;

                    // A missing bandwidth field leaves eBandwidth null, which setLoginOptions
                    // treats as keeping the current bandwidth.
                    if (sBandwidth != null)
                    {
                        eBandwidth = BandwidthProfile.fromString(sBandwidth);
                    }

                    ReconnectOption eReconnect = null;

                    // If the checkbox posts "On" in any case, the option from slReconnectLogin is
                    // used; otherwise reconnect is set to NONE, so unticking the box clears the
                    // setting instead of leaving it as it was.
                    if (this.bShowReconnectOptions == true)
                    {
                        if (Strings.equalsIgnoreCase("On", sReconnectAtLogin) == true)
                        {
                            eReconnect = ReconnectOption.fromString(sReconnectLogin);
                        }
                        else
                        {
                            eReconnect = ReconnectOption.NONE;
                        }
                    }

                    Locale newLocale = null;
                    if (sLanguage != null)
                    {
                        newLocale = Locales.fromString(sLanguage);
                    }

                    // ClientSettingsUtils processes its own form fields here, before
                    // setLoginOptions calls savePreferences on the same instance.
                    this.clientSettingsUtils.processPostRequest();

                    isGetRequest = false;

                    this.setLoginOptions(eBandwidth, eReconnect, newLocale);

                    statusQueryStr += UIUtils.getMessageQueryStr(MessageType.SUCCESS, "SettingsSaved");
                }
                else
                {
                    isGetRequest = false;
                }

                // Both the save and cancel paths end here; on cancel statusQueryStr is still
                // empty, so no message is added.
                PageHistory.redirectToHomePage(wiContext, statusQueryStr);
            }

            if (isGetRequest)
            {
                this.setupNavControl();
                this.welcomeControl.setTitle(this.wiContext.getString("ScreenTitleSettings"));

                LoginSettingsUtils.populate(this.wiContext, this.viewControl);
            }

            // Reached on a GET and on both POST paths, after the redirect has been issued.
            this.wiContext.getUserEnvironmentAdaptor().commitState();
            this.wiContext.getUserEnvironmentAdaptor().destroy();

            return isGetRequest;
        }

        private void setLoginOptions(BandwidthProfile bandwidth, ReconnectOption reconnectAtLogin, Locale locale)
        {
            // Runs first; the raw preferences are read afterwards, the values below are written
            // onto them, and saveUserPrefsPreLogin stores the result.
            this.clientSettingsUtils.savePreferences(null);
            UserPreferences userPrefs = Include.getRawUserPrefs(this.wiContext.getUserEnvironmentAdaptor());

            // The reconnect choice is written only when the configuration still allows
            // customising it, checked again here on top of the page's own visibility flag.
            if (this.wscConfig.getAllowCustomizeReconnectAtLogin() == true &&
                reconnectAtLogin != null)
            {
                userPrefs.setReconnectAtLoginAction(reconnectAtLogin);
            }

            if (bandwidth != null)
            {
                userPrefs.setBandwidth(bandwidth);
            }

            // A locale that the language manager does not report as available is dropped without
            // error, so a posted language that is not installed leaves the previous locale in
            // place.
            if (locale != null && Include.getLanguageManager(this.wiContext.getStaticEnvironmentAdaptor()).isLanguageAvailable(locale) == true)
            {
                userPrefs.setLocale(locale);
            }

            Include.saveUserPrefsPreLogin(userPrefs, this.wiContext);
        }

        public override void setupNavControl()
        {
            base.setupNavControl();
            // Marks the login settings link as the current one in the navigation bar.
            this.navControl.setCurrentLink(NavLink.LOGINSETTINGS);
        }

        public override bool performGuard()
        {
            // The guard always passes; access is decided inside performInternal instead.
            return true;
        }

        public override String getBrowserPageTitleKey()
        {
            return "BrowserTitleLoginSettings";
        }
    }
}
