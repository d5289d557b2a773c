/*
 * Shows and saves display preferences: remember-folder, layout type, language, search box and
 * hints. Each option has a static allow check; hasVisibleSettings combines them, and
 * processRequest copies them into a per-request DisplaySettingsState. For a posted form,
 * processRequest validates layout and language, and setPreferences then writes only the allowed
 * options. Afterwards processRequest reloads stored values into the state, and initHtml fills the
 * view only while state.showForm is still true. The user context is checked out for the whole
 * request and returned before performImp ends.
 */
using System;
using com.obrotro.wi.controls;
using com.obrotro.wi.localization;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;

namespace com.obrotro.wi.pages.site
{
    public class DisplaySettings : StandardLayout
    {
        DisplaySettingsPageControl viewControl;
        public DisplaySettings(WIContext wiContext) : base(wiContext)
        {
            viewControl = new DisplaySettingsPageControl();
            wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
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

            // save off user context so save/load works properly
            UserContext userContext = SessionUtils.checkOutUserContext(wiContext);

            this.recordCurrentPageURL();

            // Keeps this request's flags and values off the page object, whose only field is the
            // view control.
            DisplaySettingsState state = new DisplaySettingsState(this);

            // processRequest must run first: it can clear showForm, which makes initHtml do
            // nothing.
            processRequest(userContext, state);
            initHtml(state);

            // must return user context here to avoid NPEs :(
            SessionUtils.returnUserContext(userContext);

            // True only when the form should render: a GET, or a post whose values failed
            // validation.
            return state.showForm;
        }

        void processRequest(UserContext userContext, DisplaySettingsState state)
        {
            WebAbstraction web = wiContext.getWebAbstraction();

            // Allow flags are computed before the post is read, so validation and saving can skip
            // options the user may not change.
            state.bCustomizeLayout = allowCustomizeLayout(wiContext);
            state.bCustomizeSearch = allowCustomizeSearch(wiContext);
            state.bCustomizeHints = allowCustomizeHints(wiContext);
            state.bCustomizeRememberFolderOption = allowCustomizeRememberFolderOption(wiContext);

            // The pack list is loaded on every request and is what the language selector offers.
            state.packs = Include.getLanguageManager(wiContext.getStaticEnvironmentAdaptor()).getLanguagePacks();
            state.bCustomizeLanguageOption = allowCustomizeLanguages(wiContext);

            string feedbackQuery = "";
            if (web.isPostRequest())
            {
                // Get Post Parms
                String action = web.getFormParameter("submitMode");
                // Unlike the connection page, only an exact lowercase "ok" saves; any other value
                // is treated as a cancel.
                if ("ok".Equals(action))
                {
                    // A checkbox counts as set only for "On" in any case; anything else, including
                    // a null value, reads as false.
                    state.bRememberFolder = "On".Equals(web.getFormParameter("RememberFolder"), StringComparison.OrdinalIgnoreCase);
                    state.layoutType = web.getFormParameter("slLayoutType");
                    state.languageStr = web.getFormParameter("slLanguage");
                    state.bShowSearch = "On".Equals(web.getFormParameter("ShowSearch"), StringComparison.OrdinalIgnoreCase);
                    state.bShowHints = "On".Equals(web.getFormParameter("ShowHints"), StringComparison.OrdinalIgnoreCase);

                    // Validate fields
                    if (state.bCustomizeLayout)
                    {
                        // Layout must be one of three fixed constants; when layout is not
                        // customizable the posted value is ignored and bDataValid stays true.
                        state.bDataValid = validateInputLayoutType(state.layoutType);
                    }

                    // The language check runs only if layout passed, so a request reports at most
                    // one failure; the posted string must parse to a locale with an installed
                    // pack.
                    if (state.bDataValid && state.bCustomizeLanguageOption)
                    {
                        state.locale   = Locales.fromString(state.languageStr);
                        state.bDataValid = validateLocale(state.locale);
                    }

                    // if values are not valid display general error message
                    if (!state.bDataValid)
                    {
                        // showForm stays true, so the form is shown again with a general error and
                        // nothing is saved.
                        setFeedback(MessageType.ERROR, "SettingsError");
                    }
                    // if values are all valid, save preferences
                    else
                    {
                        // Clearing showForm stops initHtml from building the form for a page that
                        // is being redirected.
                        state.showForm = false;
                        setPreferences(userContext, state);
                        feedbackQuery += UIUtils.getMessageQueryStr(MessageType.SUCCESS, "SettingsSaved");
                        PageHistory.redirectToHomePage(wiContext, feedbackQuery);
                    }
                }
                else
                {
                    // A cancel saves nothing and returns to the previous page if the request came
                    // from the landing page, otherwise to home.
                    state.showForm = false;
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

            // set the stored values for folder browsing and search
            state.bRememberFolder = !java.lang.Boolean.FALSE.Equals(wiContext.getUserPreferences().getRememberFolder());

            // Like the remember-folder line above, these overwrite posted values on every request,
            // so a form redisplayed after a failed post shows the stored preferences; a null
            // stored Boolean counts as true, since only FALSE maps to false.
            if (state.bCustomizeLayout)
            {
                // The stored LayoutType is turned into its string so initHtml can parse it back
                // with LayoutType.fromString.
                state.layoutType = wiContext.getUserPreferences().getLayoutType().ToString();
            }

            if (state.bCustomizeSearch)
            {
                state.bShowSearch = !java.lang.Boolean.FALSE.Equals(wiContext.getUserPreferences().getShowSearch());
            }

            if (state.bCustomizeHints)
            {
                state.bShowHints = !java.lang.Boolean.FALSE.Equals(wiContext.getUserPreferences().getShowHints());
            }
        }

        void initHtml(DisplaySettingsState state)
        {
            // setup the HTML
            if(state.showForm)
            {
                this.setupNavControl();

                if (Include.isCompactLayout(wiContext))
                {
                    welcomeControl.setTitle(wiContext.getString("ScreenTitleSettings"));
                    welcomeControl.setSecondTitle(wiContext.getString("SectionPresentation"));
                }
                else
                {
                    welcomeControl.setTitle(wiContext.getString("SectionPresentation"));
                }

                layoutControl.formAction = "postback";

                // Each option is shown or hidden by its allow flag, and its value is set only when
                // it is shown.
                viewControl.setShowRememberFolderOption(state.bCustomizeRememberFolderOption);
                if (state.bCustomizeRememberFolderOption)
                {
                   viewControl.setRememberFolder(state.bRememberFolder);
                }

                viewControl.setShowLayoutSelection(state.bCustomizeLayout);
                if (state.bCustomizeLayout)
                {
                    viewControl.setLayoutType(LayoutType.fromString(state.layoutType));
                }

                viewControl.setShowLanguageOptions(state.bCustomizeLanguageOption);
                if (state.bCustomizeLanguageOption)
                {
                    viewControl.setLanguages(state.packs);
                    // The selected language comes from the current locale, not from the posted
                    // languageStr.
                    viewControl.setSelectedLanguage(Include.getLanguageManager(wiContext.getStaticEnvironmentAdaptor()).getLanguagePack(wiContext.getCurrentLocale()));
                }

                viewControl.setShowSearchDisplayOption(state.bCustomizeSearch);
                if (state.bCustomizeSearch)
                {
                    viewControl.setShowSearch(state.bShowSearch);
                }

                viewControl.setShowHintsDisplayOption(state.bCustomizeHints);
                if (state.bCustomizeHints)
                {
                    viewControl.setShowHints(state.bShowHints);
                }
            }
        }

        public override String getBrowserPageTitleKey()
        {
            return "BrowserTitleDisplaySettings";
        }

        public override void setupNavControl()
        {
            base.setupNavControl();

            if (!Include.isCompactLayout(wiContext))
            {
                navControl.setCurrentLink(NavLink.SETTINGS);
            }
        }

        void setPreferences(UserContext userContext, DisplaySettingsState state)
        {
            // Only options the user may customize are written, so a posted value for a hidden
            // option never reaches the stored preferences.
            UserPreferences userPrefs = Include.getRawUserPrefs(wiContext.getUserEnvironmentAdaptor());

            if (state.bCustomizeRememberFolderOption)
            {
                // Boxed into java.lang.Boolean, the same type processRequest reads back and
                // compares with FALSE.
                userPrefs.setRememberFolder(new java.lang.Boolean(state.bRememberFolder));
            }

            if (state.bCustomizeLayout)
            {
                userPrefs.setLayoutType(LayoutType.fromString(state.layoutType));
            }

            if (state.bCustomizeLanguageOption)
            {
                // When this flag is set, state.locale was parsed and passed validateLocale in
                // processRequest before this runs.
                userPrefs.setLocale(state.locale);
            }

            if (state.bCustomizeSearch)
            {
                userPrefs.setShowSearch(new java.lang.Boolean(state.bShowSearch));
            }

            if (state.bCustomizeHints)
            {
                userPrefs.setShowHints(new java.lang.Boolean(state.bShowHints));
            }

            Include.saveUserPrefs(userPrefs, wiContext, userContext);
        }

        private bool validateInputLayoutType(string layoutType)
        {
            // Exact, case-sensitive match against the three layout constants; null fails all
            // three.
            return (Constants.VAL_LAYOUT_TYPE_AUTO.Equals(layoutType) || 
                    Constants.VAL_LAYOUT_TYPE_NORMAL.Equals(layoutType) ||
                    Constants.VAL_LAYOUT_TYPE_COMPACT.Equals(layoutType));
        }

        private bool validateLocale(java.util.Locale locale)
        {
            // Defers to the language manager's check of whether a pack exists for this locale.
            return Include.getLanguageManager(wiContext.getStaticEnvironmentAdaptor()).isLanguageAvailable(locale);
        }

        /// <summary>
        /// Per-request scratch state; the constructor sets every field, with showForm and
        /// bDataValid starting true so a GET renders the form.
        /// </summary>
        class DisplaySettingsState
        {
            DisplaySettings owner;
         
            public DisplaySettingsState(DisplaySettings owner)
            {
                this.owner = owner;

                this.showForm = true;
                this.bDataValid = true;
                this.bCustomSettings = false;
                this.bCustomizeLayout = false;
                this.bCustomizeRememberFolderOption = false;
                this.bRememberFolder = false;
                this.bCustomizeLanguageOption = false;
                this.layoutType = null;
                this.languageStr = null;
                this.locale = null;
                this.packs = null;
                this.bShowSearch = false;
                this.bCustomizeSearch = false;
                this.bShowHints = false;
                this.bCustomizeHints = false;
            }

            public bool showForm;
            public bool bDataValid;
            public bool bCustomSettings;
            public bool bCustomizeLayout;
            public bool bCustomizeRememberFolderOption;
            public bool bRememberFolder;
            public bool bCustomizeLanguageOption;
            public String layoutType;
            public String languageStr;
            public java.util.Locale locale;
            public LanguagePack[] packs;
            public bool bShowSearch;
            public bool bCustomizeSearch;
            public bool bShowHints;
            public bool bCustomizeHints;

        } // class DisplaySettingsState

        public static bool hasVisibleSettings(WIContext wiContext)
        {
            // Example: in AGE embedded mode the language, layout, search and hints checks all
            // return false, so only the remember-folder option can still make this true.
            return wiContext.getConfiguration().getAllowCustomizeSettings() &&
                (allowCustomizeLanguages(wiContext) ||
                allowCustomizeRememberFolderOption(wiContext) ||
                allowCustomizeLayout(wiContext) ||
                allowCustomizeSearch(wiContext) ||
                allowCustomizeHints(wiContext));
        }

        public static bool allowCustomizeLanguages(WIContext wiContext)
        {
            bool allowCustom = false;
            if (!AGEUtilities.isAGEEmbeddedMode(wiContext))
            {
                LanguagePack[] lps = Include.getLanguageManager(wiContext.getStaticEnvironmentAdaptor()).getLanguagePacks();
                // A choice needs at least two packs; with exactly one there is nothing to pick.
                allowCustom = (lps.Length > 1);
            }
            return allowCustom;
        }
        public static bool allowCustomizeRememberFolderOption(WIContext wiContext)
        {
            // The only check here that ignores AGE embedded mode.
            return wiContext.getConfiguration().getUIConfiguration().getAllowCustomizePersistFolderLocation();
        }
        public static bool allowCustomizeLayout(WIContext wiContext)
        {
            return !AGEUtilities.isAGEEmbeddedMode(wiContext) && wiContext.getConfiguration().getUIConfiguration().getAllowCustomizeLayout();
        }
        public static bool allowCustomizeSearch(WIContext wiContext)
        {
            return !AGEUtilities.isAGEEmbeddedMode(wiContext) && wiContext.getConfiguration().getUIConfiguration().getAllowCustomizeShowSearch();
        }

        public static bool allowCustomizeHints(WIContext wiContext)
        {
            return !AGEUtilities.isAGEEmbeddedMode(wiContext) && wiContext.getConfiguration().getUIConfiguration().getAllowCustomizeShowHints();
        }
    }
}
