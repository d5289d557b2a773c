<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The visible part of a reconnect on a small device: the way back to the resource list.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.ReconnectUI(c));
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="reconnectPage">
<%= layoutTop() %>
<p><a id="returnToApplist" href="default.aspx" target="_top"><%= html(text("ReturnToApplist")) %></a></p>
<%= layoutBottom() %>
</body>
</html>
