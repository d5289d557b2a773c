<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<%@ Import Namespace="com.obrotro.wing.webpn" %>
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

/// A resource: its icon and name, launched through the launcher; while its launch waits for it to
/// start, its progress image (its launch link once the user has to start it); for a desktop that
/// may be restarted, the restart link.
string resource(ResourceControl r)
{
	string id = r.getEncodedAppId();
	string entry = "<li class=\"resource\"><a id=\"" + id + "\" class=\"iconLink\" " + r.launchHref + ">";
	if (r.isDelayedLaunch)
	{
		entry += "<img id=\"spinner_" + id + "\" class=\"spinner\" src=\"" + r.getDelayedLaunchImgSrc() + "\" alt=\"\">";
	}
	entry += r.iconImg + "<span>" + html(viewControl.getTruncatedName(r.name)) + "</span></a>";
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
<% if (viewControl.getSearchTabSelected()) { %>
<p id="searchResultsSummary"><%= html(wiContext.getString("SearchResultsSummary", new object[] { viewControl.searchControl.nStartCurrentSearchResults, viewControl.searchControl.nEndCurrentSearchResults, viewControl.searchControl.nTotal, viewControl.searchControl.searchQuery })) %></p>
<ul id="searchResults">
<% foreach (ResourceControl r in viewControl.searchControl.resources) { %><%= resource(r) %>
<% } %>
</ul>
<% } else { %>
<% if (viewControl.breadCrumbTrail != null) { %>
<div id="breadcrumbs"><%= viewControl.breadCrumbTrail %></div>
<% } %>
<% if (viewControl.treeViewMarkup != null) { %>
<%= viewControl.treeViewMarkup %>
<script type="text/javascript">initTreeView("<%= com.obrotro.wing.util.WebUtilities.escapeJavascript(viewControl.treeViewInitialFolder) %>");</script>
<% } else { %>
<ul id="resources">
<% if (viewControl.folders != null) foreach (FolderInfo f in viewControl.folders) { %><%= folderLink(f) %>
<% } %>
<% if (viewControl.resources != null) foreach (ResourceControl r in viewControl.resources) { %><%= resource(r) %>
<% } %>
</ul>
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
