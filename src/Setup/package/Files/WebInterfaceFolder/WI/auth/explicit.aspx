<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Checks the credentials the logon page queued and goes on to the next page; it shows nothing.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.Explicit(c));
}
</script>
