<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<%@ Import Namespace="com.obrotro.wi.types" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
LoginPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.AspLogin(c));
	viewControl = (LoginPageControl) control("viewControl");
}

string option(WIAuthType type, string key)
{
	if (!viewControl.allowedLogonModes().contains(type))
	{
		return "";
	}
	return "<option value=\"" + type + "\"" + (type.Equals(viewControl.getSelectedLogonMode()) ? " selected" : "") + ">" + html(text(key)) + "</option>";
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="loginPage">
<%= layoutTop() %>
<form id="loginForm" method="post" action="login.aspx" autocomplete="off">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<% if (viewControl.getShowLoginTypeOptions()) { %>
<p><label for="LoginType"><%= html(text("LoginType")) %></label>
<select id="LoginType" name="LoginType" onchange="onLoginTypeChange(this)">
<%= option(WIAuthType.EXPLICIT, "LoginTypeExplicit") %>
<%= option(WIAuthType.ANONYMOUS, "LoginTypeAnonymous") %>
</select></p>
<% } else { %>
<input type="hidden" name="LoginType" value="<%= viewControl.getSelectedLogonModeStr() %>">
<% } %>
<% if (viewControl.allowedLogonModes().contains(WIAuthType.EXPLICIT)) { %>
<p><label for="user"><%= html(text("UserName")) %></label>
<input type="text" id="user" name="user" value="<%= html(viewControl.getUserName()) %>" <%= viewControl.getExplicitDisabledStr() %>></p>
<p><label for="password"><%= html(text("Password")) %></label>
<input type="password" id="password" name="password" <%= viewControl.getExplicitDisabledStr() %>></p>
<% if (viewControl.getShowDomain()) { %>
<p><label for="domain"><%= html(text("Domain")) %></label>
<% if (viewControl.getNumLoginDomainSelection() > 0) { %>
<select id="domain" name="domain" <%= viewControl.getExplicitDisabledStr() %>>
<% foreach (string d in viewControl.getLoginDomainSelection()) { %>
<option <%= viewControl.getDomainSelectedStr(d) %>><%= html(d) %></option>
<% } %>
</select>
<% } else { %>
<input type="text" id="domain" name="domain" value="<%= html(viewControl.getDomain()) %>" <%= viewControl.getExplicitDisabledStr() %>>
<% } %>
</p>
<% } %>
<% if (viewControl.getShowPasscode()) { %>
<p><label for="passcode"><%= html(text("Passcode")) %></label>
<input type="password" id="passcode" name="passcode" <%= viewControl.getExplicitDisabledStr() %>></p>
<% } %>
<% } %>
<p><input type="submit" id="loginButton" value="<%= html(text("LoginButton")) %>" <%= viewControl.getAllUIDisabledStr() %>></p>
</form>
<% if (viewControl.getShowAccountSelfService()) { %>
<p><a id="accountSSLink" href="login.aspx?CTX_StartSelfService=On"><%= html(text(viewControl.getAccountSelfServiceLinkTextKey())) %></a></p>
<% } %>
<%= layoutBottom() %>
</body>
</html>
