<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The domain password, when it is not known yet (SecurID password integration) or was refused.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.twofactor.PasswordChallenge(c));
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="passwordChallengePage">
<%= layoutTop() %>
<form id="twoFactorForm" method="post" action="password_challenge.aspx" autocomplete="off">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<p><label for="PASSWORD_CHALLENGE"><%= html(text("Password")) %></label>
<input type="password" id="PASSWORD_CHALLENGE" name="PASSWORD_CHALLENGE" maxlength="<%= com.obrotro.wi.pageutils.TwoFactorAuth.PASSWORD_ENTRY_MAX_LENGTH %>"></p>
<p><button type="submit" id="btnOK" name="submitMode" value="ok"><%= html(text("OK")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
