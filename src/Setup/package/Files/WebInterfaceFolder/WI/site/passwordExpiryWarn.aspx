<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Shown after logon when the password expires soon: change it now, or later.
PasswordExpiryWarnPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.PasswordExpiryWarn(c));
	viewControl = (PasswordExpiryWarnPageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="dialogPage">
<%= layoutTop() %>
<form id="passwordExpiryWarnForm" method="post" action="passwordExpiryWarn.aspx">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<p id="expiryMessage"><%= html(viewControl.expiryMessage) %></p>
<p><button type="submit" id="btnOK" name="submitMode" value="ok"><%= html(text("ChangePasswordNow")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("ChangePasswordLater")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
