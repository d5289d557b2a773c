<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<%@ Import Namespace="com.obrotro.wing.webpn" %>
<%@ Import Namespace="com.obrotro.wi.types" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
ApplistPageControl viewControl;
AutoLaunchJavaScriptPageControl autoLaunch;
SearchBoxControl searchBox;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.AppList(c));
	viewControl = (ApplistPageControl) control("viewControl");
	autoLaunch = (AutoLaunchJavaScriptPageControl) control("autoLaunchJavaScritpControl");
	searchBox = (SearchBoxControl) control("searchBoxControl");
}

/// The full layout's view styles that a user may choose, in the order their links show (the
/// desktops views are the site's choice, and show no links).
static readonly ApplicationView[] viewStyles = { ApplicationView.ICONS, ApplicationView.DETAILS, ApplicationView.LIST, ApplicationView.TREE, ApplicationView.GROUPS };

/// A resource: its icon and name, launched through the launcher, with its description in the
/// details view; while its launch waits for it to start, its progress image (its launch link once
/// the user has to start it); for a desktop that may be restarted, the restart link; for a search
/// result, its folder.
string resource(ResourceControl r)
{
	string id = r.getEncodedAppId();
	string entry = "<li class=\"resource\"><a id=\"" + id + "\" class=\"iconLink\" " + r.launchHref + ">";
	if (r.isDelayedLaunch)
	{
		entry += "<img id=\"spinner_" + id + "\" class=\"spinner\" src=\"" + r.getDelayedLaunchImgSrc() + "\" alt=\"\">";
	}
	entry += r.iconImg + "<span>" + html(viewControl.getTruncatedName(r.name)) + "</span></a>";
	if (viewControl.currentViewStyle == ApplicationView.DETAILS && r.description != null)
	{
		entry += " <span class=\"description\">" + html(r.description) + "</span>";
	}
	DelayedLaunchResourceControl delayed = r as DelayedLaunchResourceControl;
	if (delayed != null && delayed.launchHtmlLink != null)
	{
		entry += " " + delayed.launchHtmlLink;
	}
	if (r.isRestartable)
	{
		entry += " <a id=\"restart_" + id + "\" class=\"restartLink\" " + com.obrotro.wi.pageutils.UIUtils.getApplistConfirmRestartLinkFragment(wiContext, r, com.obrotro.wi.pageutils.SessionToken.get(wiContext))
			+ ">" + html(text("RestartDesktop")) + "</a>";
	}
	if (r.pathUrl != null)
	{
		entry += " <a id=\"path_" + id + "\" class=\"searchPath\" href=\"" + r.pathUrl + "\">" + html(r.pathText) + "</a>";
	}
	return entry + "</li>";
}

string folderLink(FolderInfo f)
{
	return "<li class=\"folder\"><a href=\"default.aspx?CTX_CurrentFolder=" + HttpUtility.UrlEncode(f.getDisplayPath() + f.getDisplayName()) + "\">"
		+ "<img src=\"" + viewControl.folderIconPath + "\" alt=\"\">" + html(f.getDisplayName()) + "</a></li>";
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="appListPage">
<%= layoutTop() %>
<% if (searchBox.show) { %>
<form id="searchForm" method="get" action="default.aspx">
<input type="text" id="searchText" name="CTX_SearchString" value="<%= html(searchBox.query) %>">
<input type="submit" id="searchButton" value="<%= html(text("Search")) %>">
</form>
<% } %>
<% if (viewControl.getTabs() != null && viewControl.getNumTabs() > 0) { %>
<ul id="tabs">
<% foreach (AppListTabHeaderControl tab in viewControl.getTabs()) { %>
<li class="<%= tab.isSelected() ? "tab selectedTab" : "tab" %>"><a id="tab_<%= html(tab.getId()) %>" href="default.aspx?CTX_CurrentTab=<%= HttpUtility.UrlEncode(tab.getId()) %>"><%= html(tab.getTitle()) %></a><% if (tab.isBusy()) { %> <img id="tabConnecting_<%= html(tab.getId()) %>" src="../media/<%= com.obrotro.wi.pageutils.DelayedLaunchUtilities.getDelayedLaunchProgressImg(wiContext) %>" alt=""><% } %><% if (tab.isCloseable()) { %> <a class="closeTab" href="default.aspx?CTX_CloseTab=<%= HttpUtility.UrlEncode(tab.getId()) %>">x</a><% } %></li>
<% } %>
</ul>
<% } %>
<% if (viewControl.showHint) { %>
<p id="hint"><%= viewControl.hintText %></p>
<% } %>
<div id="appList">
<% if (viewControl.showRefresh) { %>
<p><a id="refreshLink" href="default.aspx?CTX_Refresh=On"><%= html(text("Refresh")) %></a></p>
<% } %>
<% if (viewControl.getSearchTabSelected()) { %>
<p id="searchResultsSummary"><%= html(wiContext.getString("SearchResultsSummary", new object[] { viewControl.searchControl.nStartCurrentSearchResults, viewControl.searchControl.nEndCurrentSearchResults, viewControl.searchControl.nTotal, viewControl.searchControl.searchQuery })) %></p>
<ul id="searchResults">
<% foreach (ResourceControl r in viewControl.searchControl.resources) { %><%= resource(r) %>
<% } %>
</ul>
<p id="searchPages"><% if (viewControl.searchControl.showPreviousLink) { %><a id="searchPrevious" href="default.aspx?CTX_SearchPageNumber=<%= viewControl.searchControl.currentPageNumber - 1 %>"><%= html(text("Previous")) %></a> <% } %>
<% if (viewControl.searchControl.showNextLink) { %><a id="searchNext" href="default.aspx?CTX_SearchPageNumber=<%= viewControl.searchControl.currentPageNumber + 1 %>"><%= html(text("Next")) %></a><% } %></p>
<% } else { %>
<% if (viewControl.breadCrumbTrail != null) { %>
<div id="breadcrumbs"><%= viewControl.breadCrumbTrail %></div>
<% } %>
<% if (viewControl.lowGraphics) { %>
<% if (viewControl.showLowGraphicsChangeView) { %>
<p><a id="changeViewLink" href="viewStyleSettings.aspx"><%= html(text("ScreenTitleChangeView")) %></a></p>
<% } %>
<% } else if (viewControl.showChangeView) { %>
<p id="viewStyles"><% foreach (ApplicationView style in viewStyles) if (viewControl.allowedViewStyles.contains(style)) { %><a id="viewStyle_<%= style %>"<%= style == viewControl.currentViewStyle ? " class=\"currentViewStyle\"" : "" %> href="default.aspx?CTX_CurrentViewStyle=<%= style %>"><%= html(text("ViewStyle" + style)) %></a> <% } %></p>
<% } %>
<% if (viewControl.treeViewMarkup != null) { %>
<%= viewControl.treeViewMarkup %>
<script type="text/javascript">initTreeView("<%= com.obrotro.wing.util.WebUtilities.escapeJavascript(viewControl.treeViewInitialFolder) %>");</script>
<% } else { %>
<ul id="resources">
<% if (viewControl.folders != null) foreach (FolderInfo f in viewControl.folders) { %><%= folderLink(f) %>
<% } %>
<% if (viewControl.resourceGroups == null && viewControl.resources != null) foreach (ResourceControl r in viewControl.resources) { %><%= resource(r) %>
<% } %>
</ul>
<% if (viewControl.resourceGroups != null) foreach (ResourceGroupControl g in viewControl.resourceGroups) { %>
<h3 class="groupTitle"><%= html(g.title) %></h3>
<ul class="resourceGroup">
<% foreach (ResourceControl r in g.contents) { %><%= resource(r) %>
<% } %>
</ul>
<% } %>
<% } %>
<% if (viewControl.messageKey != null) { %>
<p id="appListMessage"><%= html(text(viewControl.messageKey)) %></p>
<% } %>
<% } %>
</div>
<div id="launchDiv"><%= launchFrames() %></div>
<script type="text/javascript">
<%= autoLaunch.autoLaunchJavaScript %>
<%= autoLaunch.reconnectJavaScript %>
</script>
<%= layoutBottom() %>
</body>
</html>
