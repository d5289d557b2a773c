<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// A new PIN of the user's own choice, entered twice.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.twofactor.ChangePinUser(c));
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="changePinPage">
<%= layoutTop() %>
<form id="twoFactorForm" method="post" action="change_pin_user.aspx" autocomplete="off">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<p><label for="PIN1"><%= html(text("NewPIN")) %></label>
<input type="password" id="PIN1" name="PIN1"></p>
<p><label for="PIN2"><%= html(text("ConfirmPIN")) %></label>
<input type="password" id="PIN2" name="PIN2"></p>
<p><button type="submit" id="btnOK" name="submitMode" value="ok"><%= html(text("OK")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
