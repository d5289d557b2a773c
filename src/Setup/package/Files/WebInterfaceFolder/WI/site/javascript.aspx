<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The site's page scripts (one in each of the auth and site folders), from site.js.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site_auth.JavaScript(c));
	Response.WriteFile(Server.MapPath("~/App_Data/serverscripts/site.js"));
}
</script>