<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Checks the passcode the logon page queued with the RADIUS servers and goes on to the next page (or to a
// challenge, a next tokencode or a new PIN); it shows nothing.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.twofactor.RADIUS(c));
}
</script>
