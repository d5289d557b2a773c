<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The message the site shows before logon (PreLoginMessageTitle, PreLoginMessageText); its button
// (PreLoginMessageButton) goes on to the logon page.
PreLoginMessagePageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.PreLoginMessage(c));
	viewControl = (PreLoginMessagePageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="preLoginMessagePage">
<%= layoutTop() %>
<form id="preLoginMessageForm" method="post" action="preLoginMessage.aspx">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<% if (viewControl.TitleString != null) { %>
<h2 id="preLoginMessageTitle"><%= html(viewControl.TitleString) %></h2>
<% } %>
<% if (viewControl.MessageString != null) { %>
<p id="preLoginMessageText"><%= html(viewControl.MessageString) %></p>
<% } %>
<p><button type="submit" id="btnPreLoginMessage"><%= html(viewControl.ButtonString) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
