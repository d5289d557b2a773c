<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The resource list's hidden retry frame: a timer frame for each resource whose launch waits and
// a launcher frame for each that is ready.
RetryPopulatorControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.RetryPopulator(c));
	viewControl = (RetryPopulatorControl) control("viewControl");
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
<body>
<%= viewControl.getRetryIframesHtml() %>
</body>
</html>
