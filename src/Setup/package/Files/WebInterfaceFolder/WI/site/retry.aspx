<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Retries a waiting launch (RetryApplication) in its hidden frame: it waits again, goes home with
// an error, or, once the resource is ready, tells the page (which holds the retry frame, whose
// page holds this frame) and starts it through the launcher.
RetryPageViewControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.Retry(c));
	viewControl = (RetryPageViewControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title><%= html(viewControl.desktopDisplayName) %></title>
<script type="text/javascript">
<% if (viewControl.redirectUrl != null) { %>
<%= viewControl.redirectMainWindow ? "top" : "self" %>.location.replace("<%= viewControl.redirectUrl %>");
<% } else { %>
parent.parent.eval("<%= HttpUtility.JavaScriptStringEncode(viewControl.retrySuccessfulTag) %>");
<% if (viewControl.canScriptLaunch) { %>
location.replace("<%= com.obrotro.wi.pageutils.Constants.PAGE_LAUNCHER + "?" + com.obrotro.wi.pageutils.LaunchUtilities.getLaunchAppQueryStringFragment(wiContext, Request.QueryString["RetryApplication"]) + com.obrotro.wi.pageutils.SessionToken.copyCsrfQueryToken(wiContext) %>");
<% } %>
<% } %>
</script>
</head>
<body></body>
</html>
