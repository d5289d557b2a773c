<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.accountselfservice" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Account self-service: the user chooses to unlock the account or to reset the password.
AccountSSEntryPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.AccountSSEntry(c));
	viewControl = (AccountSSEntryPageControl) control("viewControl");
}

string task(AccountTask task, string id, string key)
{
	if (!viewControl.isTaskAllowed(task))
	{
		return "";
	}
	return "<p><input type=\"radio\" id=\"" + id + "\" name=\"taskselection\" value=\"" + task + "\"> <label for=\"" + id + "\">" + html(text(key)) + "</label></p>\n";
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="dialogPage">
<%= layoutTop() %>
<form id="accountSSEntryForm" method="post" action="account_ss_entry.aspx">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<%= task(AccountTask.ACCOUNT_UNLOCK, "radioAccountUnlock", "UnlockAccount") %>
<%= task(AccountTask.PASSWORD_RESET, "radioPasswordReset", "ResetPassword") %>
<p><button type="submit" id="btnOK" name="submitMode" value="ok"><%= html(text("OK")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
