/*
 * Base class for pages that use the standard layout. The constructor creates the header,
 * navigation, feedback, footer, messages, search box and other controls. It publishes each control
 * as a request-context attribute so the views can look it up by name, then fills in the header and
 * footer. It adapts the layout for AGE embedded mode and calls setupLayoutControl, which needs
 * each subclass's getBrowserPageTitleKey. setupNavControl is public and not called by the
 * constructor, so subclasses call it when they need the navigation bar filled in. performGuard
 * adds a session-token check in front of the base guard.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using com.obrotro.authentication.tokens;
using com.obrotro.wi.@config;
using com.obrotro.wi.controlutils;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using com.obrotro.wing;
namespace com.obrotro.wi.pages {
public abstract class StandardLayout : StandardPage
{
    /// <summary>
    /// The constructor calls the overridable setupLayoutControl and, through it,
    /// getBrowserPageTitleKey. Their overrides therefore run before the subclass constructor body
    /// and must not rely on anything that body sets.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public StandardLayout(WIContext wiContext) : base(wiContext) {
        layoutControl = new LayoutControl();
        feedbackControl = new FeedbackControl();
        headerControl = new HeaderControl();
        navControl = new NavControl();
        welcomeControl = new WelcomeControl();
        sysMessageControl = new SysMessageControl();
        footerControl = new FooterControl();
        autoLaunchJavaScriptControl = new AutoLaunchJavaScriptPageControl();
        searchBoxControl = new SearchBoxControl();
        messagesControl = new MessagesControl();

        // These attribute names are the keys the views read the controls back with, so they must
        // match those lookups character for character.
        WebAbstraction web = wiContext.getWebAbstraction();
        web.setRequestContextAttribute("layoutControl", layoutControl);
        web.setRequestContextAttribute("feedbackControl", feedbackControl);
        web.setRequestContextAttribute("headerControl", headerControl);
        web.setRequestContextAttribute("navControl", navControl);
        web.setRequestContextAttribute("welcomeControl", welcomeControl);
        web.setRequestContextAttribute("messagesControl", messagesControl);
        web.setRequestContextAttribute("sysMessageControl", sysMessageControl);
        web.setRequestContextAttribute("footerControl", footerControl);
        web.setRequestContextAttribute("searchBoxControl", searchBoxControl);
        web.setRequestContextAttribute("autoLaunchJavaScritpControl", autoLaunchJavaScriptControl);
        Header.populate(wiContext, headerControl);
        Footer.populate(wiContext, footerControl);
        feedbackControl.setTimeoutAlert(wiContext.getWebAbstraction());
		
        // This runs after setTimeoutAlert, so in embedded mode the timeout warning stays off even
        // though the alert was configured just above.
        if (AGEUtilities.isAGEEmbeddedMode(wiContext)) {
            layoutControl.embeddedLayout = true;
            feedbackControl.setShowTimeoutWarning(false);
        }

        // This runs after the embedded flag is set and before the feedback setup, so both calls
        // see the final layout mode.
        setupLayoutControl();
        FeedbackUtils.setupFeedback(wiContext, feedbackControl);
    }
	
    public LayoutControl layoutControl;
    
    public FeedbackControl feedbackControl;
    
    public HeaderControl headerControl;
    
    public NavControl navControl;
    
    public WelcomeControl welcomeControl;
    
    public SysMessageControl sysMessageControl;
    
    public FooterControl footerControl;
    
    public AutoLaunchJavaScriptPageControl autoLaunchJavaScriptControl;
    
    public SearchBoxControl searchBoxControl;
    
    public MessagesControl messagesControl;
    
    abstract public string getBrowserPageTitleKey();
    
    /// <summary>
    /// Same as the two-argument overload, but it also carries an event log id with the message; the
    /// other two message fields are left null.
    /// </summary>
    virtual public void setFeedback(MessageType type, string key, string eventLogId) {
        FeedbackMessage feedbackMessage = new FeedbackMessage(type, key, null, eventLogId, null);
        feedbackControl.setFeedback(feedbackMessage);
    }
    
    virtual public void setFeedback(MessageType type, string key) {
        FeedbackMessage feedbackMessage = new FeedbackMessage(type, key);
        feedbackControl.setFeedback(feedbackMessage);
    }
    
    virtual public bool isFeedbackSet() {
        return feedbackControl.isFeedbackSet();
    }
    
    /// <summary>
    /// The messages control and message flags are set up for every visitor. The rest splits into
    /// two cases: a logged-in user gets account, logout, settings and reconnect items, and an
    /// anonymous visitor gets only the login and login-settings items.
    /// </summary>
    virtual public void setupNavControl() {
        WIConfiguration wiConfig = wiContext.getConfiguration();
        bool loggedIn = Include.isLoggedIn(wiContext.getWebAbstraction());
        bool agee = AGEUtilities.isAGEEmbeddedMode(wiContext);

        MessageUtils.populate(wiContext, messagesControl, loggedIn);
        navControl.setShowMessages(true);
        navControl.setShowMessagesPreview(true);
        // The graphics-mode switch appears only outside AGE embedded mode and only when the UI
        // configuration allows custom layouts; embedded mode forces it off whatever the
        // configuration says.
        navControl.setShowGraphicsMode(!agee ?
            ((UIConfiguration)wiConfig.getUIConfiguration()).getAllowCustomizeLayout() : false);
        navControl.setFullGraphics(!Include.isCompactLayout(wiContext));
		
        if (loggedIn) {
            string username;
            username = this.getUsernameFromAccessToken();
            // With no primary access token the username is null, so no name is shown, but the
            // other logged-in menu items below are still configured.
            if (username != null) {
                navControl.setUserName(username);
                navControl.setShowUserName(!Include.isCompactLayout(wiContext));
            }
            
            navControl.setAllowChangePassword(site.AccountSettings.allowChangePassword(wiContext));
            navControl.setShowAccount(site.AccountSettings.hasVisibleSettings(wiContext));
            navControl.setShowApplist(true);
            navControl.setShowClientDetection(false);
            // Logout is hidden in both AGE embedded and indirect modes. The tooltip tells the user
            // whether logging out also logs off their applications, as decided by
            // Include.logOffApplications.
            navControl.setShowLogout(!AGEUtilities.isAGEEmbeddedOrIndirectMode(wiContext));
            navControl.setUseButtonForLogout(Include.isCompactLayout(wiContext));
            navControl.setLogoutToolTip(
                !Include.logOffApplications(wiContext) ?
                NavControl.TIP_LOGOUT_WI_ONLY : NavControl.TIP_LOGOUT_WI_AND_APPS);
            navControl.setShowSettings(Settings.showPreferences(wiContext));
            this.populateSettingsSubMenu(wiContext);
            navControl.setShowReconnect(Settings.getShowReconnectLink(wiContext));
            navControl.setShowDisconnect(Settings.getShowDisconnectLink(wiContext));
        }
        else {
            navControl.setShowLoginSettings(LoginSettingsUtils.hasVisibleSettings(wiContext));
            // The login entry is shown when either messages or login settings are shown; messages
            // were switched on at the top of this method.
            navControl.setShowLogin(navControl.getShowMessages() || navControl.getShowLoginSettings());
        }
    }
    
    /// <summary>
    /// Returns the localized "Guest" string for guest tokens, the token's short user name for other
    /// tokens, and null when there is no primary token.
    /// </summary>
    private string getUsernameFromAccessToken() {
        string username = null;
        AccessToken accessToken = Authentication.getPrimaryAccessToken(wiContext.getWebAbstraction());
        if (accessToken != null) {
            if (accessToken is GuestToken) {
                username = wiContext.getString("Guest");
            }
            else {
                username = accessToken.getShortUserName();
            }
        }
        return username;
    }
    
    /// <summary>
    /// The submenu appears only in the full layout and only with more than one preferences page.
    /// For example, if the list holds the display and session pages, the submenu shows those two
    /// entries and hides connection. With one page or a compact layout, none of the submenu flags
    /// are touched.
    /// </summary>
    private void populateSettingsSubMenu(WIContext wiContext) {
        java.util.List pages = Settings.getPrefsPages(wiContext);

        if (!Include.isCompactLayout(wiContext) &&  pages.size() > 1) {
            navControl.setShowSettingsSubMenu(true);
            navControl.setShowDisplay(pages.contains(Constants.PAGE_DISPLAY_SETTINGS));
            navControl.setShowSession(pages.contains(Constants.PAGE_SESSION_SETTINGS));
            navControl.setShowConnection(pages.contains(Constants.PAGE_CONNECTION_SETTINGS));
        }
    }
    
    /// <summary>
    /// The &amp;&amp; short-circuits, so when the session-token guard fails the base guard is
    /// skipped and the page is not performed.
    /// </summary>
    override public bool performGuard() {
        return (SessionToken.guard(wiContext) && base.performGuard());
    }
    
    virtual public void setupLayoutControl() {
        // The browser title is built from the key the concrete page returns.
        layoutControl.browserTitle = WIBrowserTitleBuilder.createTitle(wiContext, getBrowserPageTitleKey());
    }
}
}
