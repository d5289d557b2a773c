<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The site's style sheet (one in each of the auth and site folders): common.css with the full
// layout's rules, or with the compact layout's for small screens and embedded pages.
void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site_auth.@Style(c));
	StyleControl viewControl = (StyleControl) control("viewControl");
	Response.WriteFile(Server.MapPath("~/App_Data/serverscripts/common.css"));
	Response.WriteFile(Server.MapPath("~/App_Data/serverscripts/" + (viewControl.showFullStyle() ? "full.css" : "compact.css")));
}
</script>