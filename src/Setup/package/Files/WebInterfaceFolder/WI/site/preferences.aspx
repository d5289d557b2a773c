<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<%@ Import Namespace="com.obrotro.wi.pageutils" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The settings the user may change, one link a page.
PreferencesPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.Preferences(c));
	viewControl = (PreferencesPageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="preferencesPage">
<%= layoutTop() %>
<ul id="settingsPages">
<% if (viewControl.getShowAccountSettings()) { %><li><a id="accountSettings" href="<%= Constants.PAGE_ACCOUNT_SETTINGS %>"><%= html(text("SectionAccount")) %></a></li><% } %>
<% if (viewControl.getShowDisplaySettings()) { %><li><a id="displaySettings" href="<%= Constants.PAGE_DISPLAY_SETTINGS %>"><%= html(text("SectionDisplay")) %></a></li><% } %>
<% if (viewControl.getShowSessionSettings()) { %><li><a id="sessionSettings" href="<%= Constants.PAGE_SESSION_SETTINGS %>"><%= html(text("SectionSession")) %></a></li><% } %>
<% if (viewControl.getShowConnectionSettings()) { %><li><a id="connectionSettings" href="<%= Constants.PAGE_CONNECTION_SETTINGS %>"><%= html(text("SectionConnection")) %></a></li><% } %>
<% if (Include.isCompactLayout(wiContext)) { %><li><a id="viewStyleSettings" href="<%= Constants.PAGE_VIEW_STYLE_SETTINGS %>"><%= html(text("ScreenTitleChangeView")) %></a></li><% } %>
</ul>
<%= layoutBottom() %>
</body>
</html>
