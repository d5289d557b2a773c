<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Marks the desktop for a restart and goes back to the resource list, which powers it off and
// waits for it to start again; it shows nothing.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.RestartDesktop(c));
}
</script>
