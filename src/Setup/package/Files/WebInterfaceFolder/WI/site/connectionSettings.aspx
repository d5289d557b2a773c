<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The connection settings: what the reconnect button reconnects to, and the client that starts
// the resources (with the Java client's parts).
ConnectionSettingsPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.ConnectionSettings(c));
	viewControl = (ConnectionSettingsPageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="settingsPage">
<%= layoutTop() %>
<form id="connectionSettingsForm" method="post" action="connectionSettings.aspx">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<% if (viewControl.getShowReconnectButtonSettings()) { %>
<p><input type="checkbox" id="chkReconnectButton" name="chkReconnectButton" value="On" <%= viewControl.getReconnectButtonCheckedStr() %>>
<label for="chkReconnectButton"><%= html(text("ReconnectButton")) %></label>
<select id="slReconnectButton" name="slReconnectButton">
<option value="Disconnected" <%= viewControl.getReconnectButtonDisconnectedSelectedStr() %>><%= html(text("ReconnectDisconnected")) %></option>
<option value="DisconnectedAndActive" <%= viewControl.getReconnectButtonAllSelectedStr() %>><%= html(text("ReconnectDisconnectedAndActive")) %></option>
</select></p>
<% } %>
<!-- #include virtual="~/App_Data/serverscripts/clientSettings.aspxf" -->
<p><button type="submit" id="btnSave" name="submitMode" value="ok"><%= html(text("Save")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
