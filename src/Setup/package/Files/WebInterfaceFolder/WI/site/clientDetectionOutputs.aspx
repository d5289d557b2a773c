<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Takes the client detection wizard's results (RemoteClient, StreamingClient, RdpClientClassId,
// IcoStatus, AlternateResult, with the form's session token), keeps the client chosen and goes
// on; it shows nothing.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site_auth.clientdetection.Outputs(c));
}
</script>
