<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Changes the user's password: the old password and the new one (twice); then that it has been
// changed.
ChangePasswordPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.ChangePassword(c));
	viewControl = (ChangePasswordPageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="dialogPage">
<%= layoutTop() %>
<form id="changePasswordForm" method="post" action="changepassword.aspx" autocomplete="off">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<% if (viewControl.isConfirmationOnly()) { %>
<p id="passwordChanged"><%= html(text("PasswordWasChanged")) %></p>
<p><button type="submit" id="btnOK" name="submitMode" value="confirm"><%= html(text("OK")) %></button></p>
<% } else { %>
<p><label for="password"><%= html(text("OldPassword")) %></label>
<input type="password" id="password" name="password"></p>
<p><label for="passwordNew"><%= html(text("NewPassword")) %></label>
<input type="password" id="passwordNew" name="passwordNew"></p>
<p><label for="passwordConfirm"><%= html(text("ConfirmPassword")) %></label>
<input type="password" id="passwordConfirm" name="passwordConfirm"></p>
<p><button type="submit" id="btnOK" name="submitMode" value="ok"><%= html(text("OK")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
<% } %>
</form>
<%= layoutBottom() %>
</body>
</html>
