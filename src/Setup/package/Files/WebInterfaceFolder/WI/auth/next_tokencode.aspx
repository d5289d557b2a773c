<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The next tokencode, when the token server asks for a second one.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.twofactor.NextTokencode(c));
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="nextTokencodePage">
<%= layoutTop() %>
<form id="twoFactorForm" method="post" action="next_tokencode.aspx" autocomplete="off">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<p><label for="tokencode"><%= html(text("Tokencode")) %></label>
<input type="password" id="tokencode" name="tokencode" maxlength="<%= com.obrotro.wi.pageutils.TwoFactorAuth.TOKENCODE_ENTRY_MAX_LENGTH %>"></p>
<p><button type="submit" id="btnOK" name="submitMode" value="ok"><%= html(text("OK")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
