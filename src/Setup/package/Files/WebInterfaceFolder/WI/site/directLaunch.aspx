<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The page of a shortcut (direct) launch: the one resource, started at once where the browser
// can, with its launch link, its progress while a desktop starts and its restart link.
DirectLaunchPageControl viewControl;
AutoLaunchJavaScriptPageControl autoLaunch;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.DirectLaunch(c));
	viewControl = (DirectLaunchPageControl) control("viewControl");
	autoLaunch = (AutoLaunchJavaScriptPageControl) control("autoLaunchJavaScritpControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="directLaunchPage">
<%= layoutTop() %>
<% if (viewControl.getAppAvailable()) { %>
<div id="launchDiv">
<p id="appName"><%= viewControl.getIconSrc() %> <%= viewControl.getAppNameString() %></p>
<% DelayedLaunchResourceControl delayed = viewControl.getDelayedLaunchResourceControl(); %>
<% if (delayed != null) { %>
<p id="delayedLaunch"><img id="spinner_<%= delayed.getEncodedAppId() %>" src="<%= delayed.getDelayedLaunchImgSrc() %>" alt="">
<% if (delayed.launchHtmlLink != null) { %><%= delayed.launchHtmlLink %><% } %></p>
<% } else { %>
<p id="launchLink"><%= viewControl.getLaunchLink() %></p>
<% } %>
<% if (viewControl.getRestartable()) { %>
<p><a id="restartLink" href="<%= com.obrotro.wi.pageutils.Constants.PAGE_CONFIRM_RESTART_DESKTOP %>?CTX_Application=<%= HttpUtility.UrlEncode(viewControl.getAppId()) %>&amp;<%= tokenQuery() %><%= delayed != null ? "&amp;RetryInProgress=true" : "" %>" title="<%= html(wiContext.getString("RestartDesktopQuestion", viewControl.getAppName())) %>"><%= html(text("RestartDesktop")) %></a></p>
<% } %>
<% if (viewControl.getWizardLink() != null) { %><p><a id="wizardLink" <%= viewControl.getWizardLink() %>><%= html(text("WizardAssitance")) %></a></p><% } %>
<p id="logOffHelp"><a id="logOffLink" href="logout.aspx?<%= tokenQuery() %>"><%= html(text("NavLogout")) %></a> <%= html(viewControl.getLogOffHelpString()) %></p>
</div>
<% } %>
<%= launchFrames() %>
<script type="text/javascript">
<%= autoLaunch.autoLaunchJavaScript %>
</script>
<%= layoutBottom() %>
</body>
</html>
