<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// A new PIN: one of the user's own choice, or one the system gives.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.twofactor.ChangePinEither(c));
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="changePinPage">
<%= layoutTop() %>
<form id="twoFactorForm" method="post" action="change_pin_either.aspx" autocomplete="off">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<p><input type="radio" id="typeUser" name="type" value="USER" checked> <label for="typeUser"><%= html(text("PINTypeUser")) %></label></p>
<p><input type="radio" id="typeSystem" name="type" value="SYSTEM"> <label for="typeSystem"><%= html(text("PINTypeSystem")) %></label></p>
<p><button type="submit" id="btnOK" name="submitMode" value="ok"><%= html(text("OK")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
