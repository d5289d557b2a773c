<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Reconnects the user to their sessions: one hidden frame (or script window) a session, each
// getting the session's launch file; a message goes back to the page the user was on.
ReconnectViewControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.Reconnect(c));
	viewControl = (ReconnectViewControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title></title>
<%= scripts() %>
<script type="text/javascript">
<% if (viewControl.getRedirectUrl() != null) { %>
top.location.replace("<%= viewControl.getRedirectUrl() %>");
<% } %>
</script>
<%= viewControl.getBufferedJavascript() %>
</head>
<%= viewControl.getBufferedFrameset() %>
</html>
