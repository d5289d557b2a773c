<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<%@ Import Namespace="com.obrotro.wi.localization" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The settings a user may choose before logon: the language, the connection speed (custom where
// the user's is none of the four, which saving keeps), reconnecting at logon and the client.
LoginSettingsPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.LoginSettings(c));
	viewControl = (LoginSettingsPageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="settingsPage">
<%= layoutTop() %>
<form id="loginSettingsForm" method="post" action="loginSettings.aspx">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<% if (viewControl.showLanguageOptions) { %>
<p><label for="slLanguage"><%= html(text("Language")) %></label>
<select id="slLanguage" name="slLanguage">
<% foreach (LanguagePack pack in viewControl.languages) { %>
<option value="<%= html(com.obrotro.wing.util.Locales.toString(pack.getLocale())) %>" <%= viewControl.getLanguageSelectedStr(pack) %>><%= html(pack.getFriendlyName()) %></option>
<% } %>
</select></p>
<% } %>
<% if (viewControl.showBandwidthOptions) { %>
<p><label for="bandwidth"><%= html(text("Bandwidth")) %></label>
<select id="bandwidth" name="bandwidth">
<option value="high" <%= viewControl.getHighBandwidthSelectedStr() %>><%= html(text("BandwidthHigh")) %></option>
<option value="medium-high" <%= viewControl.getMediumHighBandwidthSelectedStr() %>><%= html(text("BandwidthMediumHigh")) %></option>
<option value="medium" <%= viewControl.getMediumBandwidthSelectedStr() %>><%= html(text("BandwidthMedium")) %></option>
<option value="low" <%= viewControl.getLowBandwidthSelectedStr() %>><%= html(text("BandwidthLow")) %></option>
<% if (viewControl.showBandwidthCustom) { %><option value="custom" <%= viewControl.getNoneBandwidthSelectedStr() %>><%= html(text("BandwidthCustom")) %></option><% } %>
</select></p>
<% } %>
<% if (viewControl.showReconnectOptions) { %>
<p><input type="checkbox" id="chkReconnectAtLogin" name="chkReconnectAtLogin" value="On" <%= viewControl.getReconnectCheckedStr() %>>
<label for="chkReconnectAtLogin"><%= html(text("ReconnectAtLogin")) %></label>
<select id="slReconnectLogin" name="slReconnectLogin">
<option value="Disconnected" <%= viewControl.getDisconnectedSelectedStr() %>><%= html(text("ReconnectDisconnected")) %></option>
<option value="DisconnectedAndActive" <%= viewControl.getAllSelectedStr() %>><%= html(text("ReconnectDisconnectedAndActive")) %></option>
</select></p>
<% } %>
<!-- #include virtual="~/App_Data/serverscripts/clientSettings.aspxf" -->
<p><button type="submit" id="btnSave" name="submitMode" value="ok"><%= html(text("Save")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
