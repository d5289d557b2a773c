<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The account settings: silent logon, reconnecting at logon and logging off the sessions at
// logout.
AccountSettingsPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.AccountSettings(c));
	viewControl = (AccountSettingsPageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="settingsPage">
<%= layoutTop() %>
<form id="accountSettingsForm" method="post" action="accountSettings.aspx">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<% if (viewControl.getShowPasswordSection()) { %>
<p><a id="changePassword" href="changepassword.aspx?<%= com.obrotro.wi.pageutils.Constants.QSTR_FROM_ACCOUNT_SETTINGS %>=yes"><%= html(text("ChangePassword")) %></a></p>
<% } %>
<% if (viewControl.getShowAutoLoginSettings()) { %>
<p><input type="checkbox" id="SilentAuthentication" name="SilentAuthentication" value="On" <%= viewControl.getAutoLoginCheckedStr() %>>
<label for="SilentAuthentication"><%= html(text("SilentAuthentication")) %></label></p>
<% } %>
<% if (viewControl.getShowReconnectAtLoginSettings()) { %>
<p><input type="checkbox" id="chkReconnectAtLogin" name="chkReconnectAtLogin" value="On" <%= viewControl.getReconnectCheckedStr() %>>
<label for="chkReconnectAtLogin"><%= html(text("ReconnectAtLogin")) %></label>
<select id="slReconnectLogin" name="slReconnectLogin">
<option value="Disconnected" <%= viewControl.getReconnectAtLoginDisconnectedSelectedStr() %>><%= html(text("ReconnectDisconnected")) %></option>
<option value="DisconnectedAndActive" <%= viewControl.getReconnectAtLoginAllSelectedStr() %>><%= html(text("ReconnectDisconnectedAndActive")) %></option>
</select></p>
<% } %>
<% if (viewControl.getShowLogoffSettings()) { %>
<p><input type="checkbox" id="chkLogoff" name="chkLogoff" value="On" <%= viewControl.getLogoffAppsCheckedStr() %>>
<label for="chkLogoff"><%= html(text("LogoffApps")) %></label></p>
<% } %>
<% if (viewControl.getShowSaveAndCancelButtons()) { %>
<p><button type="submit" id="btnSave" name="submitMode" value="ok"><%= html(text("Save")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
<% } %>
</form>
<%= layoutBottom() %>
</body>
</html>
