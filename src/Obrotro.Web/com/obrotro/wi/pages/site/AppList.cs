/*
 * Builds the application list page. performImp checks out the user context and lets
 * handleSpecialCases redirect, queue launches or stop rendering. It then builds a tab set from the
 * configured access-point tabs plus an optional search tab, applies query-string commands, loads
 * the resource tabs and fills the view control from the selected tab. The selected and previous
 * tab IDs are kept in session attributes, and the current tab falls back to user preferences when
 * the session has none. Authentication and enumeration failures end in handleLogout, and the
 * loggedOut flag then decides whether the user context is handed back with returnUserContext.
 */
using System;
using System.Collections;
using com.obrotro.wi;
using com.obrotro.wi.config;
using com.obrotro.wi.controlutils;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.pageutils.clientdetection;
using com.obrotro.wi.pages;
using com.obrotro.wi.pages.site.applisttabs;
using com.obrotro.wi.types;
using com.obrotro.wing;
using com.obrotro.wing.types;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;
using FolderResourceTypeFlags = com.obrotro.wing.types.FolderResourceTypeFlags;
using Strings = com.obrotro.wing.util.Strings;

namespace com.obrotro.wi.pages.site
{
	public class AppList:StandardLayout
	{
		/// <summary>
		/// Page view model, also published as the request attribute "viewControl" for rendering.
		/// </summary>
		public com.obrotro.wi.controls.ApplistPageControl viewControl;
		private AppListTabSet tabSet;
		
		private WebAbstraction web;
		
		private UserContext userContext;
		
		/// <summary>
		/// Set by catch handlers that called handleLogout; while true, performImp skips
		/// returnUserContext.
		/// </summary>
		private bool loggedOut;
		
		/// <summary>
		/// Session attribute key for the ID of the previously selected tab.
		/// </summary>
		private const string SV_PREVIOUS_TAB = "CTX_PreviousTab";
		
		/// <summary>
		/// Message key passed to handleLogout when resource enumeration throws
		/// ResourceUnavailableException.
		/// </summary>
		private const string KEY_APP_ENUMERATION_ERROR = "AppEnumerationError";
		
		/// <summary>
		/// Creates the view control and sets up its name truncation before the page logic runs.
		/// </summary>
		public AppList(WIContext wiContext) : base(wiContext)
		{
			this.loggedOut = false;
			
			viewControl = new ApplistPageControl();
			
			viewControl.setupResourceNameTruncation(wiContext);
			
			wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
			web = wiContext.getWebAbstraction();
		}
		
		public override bool performImp()
		{
			
			// The checked-out context is handed back with returnUserContext on the paths below
			// unless a logout happened.
			this.userContext = SessionUtils.checkOutUserContext(wiContext);
			
			// False means a redirect, logout or launch hand-off has already been issued, so
			// nothing is rendered.
			if (!this.handleSpecialCases())
			{
				if (!loggedOut)
				{
					SessionUtils.returnUserContext(userContext);
				}
				
				return false;
			}
			
			// Once handleSpecialCases has had its chance, clearing this makes later
			// processAutoDesktopLaunch calls take their early return.
			LaunchUtilities.setAutoDesktopLaunchDisabled(wiContext);
			
			this.tabSet = createTabSet(viewControl, wiContext, userContext);
			// The selection restored from session or preferences here can still be overridden by
			// processQueryStrings.
			this.tabSet.setSelected(retrieveCurrentTab(wiContext));
			this.tabSet.setPreviousTab(retrievePreviousTab(wiContext));
			
			this.processQueryStrings();
			
			try
			{
				// Tabs must be loaded before anyResourceTabVisible and setupViewControl read their
				// contents; a failure here logs out and ends the request at once.
				this.loadResourceTabs();
			}
			catch (AccessTokenException e)
			{
				UIUtils.handleLogout(wiContext, MessageType.ERROR, Utils.getAuthErrorMessageKey(e));
				return false;
			}
			catch (ResourceUnavailableException)
			{
				UIUtils.handleLogout(wiContext, MessageType.ERROR, KEY_APP_ENUMERATION_ERROR);
				return false;
			}
			
			if (tabSet.getSelected() != null)
			{
				this.saveCurrentTab(tabSet.getSelected().getId());
			}
			
			// If at least one resource tab will be shown, show them.  Otherwise, show empty tab.
			if (this.anyResourceTabVisible())
			{
				viewControl.setTabs(tabSet.getTabHeaderInfo());
			}
			else
			{
				// With no visible resource tab, every tab is replaced by a single empty tab and no
				// tab headers are shown.
				this.setEmptyTab();
			}
			
			bool result = true;
			try
			{
				AppListTab tab = tabSet.getSelected();
				if (tab != null)
				{
					// Records the page URL only when a tab will actually be rendered.
					recordCurrentPageURL();
					
					result = tab.setupViewControl();
					this.setupCommon();
				}
				
				// Runs even when no tab is selected, so stale tab preferences are scrubbed on
				// every successful pass.
				this.cleanupTabPrefs();
			}
			catch (PasswordExpiredException)
			{
				// Users allowed to change an expired password are sent to the change-password page
				// with an info message; everyone else is logged out.
				AllowChangePassword allowChangePassword = Authentication.canChangePassword(wiContext);
				
				if (allowChangePassword == AllowChangePassword.ALWAYS || allowChangePassword == AllowChangePassword.EXPIRED_ONLY)
				{
					UIUtils.handleMessage(wiContext, Constants.PAGE_CHANGE_PASSWD, MessageType.INFORMATION, "ChangePasswordNowOrAtLogin");
				}
				else
				{
					UIUtils.handleLogout(wiContext, MessageType.ERROR, "CredentialsExpired");
					loggedOut = true;
				}
				
				result = false;
			}
			catch (AccessTokenException e)
			{
				UIUtils.handleLogout(wiContext, MessageType.ERROR, Utils.getAuthErrorMessageKey(e));
				result = false;
				loggedOut = true;
			}
			catch (ResourceUnavailableException)
			{
				UIUtils.handleLogout(wiContext, MessageType.ERROR, KEY_APP_ENUMERATION_ERROR);
				result = false;
				loggedOut = true;
			}
			
			// Override browser title if necessary
			System.String browserTitle = wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedAppNavLinkTitle(wiContext.getCurrentLocale());
			if (browserTitle != null)
				this.layoutControl.browserTitle = WIBrowserTitleBuilder.createCustomTitle(wiContext, browserTitle);
			
			if (!loggedOut)
			{
				SessionUtils.returnUserContext(userContext);
			}
			
			// XOR with true negates the flag: the lightbox is on except in compact layout.
			this.layoutControl.hasLightbox = Include.isCompactLayout(wiContext) ^ true;
			
			return result;
		}
		
		/// <summary>
		/// Checks special cases in a fixed order: post-login deep link, direct launch mode, pending
		/// session auto-launch, power-off desktop retry, then auto desktop launch. The first two
		/// redirect and return false. Every branch that does not return reaches
		/// setupPostLoginReconnect, whose result decides whether the page renders.
		/// </summary>
		private bool handleSpecialCases()
		{
			//unpack deep link to original app
			string nextPostLoginPage = PageHistory.getNextPostLoginPage(web);
			string retryApplicationId = web.getQueryStringParameter("RetryApplication");
			DelayedLaunchControl delayedLaunchCtrl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
			
			if (nextPostLoginPage != null)
			{
				// return to the page we were on before having to login
				this.getWebAbstraction().clientRedirectToUrl(nextPostLoginPage);
				return false;
			}
			else if (LaunchUtilities.getDirectLaunchModeInUse(wiContext))
			{
				this.getWebAbstraction().clientRedirectToUrl(Constants.PAGE_DIRECT_LAUNCH);
				return false;
			}
			else if (LaunchUtilities.getSessionLaunchApp(wiContext) != null)
			{
				this.handleAutoLaunch();
			}
			// if this retry is specifically for a power off desktop, start it now
			else if (delayedLaunchCtrl != null && retryApplicationId != null && delayedLaunchCtrl.hasPowerOffResource(retryApplicationId))
			{
				ResourceInfo resInfo = ResourceEnumerationUtils.getResource(retryApplicationId, userContext);
				
				bool found = this.performPowerOffDesktop(resInfo);
				
				// The redirect returns to the app list with a transient RestartWait message naming
				// the desktop.
				FeedbackMessage feedback = new FeedbackMessage(MessageType.INFORMATION, "RestartWait", new String[]{resInfo.getDisplayName()});
				feedback.setTransient(true);
				string redirectUrl = FeedbackUtils.getFeedbackUrl(wiContext, feedback, Constants.PAGE_APPLIST);
				wiContext.getWebAbstraction().clientRedirectToUrl(redirectUrl);
				
				return found;
			}
			else if (wiContext.getConfiguration().getAutoLaunchDesktop())
			{
				// A false result means processAutoDesktopLaunch redirected or logged the user out.
				if (!processAutoDesktopLaunch(userContext))
					return false;
			}
			
			return this.setupPostLoginReconnect();
		}
		
		/// <summary>
		/// Takes the resource off the power-off list, then queues a power-off delayed launch for
		/// the current client type. The result is always true.
		/// </summary>
		private bool performPowerOffDesktop(ResourceInfo resInfo)
		{
			DelayedLaunchControl delayedLaunchCtrl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
			
			if (delayedLaunchCtrl != null) delayedLaunchCtrl.removePowerOffResource(resInfo.getId());
			
			DelayedLaunchUtilities.addPowerOffDelayedLaunch(wiContext, this.getClientType(), resInfo);
			
			bool found = true;
			return found;
		}
		
		/// <summary>
		/// Maps the scripted hosted-app launch client name to the matching ClientType value.
		/// </summary>
		private ClientType getClientType()
		{
			string scriptClient = Embed.getScriptedHostedAppLaunchClient(wiContext);
			return Embed.toWingClientType(scriptClient);
		}
		
		/// <summary>
		/// When a reconnect-at-login URL exists, Pocket PC clients are redirected to it after the
		/// current page is recorded, and returns false. Other clients get reconnect JavaScript and
		/// the page renders.
		/// </summary>
		private bool setupPostLoginReconnect()
		{
			//unpack reconnectAtLogin
			string reconnectAtLoginUrl = Include.getReconnectAtLoginUrl(wiContext);
			if (reconnectAtLoginUrl != null)
			{
				if (wiContext.getClientInfo().osPocketPC())
				{
					// return to the page we were on before having to login
					PageHistory.recordCurrentPageURL(web);
					this.getWebAbstraction().clientRedirectToUrl(reconnectAtLoginUrl);
					
					return false;
				}
				else
				{
					this.autoLaunchJavaScriptControl.reconnectJavaScript = LaunchUtilities.getJavaScriptForReconnectAtLogin(wiContext, reconnectAtLoginUrl);
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Emits auto-launch JavaScript unless a ShortcutDisabled warning is already shown. Session
		/// launch data is cleared either way, so a pending launch is attempted at most once.
		/// </summary>
		private void  handleAutoLaunch()
		{
			FeedbackMessage feedback = this.feedbackControl.getFeedback();
			bool showingError = feedback != null && feedback.getType().Equals(MessageType.WARNING) && feedback.getKey().Equals("ShortcutDisabled");

			if (!showingError)
			{
				// show autolaunch launch javascript
				System.String appId = LaunchUtilities.getSessionLaunchApp(wiContext);
				System.String csrfToken = LaunchUtilities.getSessionLaunchAppCsrfToken(wiContext);
				// The CSRF token is appended directly after the launch query-string fragment, with
				// no separator added here.
				System.String launchUrl = Constants.PAGE_LAUNCHER + "?" + LaunchUtilities.getLaunchAppQueryStringFragment(wiContext, appId) + csrfToken;
				
				this.autoLaunchJavaScriptControl.autoLaunchJavaScript = LaunchUtilities.getAutoLaunchJavaScript(wiContext, launchUrl);
			}
			
			LaunchUtilities.clearSessionLaunchData(wiContext);
		}
		
		private void  setEmptyTab()
		{
			tabSet.clear();
			tabSet.addTab(new EmptyResourcesTab(viewControl, wiContext));
			viewControl.setTabs(new AppListTabHeaderControl[]{});
		}
		
		/// <summary>
		/// True as soon as one resource tab reports itself visible; false for an empty tab set.
		/// </summary>
		private bool anyResourceTabVisible()
		{
			foreach (ResourcesTab tab in tabSet.getResourceTabs())
			{
				if (tab.isVisible())
				{
					return true;
				}
			}
			
			return false;
		}
		
		private void  loadResourceTabs()
		{
			
			foreach (ResourcesTab tab in tabSet.getResourceTabs())
			{
				tab.load();
			}
		}
		
		/// <summary>
		/// Applies query-string commands in order. The tab choice has rising priority: a new search
		/// query selects "Search", CTX_CurrentTab overrides that, and CTX_SwitchToResourceView
		/// overrides both when it resolves to a tab. For example, CTX_CurrentTab=X with
		/// CTX_SwitchToResourceView=DESKTOP selects the first tab containing desktops, if one
		/// exists.
		/// </summary>
		private void  processQueryStrings()
		{
			//unpack intellicache refresh
			if (Strings.equalsIgnoreCase("On", web.getQueryStringParameter("CTX_Refresh")))
			{
				// CTX_Refresh=On, matched case-insensitively, empties the session cache so
				// resources are enumerated afresh.
				userContext.getEnvironmentAdaptor().getSessionCache().clear();
			}
			
			string closeHintsArea = web.getQueryStringParameter("CTX_CloseHintsArea");
			// Turns hints off and saves that choice in the user's preferences.
			if ("CloseHintsArea".Equals(closeHintsArea))
			{
				UserPreferences prefs = Include.getRawUserPrefs(wiContext.getUserEnvironmentAdaptor());
				
				prefs.setShowHints(java.lang.Boolean.FALSE);
				
				Include.saveUserPrefs(prefs, wiContext, userContext);
			}
			
			string queryClosedTab = web.getQueryStringParameter("CTX_CloseTab");
			if (queryClosedTab != null)
			{
				tabSet.closeTab(queryClosedTab);
			}
			
			string queryCurrentTab = null;
			
			if (ApplistUtils.isSearchEnabled(wiContext) && SearchResultsTab.newQueryReceived(web))
			{
				queryCurrentTab = "Search";
			}
			
			// Handle query parameter to set current tab
			string newCurrentTab = web.getQueryStringParameter("CTX_CurrentTab");
			if (!Strings.isEmpty(newCurrentTab))
			{
				queryCurrentTab = newCurrentTab;
			}
			
			// Handle query parameter to switch to tab containing a generic resource type
			string switchToResourceType = web.getQueryStringParameter("CTX_SwitchToResourceView");
			if (switchToResourceType != null)
			{
				newCurrentTab = findTabIdForResource(switchToResourceType, tabSet);
				if (!Strings.isEmpty(newCurrentTab))
				{
					queryCurrentTab = newCurrentTab;
				}
			}
			
			// After we've determined the current tab (if any), remember it.
			if (queryCurrentTab != null)
			{
				newCurrentTab = queryCurrentTab;
				
				tabSet.setSelected(queryCurrentTab);
				// Stores whatever the tab set reports as previous once the new selection has been
				// made.
				this.savePreviousTab(tabSet.getPreviousTab());
			}
			
			// The folder applies to the tab chosen above, or else to the stored current tab. Only
			// resource tabs accept a folder, and an unknown tab ID is ignored.
			string currentFolder = web.getQueryStringParameter("CTX_CurrentFolder");
			if (currentFolder != null)
			{
				
				if (newCurrentTab == null)
				{
					newCurrentTab = AppList.retrieveCurrentTab(wiContext);
				}
				
				AppListTab tab = tabSet.getTabById(newCurrentTab);
				if (tab != null && tab is ResourcesTab)
				{
					((ResourcesTab) tab).setCurrentFolder(currentFolder);
				}
			}
		}
		
		/// <summary>
		/// Fills the shared layout controls (welcome text, search box, navigation, system message,
		/// hints) for a rendered tab.
		/// </summary>
		private void  setupCommon()
		{
			bool showClientDetection = true;
			this.layoutControl.isAppListPage = true;
			
			// Override nav link content area title
			if (Include.isCompactLayout(wiContext) && !AGEUtilities.isAGEEmbeddedMode(wiContext))
			{
				this.welcomeControl.setTitle(LocalisedText.getAppNavLinkTitle(wiContext));
			}
			
			System.String welcomejsp = LocalisedText.getAppWelcomeMessage(wiContext);
			if (welcomejsp != null)
			{
				this.welcomeControl.setBody(welcomejsp);
			}
			
			this.searchBoxControl.show = ApplistUtils.isSearchEnabled(wiContext);
			this.searchBoxControl.query = ApplistUtils.retrieveSearchQuery(wiContext);
			setupNavControl();
			navControl.setCurrentLink(NavLink.APPLIST);
			// XOR with true: client detection is shown unless the wizard help links are hidden.
			navControl.setShowClientDetection((DetectionUtils.hideWizardHelpLinks(wiContext)) ^ showClientDetection);
			
			System.String sysMessageText = LocalisedText.getAppSysMessage(wiContext);
			if (sysMessageText != null)
			{
				this.sysMessageControl.setMessage(sysMessageText);
			}
			
			viewControl.lowGraphics = Include.isCompactLayout(wiContext);
			
			// Hints are shown unless the preference is explicitly FALSE, so an unset preference
			// shows them. getSelected is non-null because this method runs only when a tab is
			// selected.
			if (!java.lang.Boolean.FALSE.Equals(wiContext.getUserPreferences().getShowHints()))
			{
				viewControl.hintText = Hints.getHint(wiContext, tabSet.getSelected().getId());
			}
			
			viewControl.showHint = viewControl.hintText != null;
			viewControl.showCloseHint = wiContext.getConfiguration().getUIConfiguration().getAllowCustomizeShowHints();

			viewControl.showRefresh = wiContext.getConfiguration().getUIConfiguration().getShowRefresh();
		}
		
		private void  saveCurrentTab(string tab)
		{
			wiContext.getWebAbstraction().setSessionAttribute("CTX_CurrentTab", tab);
		}
		
		private void  savePreviousTab(AppListTab tab)
		{
			
			if (tab == null)
			{
				return ;
			}
			
			wiContext.getWebAbstraction().setSessionAttribute(SV_PREVIOUS_TAB, tab.getId());
		}
		
		public static string retrievePreviousTab(WIContext wiContext)
		{
			return (System.String) wiContext.getWebAbstraction().getSessionAttribute(SV_PREVIOUS_TAB);
		}

		/// <summary>
		/// Reads the session value first and falls back to the user preference, which may also be
		/// null.
		/// </summary>
		public static string retrieveCurrentTab(WIContext wiContext)
		{
			System.String result = (System.String) wiContext.getWebAbstraction().getSessionAttribute("CTX_CurrentTab");
			
			if (result == null)
			{
				result = wiContext.getUserPreferences().getCurrentTab();
			}
			
			return result;
		}
		
		/// <summary>
		/// Returns null for an unknown or null type (its flag value is 0) or when no resource tab
		/// contains that kind of resource.
		/// </summary>
		private static string findTabIdForResource(string resourceType, AppListTabSet tabSet)
		{
			FolderResourceTypeFlags queryFlags = makeFolderResourceTypeFlags(resourceType);
			
			if (queryFlags.getValue() > 0)
			{
				ResourcesTab foundTab = findTabForResource(queryFlags, tabSet);
				if (foundTab != null)
				{
					return foundTab.getId();
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Returns the first tab in tab-set order that contains the flags, skipping null entries.
		/// </summary>
		private static ResourcesTab findTabForResource(FolderResourceTypeFlags flags, AppListTabSet tabSet)
		{
			foreach (ResourcesTab tab in tabSet.getResourceTabs())
			{
					if (tab != null && tab.containsResource(flags))
					{
					return tab;
					}
			}
			
			return null;
		}
		
		/// <summary>
		/// Case-sensitive mapping: "APP" gives 4, "CONTENT" gives 8, "DESKTOP" gives 2, and
		/// anything else gives 0.
		/// </summary>
		private static FolderResourceTypeFlags makeFolderResourceTypeFlags(string type)
		{
			if (type == null)
			{
				return new FolderResourceTypeFlags(0);
			}
			else if (type.Equals("APP"))
			{
				return new FolderResourceTypeFlags(4);
			}
			else if (type.Equals("CONTENT"))
			{
				return new FolderResourceTypeFlags(8);
			}
			else if (type.Equals("DESKTOP"))
			{
				return new FolderResourceTypeFlags(2);
			}
			else
			{
				return new FolderResourceTypeFlags(0);
			}
		}
		
		/// <summary>
		/// Passes the IDs of all resource tabs, in tab-set order, to scrubTabPreferences.
		/// </summary>
		private void  cleanupTabPrefs()
		{
			ResourcesTab[] tabs = tabSet.getResourceTabs();
			System.String[] tabIds = new System.String[tabs.Length];
			
			for (int i = 0; i < tabs.Length; i++)
			{
				tabIds[i] = tabs[i].getId();
			}
			
			ApplistUtils.scrubTabPreferences(tabIds, wiContext, userContext);
		}
		
		/// <summary>
		/// Resource tabs come first, in configuration order, followed by the search tab.
		/// createSearchTab returns null when search is not visible, and that null is passed to
		/// addTab.
		/// </summary>
		private static AppListTabSet createTabSet(ApplistPageControl viewControl, WIContext wiContext, UserContext userContext)
		{
			AppListTabSet tabSet = new AppListTabSet();

			ResourcesTab[] access_points = createResourceTabs(viewControl, wiContext, userContext);
			tabSet.addTabs(access_points);

			AppListTab searchResultsTab = createSearchTab(viewControl, wiContext, userContext);
			tabSet.addTab(searchResultsTab);

			return tabSet;
		}
		
		private static ResourcesTab[] createResourceTabs(ApplistPageControl viewControl, WIContext wiContext, UserContext userContext)
		{
			ApplistTabConfig[] configs = wiContext.getConfiguration().getUIConfiguration().getAccessPointTabs();
			ArrayList result = new ArrayList();
			
			for (int i = 0; i < configs.Length; i++)
			{
				ResourcesTab tab = createResourceTabFromConfig(configs[i], viewControl, wiContext, userContext);
				result.Add(tab);
			}
			
			
			return (ResourcesTab[]) result.ToArray(typeof(ResourcesTab));
		}
		
		/// <summary>
		/// Picks the title: custom tabs use the localised access-point title, and "AllResources"
		/// (any case) uses "Applications", or "Desktops" under desktop branding. Any other selector
		/// uses the string key selector+"TabTitle", e.g. "Favorites" gives "FavoritesTabTitle".
		/// </summary>
		private static ResourcesTab createResourceTabFromConfig(ApplistTabConfig config, ApplistPageControl viewControl, WIContext wiContext, UserContext userContext)
		{
			System.String selector = config.getUniqueName();
			
			System.String title;
			if (config.isCustom())
			{
				title = LocalisedText.getAccessPointTabTitle(wiContext, selector);
			}
			else if (Strings.equalsIgnoreCase("AllResources", selector))
			{
				title = wiContext.getString("Applications");
				if (Include.getSiteBranding(wiContext) == UserInterfaceBranding.DESKTOPS)
				{
					title = wiContext.getString("Desktops");
				}
			}
			else
			{
				title = wiContext.getString(selector + "TabTitle");
			}
			
			ResourcesTab tab = new ResourcesTab(viewControl, wiContext, userContext, title, 
			                                    selector, config.getHomeFolder(),
			                                    config.getAllowedResources(), config.getDisallowedResources());

			return tab;
		}
		
		private static AppListTab createSearchTab(ApplistPageControl viewControl, WIContext wiContext, UserContext userContext)
		{
			SearchResultsTab searchResultsTab = new SearchResultsTab(viewControl, wiContext, userContext);
			
			return searchResultsTab.isVisible()?searchResultsTab:null;
		}
		
		/// <summary>
		/// Puts tabs named in requiredTabOrder first, in that order, then the rest in the HashMap's
		/// iteration order, which is unspecified. IDs with no entry, and repeated IDs, are skipped.
		/// Example: map {A,B,C} with order [C,X,A] gives [C,A,B]. The input map is copied, so it is
		/// left unchanged.
		/// </summary>
		public static java.util.List sortTabs(java.util.Map tabsToSort, java.util.List requiredTabOrder)
		{
			java.util.List sortedTabs = new java.util.ArrayList();
			
			if (tabsToSort != null)
			{
				java.util.Map tabsRemaining = new java.util.HashMap(tabsToSort);
				
				if (requiredTabOrder != null)
				{
					java.util.Iterator iter = requiredTabOrder.iterator();
					while (iter.hasNext())
					{
						System.Object tab = tabsRemaining.remove((System.String) iter.next());
						if (tab != null)
						{
							sortedTabs.add(tab);
						}
					}
				}
				
				sortedTabs.addAll(tabsRemaining.values());
			}
			
			return sortedTabs;
		}
		
		/// <summary>
		/// Maps each AppListTab to its ID and keeps the order; a null list gives an empty list.
		/// </summary>
		public static java.util.List tabListToTabIdList(java.util.List appTabList)
		{
			java.util.List appTabIdList = new java.util.ArrayList();
			
			if (appTabList != null)
			{
				java.util.Iterator iter = appTabList.iterator();
				while (iter.hasNext())
				{
					appTabIdList.add(((AppListTab) iter.next()).getId());
				}
			}
			
			return appTabIdList;
		}
		
		public override string getBrowserPageTitleKey()
		{
			// Override this method from Page class
			System.String titleKey;
			if (Include.getSiteBranding(wiContext) == UserInterfaceBranding.DESKTOPS)
			{
				titleKey = "BrowserTitleDesktop";
			}
			else
			{
				titleKey = "BrowserTitleApplications";
			}
			return titleKey;
		}
		
		/// <summary>
		/// Returns true to let the page render. It returns false after a redirect or logout. When
		/// exactly one published item is visible and it is a desktop, the method stores it as the
		/// session launch app in direct-launch mode and redirects to the direct-launch page,
		/// keeping the current query string.
		/// </summary>
		private bool processAutoDesktopLaunch(UserContext userContext)
		{
			if (!LaunchUtilities.getAutoDesktopLaunchEnabled(wiContext))
				return true;

			// Disabled before enumerating, so the auto launch is tried only once even if
			// enumeration throws.
			LaunchUtilities.setAutoDesktopLaunchDisabled(wiContext);

			bool redirecting = true;
			try
			{
				PublishedItemInfo singlePublishedResource = null;
				ResourceInfo[] resources = userContext.findAllVisibleResources().getResources();
				for (int i = 0; i < resources.Length; i++)
				{
					ResourceInfo r = resources[i];
					if (r is PublishedItemInfo)
					{
						if (singlePublishedResource == null)
							singlePublishedResource = (PublishedItemInfo) r;
						else
						{
							// A second published item means there is no single resource, so the
							// scan stops and no launch happens.
							singlePublishedResource = null;
							break;
						}
					}
				}

				if (singlePublishedResource is DesktopInfo)
				{
					LaunchUtilities.setSessionLaunchApp(wiContext, singlePublishedResource.getId());
					
					LaunchUtilities.setSessionDirectLaunch(wiContext, true);
					
					string redirectUrl = Constants.PAGE_DIRECT_LAUNCH;
					
					string qs = this.getWebAbstraction().getRequestQueryString();
					if (qs != null)
						redirectUrl = redirectUrl + "?" + qs;

					this.getWebAbstraction().clientRedirectToUrl(redirectUrl);
					redirecting = false;
				}
			}
			catch (AccessTokenException e)
			{
				UIUtils.handleLogout(wiContext, MessageType.ERROR, Utils.getAuthErrorMessageKey(e));
				redirecting = false;
				loggedOut = true;
			}
			catch (ResourceUnavailableException)
			{
				UIUtils.handleLogout(wiContext, MessageType.ERROR, KEY_APP_ENUMERATION_ERROR);
				redirecting = false;
				loggedOut = true;
			}
			return redirecting;
		}
	}
}
