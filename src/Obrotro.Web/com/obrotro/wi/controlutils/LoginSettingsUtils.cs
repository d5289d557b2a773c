/*
 * Decides which login settings a user may change and fills the settings page control to match.
 * populate runs the allow checks for bandwidth, reconnect-at-login and language, copies current
 * preferences and choices onto the control, then lets ClientSettingsUtils fill the nested client
 * settings control. hasVisibleSettings combines the same checks with the site-wide customise
 * switch and the layout mode, so a caller can tell whether any option would appear.
 */
using System;
using com.ms.vjsharp;
namespace com.obrotro.wi.controlutils
{
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.pages.site;
using com.obrotro.wing.types;
public class LoginSettingsUtils {
    public static void  populate(WIContext wiContext, LoginSettingsPageControl viewControl) {
        bool showBandwidthControl = allowCustomizeBandwidth(wiContext);
        viewControl.showBandwidthOptions = showBandwidthControl;
        viewControl.selectedBandwidth = wiContext.getUserPreferences().getBandwidth();
        viewControl.showBandwidthCustom = SessionSettings.getShowBandwidthCustom(wiContext);
        bool showReconnectControl = allowCustomizeReconnectAtLogin(wiContext);
        viewControl.showReconnectOptions = showReconnectControl;
        viewControl.workspaceControlLevel = Include.workspaceControlEnabled(wiContext);
        // The reconnect preference is copied only when its options show; otherwise
        // reconnectAtLogin keeps whatever value the control already had.
        if (showReconnectControl) {
            viewControl.reconnectAtLogin = wiContext.getUserPreferences().getReconnectAtLoginAction();
        }
        com.obrotro.wi.localization.LanguageManager lm = Include.getLanguageManager(wiContext.getStaticEnvironmentAdaptor());
        com.obrotro.wi.localization.LanguagePack[] languages = lm.getLanguagePacks();
        bool showLanguageControl = allowCustomizeLanguages(wiContext);
        viewControl.showLanguageOptions = showLanguageControl;
        viewControl.languages = languages;
        viewControl.selectedLanguage = lm.getLanguagePack(wiContext.getCurrentLocale());
        // The display section shows exactly when the language choice does, since language is the
        // only display option set here.
        viewControl.showDisplaySection = showLanguageControl;
        ClientSettingsUtils clientSettingsUtils = new ClientSettingsUtils(wiContext);
        clientSettingsUtils.setupViewControl(viewControl.clientSettingsControl);
    }
    /// <summary>
    /// True only when customising is allowed, the layout is not simple and at least one of the
    /// three options is allowed. Checks after the first false one are not evaluated.
    /// </summary>
    public static bool hasVisibleSettings(WIContext wiContext) {
        return wiContext.getConfiguration().getAllowCustomizeSettings() && !Settings.isSimpleLayoutMode(wiContext) && (allowCustomizeReconnectAtLogin(wiContext) || allowCustomizeLanguages(wiContext) || allowCustomizeBandwidth(wiContext));
    }
    public static bool allowCustomizeReconnectAtLogin(WIContext wiContext) {
        com.obrotro.wi.config.WorkspaceControlConfiguration wcConfig = wiContext.getConfiguration().getWorkspaceControlConfiguration();
        // Requires the configuration to allow it and direct launch mode to be off. It then also
        // needs either workspace control enabled or the client wizard unsupported.
        return wcConfig.getAllowCustomizeReconnectAtLogin() && !LaunchUtilities.getDirectLaunchModeInUse(wiContext) && (Include.isWorkspaceControlEnabled(wiContext) || !Include.clientWizardSupported(wiContext));
    }
    public static bool allowCustomizeLanguages(WIContext wiContext) {
        com.obrotro.wi.localization.LanguagePack[] languages = Include.getLanguageManager(wiContext.getStaticEnvironmentAdaptor()).getLanguagePacks();
        // A single language pack leaves nothing to choose, so the option needs at least two.
        return (languages.Length > 1);
    }
    public static bool allowCustomizeBandwidth(WIContext wiContext) {
        com.obrotro.wi.config.AppAccessMethodConfiguration appAccessMethodConfiguration = wiContext.getConfiguration().getAppAccessMethodConfiguration();
        // Bandwidth is offered only when the REMOTE access method is enabled and SessionSettings
        // also allows it.
        return appAccessMethodConfiguration.isEnabledAppAccessMethod(AppAccessMethod.REMOTE) && pages.site.SessionSettings.allowCustomizeBandwidth(wiContext);
    }
    new public virtual System.Object MemberwiseClone() {
        return base.MemberwiseClone();
    }
    override public System.String ToString() {
        return base.ToString();
    }
}
}
