<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Disconnects the user's sessions, logs the user off and goes on to the logged-off page; it
// shows nothing.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.Disconnect(c));
}
</script>
