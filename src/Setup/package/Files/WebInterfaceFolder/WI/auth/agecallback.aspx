<%@ Page Language="C#" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Gets the gateway session's access information from the gateway's authentication service and
// goes on to the next logon page; it shows nothing.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.age.Callback(c));
}
</script>
