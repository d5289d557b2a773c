<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Account self-service: unlocks the account once the questions are answered and says so; Finish
// ends self-service and goes back to the logon page.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.AccountSSUnlock(c));
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="dialogPage">
<%= layoutTop() %>
<form id="accountSSUnlockForm" method="post" action="account_ss_unlock.aspx">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<p id="unlocked"><%= html(text("AccountUnlocked")) %></p>
<p><button type="submit" id="btnFinish" name="submitMode" value="ok"><%= html(text("Finish")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
