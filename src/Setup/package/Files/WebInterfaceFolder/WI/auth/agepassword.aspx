<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Asks for the password of a gateway sign-on when the site, not the gateway, asks for it.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.age.Password(c));
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="dialogPage">
<%= layoutTop() %>
<form id="passwordForm" method="post" action="agepassword.aspx" autocomplete="off">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<p><label for="PASSWORD_CHALLENGE"><%= html(text("Password")) %></label>
<input type="password" id="PASSWORD_CHALLENGE" name="PASSWORD_CHALLENGE"></p>
<p><button type="submit" id="btnOK" name="submitMode" value="ok"><%= html(text("OK")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
