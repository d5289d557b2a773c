<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Answers with the launch file; shown only when the launch failed, to go home with the error.
LaunchControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.Launch(c));
	viewControl = (LaunchControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title></title>
<script type="text/javascript">
<% if (viewControl.redirectUrl != null) { %>
top.location.replace("<%= viewControl.redirectUrl %>");
<% } %>
</script>
</head>
<body></body>
</html>
