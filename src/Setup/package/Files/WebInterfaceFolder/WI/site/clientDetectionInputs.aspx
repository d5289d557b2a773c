<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Hands over to the client detection wizard (in the site's clientDetection folder): posts it the
// clients to look for, its mode and pages, and where to send its results (RedirectURL).
VariablesForPostPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site_auth.clientdetection.PreInputs(c));
	viewControl = (VariablesForPostPageControl) control("viewControl");
}

string field(string name, string value)
{
	return value == null ? "" : "<input type=\"hidden\" name=\"" + name + "\" value=\"" + html(value) + "\">\n";
}
</script>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title></title>
</head>
<body onload="document.forms[0].submit();">
<form id="wizardInputs" method="post" action="../clientDetection/">
<%= field("RemoteClients", viewControl.getRemoteClients()) %>
<%= field("StreamingClient", viewControl.getStreamingClient()) %>
<%= field("Mode", viewControl.getWizardMode()) %>
<%= field("ShowZonePage", viewControl.getShowZonePage()) %>
<%= field("ShowUpgradePage", viewControl.getShowUpgradePage()) %>
<%= field("PreferredClient", viewControl.getPreferredClient()) %>
<%= field("RedirectURL", viewControl.getRedirectURL()) %>
<%= field("Logout", viewControl.getLogout()) %>
<%= field("ShowWelcomeScreen", viewControl.isShowWelcomeScreen() ? "On" : "Off") %>
<%= field("ProductType", viewControl.getProductType()) %>
<%= field("JavaFallback", viewControl.isJavaFallback() ? "On" : "Off") %>
<%= field("AccessGatewayCompatibility", viewControl.getAccessGatewayCompatibility() ? "On" : "Off") %>
<%= field(com.obrotro.wi.pageutils.SessionToken.ID_FORM, com.obrotro.wi.pageutils.SessionToken.get(wiContext)) %>
<noscript><input type="submit" value="<%= html(text("Continue")) %>"></noscript>
</form>
</body>
</html>
