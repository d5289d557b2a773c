<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<%@ Import Namespace="com.obrotro.wi.pageutils" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The messages screen before logon: the site's messages for the user, the most serious first (their
// details may hold links).
MessagesControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.PreLoginMessageScreen(c));
	viewControl = (MessagesControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="messagesPage">
<%= layoutTop() %>
<% if (viewControl.getNumMessages() == 0) { %>
<p id="noMessages"><%= html(text("NoMessages")) %></p>
<% } %>
<ul id="messages">
<% foreach (MessageScreenMessage m in viewControl.getMessages()) { %>
<li class="message <%= m.getPriority() %>"><%= m.getBody() %></li>
<% } %>
</ul>
<%= layoutBottom() %>
</body>
</html>
