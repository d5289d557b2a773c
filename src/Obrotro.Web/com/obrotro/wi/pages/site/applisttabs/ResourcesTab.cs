/*
 * Builds the resource listing for one tab of the application list page: it picks the folder the
 * tab shows, fetches that folder's content through the user context, and fills an
 * ApplistPageControl with tree-view markup or with breadcrumbs plus resource controls. The folder
 * comes from a session map or the user preferences, both keyed by tab ID, and setupViewControl
 * writes it back to both. load must run before isVisible, and setupViewControl repeats the same
 * initialization, reusing any cached content. View style comes from layout, query string,
 * preferences and configuration, is forced for desktop tabs, and is saved to preferences. Pending
 * delayed launches drive the busy flag and the spinner images.
 */
namespace com.obrotro.wi.pages.site.applisttabs {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using com.obrotro.wi.controls;
    using com.obrotro.wi.mvc;
    using com.obrotro.wi.pageutils;
    using com.obrotro.wi.types;
    using com.obrotro.wi.util;
    using com.obrotro.wing;
    using com.obrotro.wing.types;
    using com.obrotro.wing.util;
    using com.obrotro.wing.webpn;
    using vjacc = com.ms.vjsharp.cor;
    using vjlang = com.ms.vjsharp.lang;
    using vjutil = com.ms.vjsharp.util;

    [vjacc.JavaInterfaces("1;com/obrotro/wi/pages/site/applisttabs/AppListTab;")]
    public class ResourcesTab : AppListTab {

        /// <summary>
        /// Set only by load, and isVisible throws while it is false, so callers must load the tab
        /// before asking whether to show it.
        /// </summary>
        private bool loaded;
        
        /// <summary>
        /// Output target: every setup method writes its results into fields of this control rather
        /// than returning them.
        /// </summary>
        private ApplistPageControl viewControl;
        private WIContext wiContext;
        private UserContext userContext;
        private DelayedLaunchControl delayedLaunchControl;
        private WebAbstraction web;
        
        /// <summary>
        /// Stored already HTML-escaped by the constructor, so getTitle returns markup-safe text
        /// that must not be escaped again.
        /// </summary>
        private string tabTitle;
        private string tabId;
        /// <summary>
        /// Cached between calls: in the normal layout setupViewStyle only resolves a style while
        /// this is null, so once a style has been picked, later calls keep it.
        /// </summary>
        private ApplicationView currentViewStyle;

        /// <summary>
        /// Backslash-separated path of the folder being shown; null until initCurrentFolder fills
        /// it, and "\\" stands for the root.
        /// </summary>
        private string currentFolder;
        private FolderResourceTypeFlags allowedResourceTypes;
        /// <summary>
        /// Cached folder lookup result; initFolderContent returns early once it is set, and
        /// setupTreeView replaces it with the root folder's content.
        /// </summary>
        private FolderContentInfo folderContent;
        
        /// <summary>
        /// These values do double duty: they are matched case-insensitively against the tab ID to
        /// pick busy checks and forced view styles, and they are passed to wiContext.getString as
        /// keys for the group headings.
        /// </summary>
        public const string ID_ALL_RESOURCES = "AllResources";
        public const string STR_FOLDERS = "Folders";
        public const string STR_CONTENT = "Content";
        public const string STR_DESKTOPS = "Desktops";
        public const string STR_APPS = "Applications";
        public const string STR_OTHER = "Other";

        /// <summary>
        /// Running counter that makes each tree-view folder anchor ID unique; it is never reset, so
        /// IDs keep rising across repeated tree builds on the same instance.
        /// </summary>
        private int folderLinkIndex;

        private const string CSS_CLASS_BREADCRUMB = "breadcrumb";
        private const string CSS_CLASS_BREADCRUMB_LONG = "breadcrumbLong";
        private const string CSS_CLASS_LAST_CRUMB = "lastBreadcrumb";
        /// <summary>
        /// Fallback character counts at or above which a breadcrumb gets the long CSS class; the
        /// localized settings read in getBreadcrumbCssClass take precedence when they parse as
        /// positive integers.
        /// </summary>
        private const int DEFAULT_CRUMB_WRAP_LIMIT = 80;
        private const int DEFAULT_CRUMB_WRAP_LIMIT_LG = 36;
        
        public ResourcesTab(ApplistPageControl viewControl, WIContext wiContext, UserContext userContext, 
            string tabTitle, string tabId, string homeFolder, 
            FolderResourceTypeFlags allowedContent, FolderResourceTypeFlags disallowedContent) {
            this.viewControl = viewControl;
            this.wiContext = wiContext;
            this.web = wiContext.getWebAbstraction();
            this.userContext = userContext;
            this.tabId = tabId;
            // the title may have special characters in it so encode it now since we will display it in many different places
            this.tabTitle = WebUtilities.escapeHTML(Strings.isEmpty(tabTitle) ? tabId : tabTitle);
            // The allowed and disallowed flags are combined once here; every later folder lookup
            // and containsResource use this single result.
            allowedResourceTypes = ApplistUtils.resolveAllowedResourceTypes(allowedContent, disallowedContent);

            // record whether any applications are awaiting launch so we can display animations
            this.delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
        }

        [vjacc.JavaFlags(4)]
        public ResourcesTab() {
        }

        public virtual string getTitle() {
            return this.tabTitle;
        }

        public virtual bool isBusy() {
            // The tab counts as busy exactly when it would show the connecting icon.
            return this.showConnectingIcon();
        }

        /// <summary>
        /// Only the four fixed tab IDs can report busy: each flag requires both a matching tab ID
        /// and a pending item of that kind, so a tab with any other ID always returns false. With
        /// no delayed launch control the answer is false too.
        /// </summary>
        private bool showConnectingIcon() {
            bool connecting;
            if (delayedLaunchControl != null) {
                // record the tab IDs which have applications awaiting launch
                bool hasAwaitingApps = vjlang.StringImpl.equalsIgnoreCase(STR_APPS, this.tabId) && delayedLaunchControl.hasAwaitingApps();
                bool hasAwaitingDesktops = vjlang.StringImpl.equalsIgnoreCase(STR_DESKTOPS, this.tabId) && delayedLaunchControl.hasAwaitingDesktops();
                bool hasAwaitingContent = vjlang.StringImpl.equalsIgnoreCase(STR_CONTENT, this.tabId) && delayedLaunchControl.hasAwaitingContent();
                bool hasAwaitingResources = vjlang.StringImpl.equalsIgnoreCase(ResourcesTab.ID_ALL_RESOURCES, this.tabId) && delayedLaunchControl.hasAwaitingResources();
                connecting = hasAwaitingApps || hasAwaitingDesktops || hasAwaitingContent || hasAwaitingResources;
            } else {
                connecting = false;
            }
            return connecting;
        }

        public virtual  string getId() {
            return this.tabId;
        }

        public virtual bool isCloseable() {
            return false;
        }

        public virtual void onClose() {
        }

        public virtual bool isVisible() {
            if (!loaded) throw new java.lang.IllegalStateException("Resource tab must be loaded before testing visibility");
            // A tab is visible only when its folder, after the root fallback, has at least one
            // child; null content counts as empty.
            return folderContent != null && folderContent.getNumChildren() > 0;
        }

        /**
         * Load tab
         *
         * @exception AccessTokenException
         * @exception ResourceUnavailableException
         */
        public virtual void load() {
            {
                // Folder must be resolved before content, since initFolderContent looks up
                // whatever currentFolder holds; the flag is set last so a thrown lookup exception
                // leaves the tab unloaded.
                this.initCurrentFolder();
                this.initFolderContent();
                loaded = true;
            }
        }

        /**
         * Initialize the folder content.
         *
         * @exception AccessTokenException
         * @exception ResourceUnavailableException
         */
        private void initFolderContent() {
            // Content is fetched at most once per instance; later calls, including those from
            // setupViewControl after load, reuse this result even if currentFolder has changed
            // since.
            if (this.folderContent != null) {
                return;
            }

            this.initCurrentFolder();
            this.folderContent = this.userContext.findFolderContent(this.currentFolder, this.allowedResourceTypes);

            // set the current folder to root if the specified content wasn't accessible or 
            // otherwise found.  We don't set CTX_CurrentFolder, given this may only be temporary
            // while waiting for other resource sets.
            if (this.folderContent == null || this.folderContent.getNumChildren() < 1) {
                if (!this.isRootFolder(this.currentFolder)) {
                    this.currentFolder = "\\";
                    this.folderContent = this.userContext.findFolderContent(this.currentFolder, this.allowedResourceTypes);
                }
            }
        }

        /// <summary>
        /// Takes the path as given; normalization happens in initCurrentFolder. It has to be called
        /// before content is loaded to affect what the tab shows.
        /// </summary>
        public virtual void setCurrentFolder(String folder) {
            this.currentFolder = folder;
        }

        // Order of precedence - CTX_CurrentFolder querystring parameter, CTX_CurrentFolder session attr, user preference
        private void initCurrentFolder() {
            // Only an unset folder is looked up: first this tab's entry in the session map, then,
            // if remembering is enabled, this tab's entry in the user preferences. Whatever
            // results, including null, is then passed through FolderPath.normalize.
            if (this.currentFolder == null) {
                this.currentFolder = this.getCurrentFolderFromSession(this.web);
                if (this.currentFolder == null) {
                    if (this.getRememberFolderOption()) {
                        java.util.Map folders = this.wiContext.getUserPreferences().getCurrentFolders();
                        if (folders != null) {
                            this.currentFolder = (String) folders.get(this.tabId);
                        }
                    }
                }
            }
            // make sure the folder path is normalized
            this.currentFolder = FolderPath.normalize(this.currentFolder);
        }

        // Get the entry for this tab from the session.
        private String getCurrentFolderFromSession(WebAbstraction web) {
            // The session attribute holds one map shared by all tabs, keyed by tab ID, so each tab
            // reads only its own entry.
            java.util.Map folders = (java.util.Map) web.getSessionAttribute("CTX_CurrentFolder");
            String folder = null;

            if (folders != null) {
                folder = (String) folders.get(this.tabId);
            }
            return folder;
        }

        // Set the entry for this tab in the session
        private void putCurrentFolderInSession(WebAbstraction web, String folder) {
            java.util.Map folders = (java.util.Map) web.getSessionAttribute("CTX_CurrentFolder");
            // The map is created on first use and always stored back, so a new map reaches the
            // session and an existing one is re-set with the updated entry.
            if (folders == null) {
                folders = new java.util.HashMap();
            }
            folders.put(this.tabId, folder);
            web.setSessionAttribute("CTX_CurrentFolder", folders);
        }

        /// <summary>
        /// Session and preferences are both updated, but putCurrentFolderInUserPrefs writes
        /// preferences only when remembering the folder is enabled.
        /// </summary>
        private void saveCurrentFolder(String currentFolder) {
            this.putCurrentFolderInSession(this.web, currentFolder);
            this.putCurrentFolderInUserPrefs(currentFolder);
        }

        // Put the current folder in UserPreferences, if we support persistence of the user's last folder.
        private void putCurrentFolderInUserPrefs(String currentFolder) {
            if (this.getRememberFolderOption()) {
                // when formulating a new Map, don't copy the old one...
                UserPreferences prefs = Include.getRawUserPrefs(userContext.getEnvironmentAdaptor());
                java.util.HashMap folders = prefs.getCurrentFolders();
                if (folders == null) folders = new java.util.HashMap();
                folders.put(this.tabId, currentFolder);
                prefs.setCurrentFolders(folders);

                // since we're just keeping track of what folder the user was last in, don't stress
                // if a save fails - it's not a problem enough to warrant slowing the app down, etc...
                // It is possible that saving the current folder in preferences is wasteful if any of 
                // the NFuse clients do not hold on to the cookie and do not provide it for every request
                Include.saveUserPrefs(prefs, this.wiContext, this.userContext);
            }
        }

        /**
         * @exception AccessTokenException
         * @exception ResourceUnavailableException
         */
        public virtual bool setupViewControl() {
            // Order matters: resolve the folder, load content (which may fall back to root), then
            // save, so the folder written to session and preferences is the one actually shown.
            this.initCurrentFolder();
            this.initFolderContent();
            this.saveCurrentFolder(this.currentFolder);

            // Empty or missing content only sets the message key; view style, breadcrumbs and
            // resource controls are left untouched. The method returns true on every path.
            if ((folderContent == null) || (folderContent.getNumChildren() < 1)) {
                this.viewControl.messageKey = ApplistUtils.getEmptyMessageKeyForUser(this.wiContext);
            }
            else {
                this.setupViewStyle();

                if (this.viewControl.currentViewStyle == ApplicationView.TREE) {
                    this.setupTreeView(this.currentFolder);
                }
                else {
                    this.buildBreadCrumbTrail();
                    this.setupNonTreeViews(this.folderContent);
                }
            }

            return true;
        }

        // Has the administrator disabled remember folder?  By default, the caller doesn't have a choice.
        private bool getRememberFolderOption() {
            // When users may customize, remembering is on unless their preference is exactly
            // Boolean.FALSE, so a null preference means true; XOR with true negates the
            // comparison. Otherwise the administrator's persist setting decides.
            return wiContext.getConfiguration().getUIConfiguration().getAllowCustomizePersistFolderLocation()
                ? java.lang.Boolean.FALSE.Equals((object)wiContext.getUserPreferences().getRememberFolder()) ^ true
                : wiContext.getConfiguration().getUIConfiguration().getPersistFolderLocation();
        }

        private bool isRootFolder(String folder) {
            // Only the exact string "\\" counts as root, which is why the folder is normalized
            // before it is compared.
            return "\\".Equals(folder);
        }

        private void setupViewStyle() {
            // Compact layout sets only the compact view style and never resolves currentViewStyle,
            // so it can still be null when it is assigned and saved below.
            if (Include.isCompactLayout(wiContext)) {
                // AGE embedded mode forces the plain list and hides the low-graphics view switch
                // whatever the user chose.
                if (AGEUtilities.isAGEEmbeddedMode(wiContext)) {
                    viewControl.currentCompactViewStyle = CompactApplicationView.LIST;
                    viewControl.showLowGraphicsChangeView = false;
                }
                else {
                    viewControl.currentCompactViewStyle = wiContext.getUserPreferences().getCompactViewStyle();
                    if (Settings.getShowChangeViewLink(this.wiContext)) {
                        viewControl.showLowGraphicsChangeView = true;
                    }
                }
            }
            else {
                if ((currentViewStyle == null)) {
                    viewControl.allowedViewStyles = wiContext.getConfiguration().getUIConfiguration().getViewStyles();

                    // The query-string value wins only if it parses and is in the configured
                    // allowed list; otherwise the per-tab preference or the configured default is
                    // used, and that value is not checked against the allowed list.
                    currentViewStyle = ApplicationView.fromString(web.getQueryStringParameter("CTX_CurrentViewStyle"));

                    // if the view style is invalid or not in list of allowed, get view style
                    if ((currentViewStyle == null) || !viewControl.allowedViewStyles.contains(currentViewStyle)) {
                        currentViewStyle = this.getViewStyle(wiContext, tabId);
                    }
                }
            }

            // override the view style if the tab is specific to resource type
            if (vjlang.StringImpl.equalsIgnoreCase(STR_DESKTOPS, this.tabId)) {
                this.currentViewStyle = ApplicationView.DESKTOPS_LIST;
                this.viewControl.currentCompactViewStyle = CompactApplicationView.DESKTOPS_LIST;
            }
            else if (vjlang.StringImpl.equalsIgnoreCase(ID_ALL_RESOURCES, this.tabId) &&
                        Include.getSiteBranding(this.wiContext) == UserInterfaceBranding.DESKTOPS) {
                this.currentViewStyle = ApplicationView.DESKTOPS_GROUPS;
                this.viewControl.currentCompactViewStyle = CompactApplicationView.DESKTOPS_GROUPS;
            }

            viewControl.currentViewStyle = currentViewStyle;

            // Save the applist view style in the user's preference
            UserPreferences prefs = Include.getRawUserPrefs(userContext.getEnvironmentAdaptor());
            // The style is stored per tab ID in the preference map, replacing any earlier entry,
            // and only when a style was resolved.
            if (currentViewStyle != null) {
                java.util.HashMap viewStyles = prefs.getViewStyles();

                if (viewStyles == null) viewStyles = new java.util.HashMap();

                if (viewStyles.containsKey(this.tabId))
                {
                    viewStyles.remove(this.tabId);
                }

                viewStyles.put(this.tabId, currentViewStyle);
                
                prefs.setViewStyles(viewStyles);
            }

            // Hide and disable the ChangeView control that is embedded in other controls (like treeview)
            // that themselves are really usability alterantives to ChangeView.
            if ((currentViewStyle == ApplicationView.DESKTOPS_LIST) || (currentViewStyle == ApplicationView.DESKTOPS_GROUPS)) {
                viewControl.showChangeView = false;
            }

            if (viewControl.currentCompactViewStyle == CompactApplicationView.DESKTOPS_GROUPS
                || viewControl.currentCompactViewStyle == CompactApplicationView.DESKTOPS_LIST) {
                viewControl.showLowGraphicsChangeView = false;
            }

            // Preferences are saved on every call, even when no view style was written into them.
            Include.saveUserPrefs(prefs, wiContext, userContext);
        }

        // Get the view style associated with the current context
        private ApplicationView getViewStyle(WIContext wiContext, String tabId) {
            ApplicationView viewStyle = null;
            // Per-tab user preference first, then the configured default; the result can still be
            // null if neither is set.
            java.util.HashMap prefViewStyles = wiContext.getUserPreferences().getViewStyles();
            if (prefViewStyles != null) {
                viewStyle = (ApplicationView) prefViewStyles.get(tabId);
            }

            if (viewStyle == null) {
                viewStyle = wiContext.getConfiguration().getUIConfiguration().getDefaultViewStyle();
            }

            return viewStyle;
        }

        /**
         * @exception AccessTokenException
         * @exception ResourceUnavailableException
         */
        private void setupTreeView(String currentFolder) {
            // The tree always starts at the root and replaces the cached content; the current
            // folder is only passed on as treeViewInitialFolder.
            folderContent = userContext.findFolderContent("\\", allowedResourceTypes);

            viewControl.treeViewInitialFolder = currentFolder;
            String markup = "<ul id=\"treeView\">";// the top 'folder' doesn't show up, so we start with branches
            markup = "" + markup + this.getTreeViewFolders(folderContent) + "</ul>";
            viewControl.treeViewMarkup = markup;
        }

        /**
         * Builds the folder HTML tree. Recursive method.
         *
         * @exception AccessTokenException
         * @exception ResourceUnavailableException
         */
        private String getTreeViewFolders(FolderContentInfo folderContentInfo) {
            String folderTree = "";

            // Null content, for example a subfolder the lookup could not return, contributes no
            // markup.
            if (folderContentInfo == null) return folderTree;

            FolderInfo[] folders = folderContentInfo.getSubFolders();

            if (folders != null && folders.Length > 0) {
                for (int i = 0; i < folders.Length; i++) {
                    String folderName = folders[i].getDisplayName();
                    String folderPath = folders[i].getDisplayPath();
                    String escapedFolderName = WebUtilities.escapeHTML(folderName);

                    // Each folder becomes an li with a toggle anchor and a nested ul that the
                    // recursive call below fills; the anchor ID takes the next counter value.
                    folderTree = "" + folderTree + "<li class=\"folder\"><a id=\"folderLink_" + (this.folderLinkIndex++) + "\" href=\"#\" " +
                        "onClick=\"toggleTreeNode(this);return false;\" " + "onmouseover=\"updateMouseoverTreeNodePicture(this);\" " +
                        "onmouseout=\"updateMouseoutTreeNodePicture(this);\" " + "class=\"folderClose\" " +
                        "title=\"" + escapedFolderName + "\"" + ">" + "<img src=\"../media/FolderClosedArrow.gif\" alt=\"" + escapedFolderName + "\">" + escapedFolderName + "</a><ul>";

                    // One content lookup per folder in the whole tree: the child path is the
                    // display path with the display name appended, and the recursion ends at
                    // folders without subfolders.
                    folderTree = "" + folderTree + this.getTreeViewFolders(this.userContext.findFolderContent(folderPath + folderName, this.allowedResourceTypes));

                    folderTree = "" + folderTree + "</ul></li>";
                }
            }

            // display resources
            folderTree = "" + folderTree + this.getTreeViewLeafResources(ApplistUtils.removeHiddenResources(this.wiContext, folderContentInfo.getLeafResources()));

            return folderTree;
        }

        private String getTreeViewLeafResources(ResourceInfo[] resources) {
            String htmlOut = "";
            IconCache iconCache = Include.getIconCache(wiContext.getStaticEnvironmentAdaptor());
            if (resources != null && resources.Length > 0) {
                for (int i = 0; i < resources.Length; i++) {
                    String resourceId = resources[i].getId();

                    // Transparent placeholder by default; a pending launch or power-off shows the
                    // spinner, and otherwise a launch history shows the ready image. Without a
                    // delayed launch control the placeholder stays.
                    String spinnerImg = "../media/Transparent16.gif";

                    // using spinner gif animation just to make usability easier
                    if (delayedLaunchControl != null) {
                        // if we have any resources awaiting then show "Awaiting" spinner
                        if (delayedLaunchControl.hasAwaitingResource(resourceId) || delayedLaunchControl.hasPowerOffResource(resourceId)) {
                            spinnerImg = "../media/LaunchSpinner.gif";
                        }
                        else if (delayedLaunchControl.hasDelayedLaunchHistory(resourceId)) {
                            // this resource is ready now, must have returned while we were delaying launch...
                            spinnerImg = "../media/LaunchReady.gif";
                        }
                    }

                    // in tree view we don't give resources their own buttons so put them inside LI elements and give them the applisticonLink css class
                    // so they still get the cool hover behaviour
                    String id = WebUtilities.encodeForId(resourceId);
                    // Display names are HTML-escaped for both title and text, and the element ID
                    // is derived with encodeForId so the spinner image can be found by its
                    // spinner_ prefix.
                    htmlOut = htmlOut + 
                        "<li><a id=\"" + id + "\"" +
                        " class=\"iconLink\"" +
                        " title=\"" + WebUtilities.escapeHTML(resources[i].getDisplayName()) + "\"" +
                        " " + Include.processAppLink(wiContext, resources[i]) + ">" +
                        "<img id=\"spinner_" + id + "\" class=\"spinner\" width=\"11\" height=\"11\" src=\"" + spinnerImg + "\" alt=\"\" >" +
                        ApplistUtils.getIconMarkup(wiContext, resources[i], iconCache, 16, viewControl.bShowDescInToolTip, true, false) +
                        "<span>" + WebUtilities.escapeHTML(resources[i].getDisplayName()) + "</span></a></li>";
                }
            }
            return htmlOut;
        }

        private void buildBreadCrumbTrail() {
            String breadCrumbTrail = null;
            // At the root the trail is a single unlinked crumb with the localized root name.
            if (this.isRootFolder(this.currentFolder)) {
                breadCrumbTrail = this.makeEndBreadCrumb(wiContext.getString("RootFolderName"));
            }
            else {
                String currentFolderPath = "\\";
                breadCrumbTrail = this.makeLinkBreadCrumb(wiContext.getString("RootFolderName"), currentFolderPath, 0);

                // Example: "\\A\\B\\C" gives tokens A, B, C: a root link with index 0, then links
                // to "\\A" and "\\A\\B" with indexes 1 and 2, then an unlinked crumb C. A non-root
                // path needs at least one token, since the final nextToken call requires one.
                java.util.StringTokenizer tok = new java.util.StringTokenizer(this.currentFolder, "\\");
                int numFolders = tok.countTokens();

                for (int i = 0;i < numFolders - 1;i++) {
                    // handle all but the last one as links
                    String name = tok.nextToken();
                    currentFolderPath = "" + currentFolderPath + name;
                    breadCrumbTrail = "" + breadCrumbTrail + this.makeLinkBreadCrumb(name, currentFolderPath, i + 1);
                    // Add a separator for the next one
                    currentFolderPath = "" + currentFolderPath + "\\";
                }
                // the last folder in the list is unclickable.
                breadCrumbTrail = "" + breadCrumbTrail + this.makeEndBreadCrumb(tok.nextToken());
            }
            viewControl.breadCrumbTrail = breadCrumbTrail;
        }

        private String getBreadcrumbCssClass(int crumbCharCount) {
            bool isCompact = Include.isCompactLayout(wiContext);

            int defaultCharLimit = isCompact ? ResourcesTab.DEFAULT_CRUMB_WRAP_LIMIT_LG : ResourcesTab.DEFAULT_CRUMB_WRAP_LIMIT;
            String wrapLimitStr = isCompact ? "LGBreadcrumbWrapLimit" : "BreadcrumbWrapLimit";
            // Compact layout uses its own setting and default; a missing or non-positive value
            // falls back to 36 compact or 80 otherwise.
            int crumbCharLimit = ApplistUtils.parsePositiveInteger(wiContext.getString(wrapLimitStr), defaultCharLimit);

            // The raw character count decides; with the default limit of 80, a 79-character name
            // gets the normal class and an 80-character one the long class.
            String cssClass = crumbCharCount >= crumbCharLimit ? CSS_CLASS_BREADCRUMB_LONG : CSS_CLASS_BREADCRUMB;
            return cssClass;
        }

        private String makeEndBreadCrumb(String unEncodedText) {
            String encodedText = WebUtilities.escapeHTML(unEncodedText);
            // The length is measured on the unescaped text so HTML entities do not inflate the
            // count toward the wrap limit.
            String breadCrumb = "<span class=\"" + this.getBreadcrumbCssClass(unEncodedText.Length) + " " + CSS_CLASS_LAST_CRUMB + "\">" + encodedText + "</span>";
            return breadCrumb;
        }

        private String makeLinkBreadCrumb(String unEncodedText, String unEncodedPath, int crumbNum) {
            String encodedText = WebUtilities.escapeHTML(unEncodedText);
            String encodedHref = this.makeBreadCrumbHref(unEncodedPath);

            // Each link crumb ends with an escaped greater-than separator and a trailing space;
            // the final crumb from makeEndBreadCrumb has neither.
            String breadcrumb = "<span class=\"" + this.getBreadcrumbCssClass(unEncodedText.Length) + "\">" +
                    "<a id=\"breadcrumbLink_" + crumbNum + "\" href='" + encodedHref + "'>" +
                    encodedText + "</a>" + " &gt;" + "</span> ";
            return breadcrumb;
        }

        private String makeBreadCrumbHref(String unEncodedFolderPath) {
            // The path goes into the query string URL-escaped, so backslashes and spaces reach the
            // applist page intact.
            String breadcrumbHref = Constants.PAGE_APPLIST + "?" + "CTX_CurrentFolder" + "=" + WebUtilities.escapeURL(unEncodedFolderPath);
            return breadcrumbHref;
        }

        /**
         * @exception AccessTokenException
         * @exception ResourceUnavailableException
         */
        private void setupNonTreeViews(FolderContentInfo folderContent) {

            // In the non-tree views the subfolders are passed through as they are; only leaf
            // resources go through the hidden filter.
            viewControl.folders = folderContent.getSubFolders();

            ResourceInfo[] resInfos = ApplistUtils.removeHiddenResources(this.wiContext, folderContent.getLeafResources());

            // Grouped styles sort first because setupGroupsView starts a new group whenever the
            // runtime class changes, so same-class resources must be adjacent.
            if (this.viewControl.currentViewStyle == ApplicationView.GROUPS || this.viewControl.currentViewStyle == ApplicationView.DESKTOPS_GROUPS) {
                // group resources by type instead of alphabetically so they end up in the same groups
                resInfos = this.sortByType(resInfos);
            }

            // if box size is null, it has not been selected by the user, and we need to set a default value
            if (viewControl.currentCompactViewStyle != CompactApplicationView.ICONS && 
                viewControl.currentCompactViewStyle != CompactApplicationView.DESKTOPS_LIST &&
                viewControl.currentCompactViewStyle != CompactApplicationView.DESKTOPS_GROUPS &&
                viewControl.currentViewStyle != ApplicationView.ICONS && 
                viewControl.currentViewStyle != ApplicationView.GROUPS &&  
                viewControl.currentViewStyle != ApplicationView.DESKTOPS_GROUPS &&
                viewControl.currentViewStyle != ApplicationView.DESKTOPS_LIST)
            {
                viewControl.appIconSize = 16;
            }

            viewControl.bShowDescInToolTip = AGEUtilities.isAGEEmbeddedMode(this.wiContext);
            // The folder icon name embeds the size, so size 16 asks for
            // "../media/FolderClosed16.png" before client-specific adjustment.
            viewControl.folderIconPath = ClientInfoUtilities
                    .getImageName(wiContext.getClientInfo(), "../media/FolderClosed" + viewControl.appIconSize + ".png");
            
            IconCache iconCache = Include.getIconCache(wiContext.getStaticEnvironmentAdaptor());
            viewControl.resources = new ResourceControl[resInfos.Length];
            for (int i = 0; i < resInfos.Length; i++) {
                ResourceInfo ri = resInfos[i];

                // A delayed-launch control is used when one is returned; otherwise a plain control
                // is filled from the resource info.
                ResourceControl rc = DelayedLaunchUtilities.getDelayedLaunchResourceControl(ri, wiContext, userContext, viewControl.appIconSize, 
                    viewControl.bShowDescInToolTip, delayedLaunchControl);

                if (rc == null) {
                    rc = new ResourceControl();
                    rc.launchHref = Include.processAppLink(wiContext, ri);
                    rc.iconImg = ApplistUtils.getIconMarkup(wiContext, ri, iconCache, viewControl.appIconSize, 
                        viewControl.bShowDescInToolTip, false, false);
                    rc.name = ri.getDisplayName();
                    rc.appId = ri.getId();
                    rc.description = ri.getDescription();
                    rc.isRestartable = LaunchUtilities.canPowerOffResource(ri);
                }

                // Controls keep the same index as resInfos, which setupGroupsView requires when it
                // pairs them by position.
                viewControl.resources[i] = rc;
            }

            if (this.viewControl.currentViewStyle == ApplicationView.GROUPS || this.viewControl.currentViewStyle == ApplicationView.DESKTOPS_GROUPS) {
                this.setupGroupsView(this.viewControl, resInfos, this.viewControl.resources);
            }
        }

        // groups resources by type
        private ResourceInfo[] sortByType(ResourceInfo[] resArray) {
            // Sorts a list view of the array and copies the result into a new typed array.
            java.util.List resources = java.util.Arrays.asList((object[])resArray);
            java.util.Collections.sort(resources, new ResourceInfoDisplayComparator());
            return (ResourceInfo[])resources.toArray(new ResourceInfo[0]);
        }

        private void setupGroupsView(ApplistPageControl viewControl, ResourceInfo[] resInfos, ResourceControl[] resControls) {
            // The two arrays must pair one to one; a length mismatch throws, and empty input
            // yields an empty group array.
            if (resInfos.Length != resControls.Length) 
                throw new java.lang.IllegalArgumentException("Array length mismatch - resource arrays must correspond.");

            if (resInfos.Length < 1) {
                viewControl.resourceGroups = new ResourceGroupControl[0];
                return;   // makes no sense to try building groups with no info
            }

            java.util.ArrayList groups = new java.util.ArrayList();    // so we don't have to work with indices
            java.util.ArrayList currentResources = new java.util.ArrayList();  // for the currently processed type

            ResourceInfo currentResInfo = resInfos[0];
            for (int i = 0; i < resInfos.Length; i++) {
                ResourceInfo resInfo = resInfos[i];
                ResourceControl resControl = resControls[i];

                // can't do anything with null
                if (resInfo == null || resControl == null) continue;

                // if the next resourceinfo is of a different class, it means we're finished grouping resources
                if (resInfo.GetType() != currentResInfo.GetType()) {
                    ResourceGroupControl tempResGroup = this.createResourceGroup(currentResInfo, currentResources);
                    // Groups closed inside the loop are dropped when their class is FolderInfo.
                    if (tempResGroup != null && !(currentResInfo is FolderInfo)) {
                        groups.add(tempResGroup);
                    }

                    // time for a new one...
                    currentResInfo = resInfo;
                    currentResources = new java.util.ArrayList();
                }

                // add the resource to the current group
                currentResources.add(resControl);
            }

            // don't forget the last one
            ResourceGroupControl rgc = this.createResourceGroup(currentResInfo, currentResources);
            if (rgc != null) {
                groups.add(rgc);
            }

            viewControl.resourceGroups = (ResourceGroupControl[])groups.toArray(new ResourceGroupControl[0]);
        }

        private ResourceGroupControl createResourceGroup(ResourceInfo resInfo, java.util.List resources) {
            String typeName;
            bool isDesktopGroup = false;

            // Checks run in order and the first match wins; unknown classes fall under the Other
            // heading, and only DesktopInfo marks the group as a desktop group.
            if (resInfo is FolderInfo) {
                typeName = wiContext.getString(ResourcesTab.STR_FOLDERS);
            }
            else if (resInfo is DocumentInfo) {
                typeName = wiContext.getString(ResourcesTab.STR_CONTENT);
            }
            else if (resInfo is DesktopInfo) {
                typeName = wiContext.getString(ResourcesTab.STR_DESKTOPS);
                isDesktopGroup = true;
            }
            else if (resInfo is ApplicationInfo) {
                typeName = wiContext.getString(ResourcesTab.STR_APPS);
            }
            else { 
                typeName = wiContext.getString(ResourcesTab.STR_OTHER);
            }

            ResourceGroupControl resGroup = new ResourceGroupControl(typeName, isDesktopGroup, (ResourceControl[])resources.toArray(new ResourceControl[0]));

            return resGroup;
        }
        
        // This method is used by the appvideo.aspx page to determine whether it should render content specific to this tab id or not.
        public virtual bool containsResource(FolderResourceTypeFlags type) {
            // Answers from the combined flags fixed in the constructor, not from loaded content,
            // so it works before load.
            return allowedResourceTypes.includes(type);
        }

        [vjacc.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [vjacc.JavaFlags(4227077)]
        public virtual new object MemberwiseClone() {
            // Runs the Java-side clone step first, then returns the shallow .NET copy, so the
            // clone shares the context and control references.
            vjlang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [vjacc.JavaFlags(4227073)]
        public override String ToString() {
            // Uses the Java-compatible string form instead of the .NET default.
            return vjlang.ObjectImpl.jloToString(this);
        }
    }
}
