<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Account self-service: the new password (twice) once the questions are answered, then that it
// has been reset; Finish ends self-service and goes back to the logon page.
AccountSSPasswordResetPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.AccountSSReset(c));
	viewControl = (AccountSSPasswordResetPageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="dialogPage">
<%= layoutTop() %>
<% if (viewControl.getShowSuccessMessage()) { %>
<p id="passwordReset"><%= html(text("PasswordWasReset")) %></p>
<p><a id="btnFinish" href="account_ss_reset.aspx?CTX_EndSelfService=On"><%= html(text("Finish")) %></a></p>
<% } else { %>
<form id="accountSSResetForm" method="post" action="account_ss_reset.aspx" autocomplete="off">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<p><label for="passwordNew"><%= html(text("NewPassword")) %></label>
<input type="password" id="passwordNew" name="passwordNew"></p>
<p><label for="passwordConfirm"><%= html(text("ConfirmPassword")) %></label>
<input type="password" id="passwordConfirm" name="passwordConfirm"></p>
<p><button type="submit" id="btnOK" name="submitMode" value="ok"><%= html(text("OK")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
</form>
<% } %>
<%= layoutBottom() %>
</body>
</html>
