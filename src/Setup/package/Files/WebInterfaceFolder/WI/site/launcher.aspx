<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
LauncherControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.Launcher(c));
	viewControl = (LauncherControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title><%= html(viewControl.decodedTitle) %></title>
<% if (viewControl.faviconLink != null) { %><link rel="icon" href="<%= viewControl.faviconLink %>"><% } %>
<%= scripts() %>
<script type="text/javascript">
<% if (viewControl.redirectUrl != null) { %>
top.location.replace("<%= viewControl.redirectUrl %>");
<% } else { %>
<%= viewControl.launchTag %>
<% } %>
</script>
</head>
<body></body>
</html>
