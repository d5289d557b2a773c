/*
 * Serves the settings landing page, which lists the available settings pages or skips straight to
 * one. The list from Settings.getPrefsPages decides the outcome. An empty list shows
 * CustomSettingsNotAllowed on the app list, and a single entry redirects to that page. Two or more
 * entries render the menu with one section turned on per recognised entry. Direct-launch sessions
 * are redirected before any of this.
 */
using System;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;

namespace com.obrotro.wi.pages.site
{
    public class Preferences : StandardLayout
    {
        public PreferencesPageControl viewControl;
        public Preferences(WIContext wiContext) : base(wiContext)
        {
            viewControl = new PreferencesPageControl();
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

            bool showForm = false;

            java.util.List pages = Settings.getPrefsPages(wiContext);

            if (pages.isEmpty())
            {
                UIUtils.handleMessage(wiContext, Constants.PAGE_APPLIST, MessageType.ERROR, "CustomSettingsNotAllowed");
            }
            else if (pages.size() == 1)
            {
                // Example: if only the display page is allowed, the user lands there without
                // seeing this menu, and this page is not recorded in history.
                string pageUrl = (String)pages.get(0);
                wiContext.getWebAbstraction().clientRedirectToUrl(pageUrl);
            }
            else
            {
                showForm = true;
                for(int i = 0; i < pages.size(); i++)
                {
                    string page = (String)pages.get(i);
                    // Entries are matched exactly against the page constants; an entry matching
                    // none turns on no section.
                    if(page.Equals(Constants.PAGE_CONNECTION_SETTINGS))
                    {
                        viewControl.setShowConnectionSettings(true);
                    }
                    else if(page.Equals(Constants.PAGE_SESSION_SETTINGS))
                    {
                        viewControl.setShowSessionSettings(true);
                    }
                    else if (page.Equals(Constants.PAGE_ACCOUNT_SETTINGS))
                    {
                        viewControl.setShowAccountSettings(true);
                    }
                    else if (page.Equals(Constants.PAGE_DISPLAY_SETTINGS))
                    {
                        viewControl.setShowDisplaySettings(true);
                    }
                }

                setupNavControl();
                welcomeControl.setTitle(wiContext.getString("ScreenTitleSettings"));

                // Recorded only when the menu is shown, so a redirect or error leaves the last
                // recorded page as it was.
                this.recordCurrentPageURL();

            }

            return showForm;
        }

        public override String getBrowserPageTitleKey()
        {
            return "BrowserTitleSettings";
        }

        public override void setupNavControl()
        {
            base.setupNavControl();
            // Unlike the individual settings pages, the settings link is highlighted in every
            // layout; compact layout also hides the account link.
            navControl.setCurrentLink(NavLink.SETTINGS);
            if (Include.isCompactLayout(wiContext))
            {
                navControl.setShowAccount(false);
            }
        }

    }
}
