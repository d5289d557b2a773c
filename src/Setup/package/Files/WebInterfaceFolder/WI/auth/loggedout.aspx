<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
LoggedoutPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.LoggedOut(c));
	viewControl = (LoggedoutPageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="loggedOutPage">
<%= layoutTop() %>
<% if (viewControl.getShowCloseWindow()) { %>
<p><a id="closeWindow" href="#" onclick="window.close(); return false;"><%= html(text("CloseWindow")) %></a></p>
<% } else { %>
<p><a id="loginAgain" href="login.aspx?CTX_FromLoggedoutPage=On"><%= html(text("LogOnAgain")) %></a></p>
<% } %>
<%= layoutBottom() %>
</body>
</html>
