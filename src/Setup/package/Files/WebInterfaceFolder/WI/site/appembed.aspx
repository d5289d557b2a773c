<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// An embedded launch (CTX_Application, CTX_WindowWidth and CTX_WindowHeight, Title, and
// CTX_LaunchMethod=streaming for the streaming client): the page holding the client, which takes
// the launch file from launch.aspx (or, for the embedded remote desktop client, its connection
// settings, asking before the page is left while it is connected); the Java client is started by
// the site's script.
AppEmbedControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.AppEmbed(c));
	viewControl = (AppEmbedControl) control("viewControl");
}

/// The embedded remote desktop client's settings (each parameter that the launch gives it), as
/// script setting the object's properties.
string rdpParams()
{
	System.Text.StringBuilder sb = new System.Text.StringBuilder();
	foreach (string name in viewControl.rdpParams.getParamNames())
	{
		string value = viewControl.rdpParams.getParam(name);
		if (value != null)
		{
			sb.Append("rdpClient.").Append(name).Append(" = ").Append(value).Append(";\n");
		}
	}
	return sb.ToString();
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title><%= html(Request.QueryString["Title"]) %></title>
<%= scripts() %>
<script type="text/javascript">
<% if (viewControl.redirectUrl != null) { %>
top.location.replace("<%= viewControl.redirectUrl %>");
<% } %>
</script>
</head>
<body class="appEmbedPage" <%= viewControl.initTag %>>
<% if (viewControl.redirectUrl == null) { %>
<% if (viewControl.client == "ICA-JavaClient") { %>
<applet id="javaClient" code="<%= html(viewControl.jicaCode) %>" codebase="<%= html(viewControl.clientPath) %>" archive="<%= html(viewControl.jicaPackages) %>" width="<%= viewControl.desiredHRES %>" height="<%= viewControl.desiredVRES %>">
<param name="Address" value="launch.aspx?<%= html(viewControl.QS) %>">
<param name="Language" value="<%= html(viewControl.jicaLang) %>">
<param name="EndSessionTimeout" value="1">
<param name="EndSessionURL" value="<%= html(viewControl.closeURL) %>">
<param name="UseZeroLatency" value="<%= viewControl.jicaUseZeroLatency ? "true" : "false" %>">
<%= viewControl.JICACookie %>
</applet>
<% } else if (viewControl.client == "RDP-ActiveX") { %>
<% if (viewControl.rdpParams != null) { %>
<object id="rdpClient" classid="clsid:<%= html(viewControl.rdpClientClassID) %>" <%= viewControl.appSizeString %>></object>
<script type="text/javascript">
// only where the control is installed (elsewhere the object is a plain element)
if (rdpClient.AdvancedSettings2) {
<%= rdpParams() %>rdpClient.Connect();
}
window.onbeforeunload = function () {
	if (rdpClient.Connected == 1) {
		return "<%= HttpUtility.JavaScriptStringEncode(viewControl.sessionQuestionDisconnect) %>";
	}
};
</script>
<script type="text/javascript" for="rdpClient" event="OnDisconnected(disconnectReason)">
alert("<%= HttpUtility.JavaScriptStringEncode(viewControl.sessionDisconnected) %>");
</script>
<% } else { %>
<p id="feedback"><%= html(text(viewControl.rdpLaunchErrorKey)) %></p>
<% } %>
<% } else { %>
<object id="icaClient" classid="clsid:<%= html(viewControl.client == "rade-rcoclient" ? viewControl.radeClientClassID : viewControl.icaClientClassID) %>" <%= viewControl.appSizeString %>>
<param name="ICAFile" value="launch.aspx?<%= html(viewControl.QS) %>">
</object>
<% } %>
<p><a id="homeLink" href="<%= html(viewControl.homePage) %>"><%= html(text("NavApplications")) %></a></p>
<% } %>
</body>
</html>
