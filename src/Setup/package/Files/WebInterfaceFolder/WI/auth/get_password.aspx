<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// After a SecurID logon with password integration: puts the password the agent keeps for the user
// into the credentials, or asks for it (password_challenge); it shows nothing.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.twofactor.GetPassword(c));
}
</script>
