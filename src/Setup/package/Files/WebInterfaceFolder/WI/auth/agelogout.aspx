<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The logout address the site gave the gateway (with its ticket): ends that user's session when
// the user logs out of the gateway; it shows nothing.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.age.Logout(c));
}
</script>
