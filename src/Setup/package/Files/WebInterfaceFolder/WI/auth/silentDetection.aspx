<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
SilentDetectionPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.SilentDetection(c));
	viewControl = (SilentDetectionPageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title></title>
<script type="text/javascript">
<% if (viewControl.detectEnvironment) { %>
// What the browser tells of the device, for the WIClientInfo cookie; a browser shows no
// client of its own, so the client's capabilities are "false".
var info = {
	"display": screen.width + "x" + screen.height,
	"colorDepth": "" + screen.colorDepth,
	"timezone": "" + new Date().getTimezoneOffset(),
	"clientOs": navigator.platform || "unknown",
	"clientOsDescription": navigator.userAgent,
	"clientOsVersion": navigator.appVersion,
	"clientProcessor": navigator.platform || "unknown",
	"clientName": "unknown",
	"clientip": "unknown",
	"bitmapCacheVersion": "false",
	"sound": "false",
	"clipboard": "false",
	"serialPort": "false",
	"usbDevice": "false",
	"ica30Support": "false",
	"javaIca30AddressSupport": "false",
	"javaIca30EmbeddedInSessionSupport": "false",
	"javaChannelsSupport": "false",
	"multiSpannedSupport": "false",
	"multiMonitorSupport": "false",
	"cws": "false",
	"ica30Detection": "false",
	"javaIca30UsedByClients": "false",
	"javaHtml5UsedByClients": "false",
	"rdpActivexDetection": "false",
	"audioState": "false",
	"clientPrinterState": "false",
	"useDefaultPrinter": "false",
	"localPrinters": "false",
	"networkPrinters": "false",
	"ica30Connections": "false",
	"connectionType": "false",
	"connectionTypeMismatch": "false",
	"connectionTypeCacsnew": "false",
	"connectionTypeCacsold": "false",
	"connectionTypeCactype": "false",
	"connectionTypeCacserver": "false",
	"connectionTypeMardetected": "false",
	"connectionTypeMorexinstalled": "false",
	"flashVersion": "false"
};
var pairs = [];
for (var name in info) {
	pairs.push(encodeURIComponent(name) + "=" + encodeURIComponent(info[name]));
}
document.cookie = "WIClientInfo=" + pairs.join("&") + "; path=<%= wiContext.getWebAbstraction().getApplicationPath() %>/";
location.replace("silentDetection.aspx");
<% } else if (viewControl.needsReloadToKillInfoBar) { %>
location.replace("silentDetection.aspx");
<% } else if (viewControl.silentDetectionComplete) { %>
location.replace("<%= com.obrotro.wi.pageutils.PageHistory.getCurrentPageURL(wiContext.getWebAbstraction()) %>");
<% } %>
</script>
</head>
<body>
<% if (viewControl.detectClients) { %>
<!-- The clients step: a browser without a native client finds none of the clients to look for
     (no remote or streaming client, no client scripting object), and reports that to the
     results page, which keeps it and comes back here. -->
<form method="post" action="clientDetectionOutputs.aspx">
<input type="hidden" name="RemoteClient" value="">
<input type="hidden" name="StreamingClient" value="">
<input type="hidden" name="IcoStatus" value="<%= com.obrotro.wi.clientdetect.IcoStatus.NOT_PRESENT %>">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
</form>
<script type="text/javascript">
document.forms[0].submit();
</script>
<% } %>
</body>
</html>
