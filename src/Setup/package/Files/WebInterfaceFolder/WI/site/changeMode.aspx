<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Switches between the full and the compact layout (LayoutType=Normal or Compact) and goes back
// to the page the user was on; it shows nothing.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site_auth.ChangeMode(c));
}
</script>