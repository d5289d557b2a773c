<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Account self-service: who the user is (user name and domain, and the passcode where the site
// uses two-factor logon); no password.
LoginPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.AccountSSUser(c));
	viewControl = (LoginPageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="dialogPage">
<%= layoutTop() %>
<form id="accountSSUserForm" method="post" action="account_ss_user.aspx" autocomplete="off">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<p><label for="user"><%= html(text("UserName")) %></label>
<input type="text" id="user" name="user" value="<%= html(viewControl.getUserName()) %>"></p>
<% if (viewControl.getShowDomain()) { %>
<p><label for="domain"><%= html(text("Domain")) %></label>
<% if (viewControl.getNumLoginDomainSelection() > 0) { %>
<select id="domain" name="domain">
<% foreach (string d in viewControl.getLoginDomainSelection()) { %>
<option <%= viewControl.getDomainSelectedStr(d) %>><%= html(d) %></option>
<% } %>
</select>
<% } else { %>
<input type="text" id="domain" name="domain" value="<%= html(viewControl.getDomain()) %>">
<% } %>
</p>
<% } %>
<% if (viewControl.getShowPasscode()) { %>
<p><label for="passcode"><%= html(text("Passcode")) %></label>
<input type="password" id="passcode" name="passcode"></p>
<% } %>
<p><button type="submit" id="btnOK" name="submitMode" value="ok"><%= html(text("OK")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
