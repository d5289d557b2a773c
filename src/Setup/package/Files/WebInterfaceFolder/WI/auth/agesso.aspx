<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The gateway's single sign-on: asks the gateway for the user's credentials (a 401 challenge) and,
// with its answer in the Authorization header, goes on to the next logon page; it shows nothing.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.age.SSO(c));
}
</script>
