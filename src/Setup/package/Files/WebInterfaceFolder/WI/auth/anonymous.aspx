<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Logs on as a guest and goes on to the next page; it shows nothing of its own.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.Anonymous(c));
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body>
<%= layoutTop() %>
<%= layoutBottom() %>
</body>
</html>
