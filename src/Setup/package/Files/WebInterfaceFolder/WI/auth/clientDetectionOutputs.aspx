<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Takes the results of client detection before logon, from silentDetection.aspx or the wizard
// (RemoteClient, StreamingClient, RdpClientClassId, IcoStatus, AlternateResult, with the form's
// session token), keeps the client found and goes back; it shows nothing.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site_auth.clientdetection.Outputs(c));
}
</script>
