<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// A hidden frame of a resource whose launch waits: after the time the farm asked for (seconds)
// it goes on to the retry page.
DelayLaunchTimerPageViewControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.DelayLaunchTimer(c));
	viewControl = (DelayLaunchTimerPageViewControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<meta http-equiv="refresh" content="<%= viewControl.getRetryTime() %>;url=<%= html(viewControl.getLaunchUrl()) %>">
<title></title>
</head>
<body></body>
</html>
