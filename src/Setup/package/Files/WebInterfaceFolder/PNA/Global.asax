<%@ Application Language="C#" %>
<script runat="server">
	// Builds the PNAgent service from conf/WebInterface.conf for the pages.
	void Application_Start(object sender, EventArgs e)
	{
		com.obrotro.pnagent.site.PNAgentSite.start(this);
	}
</script>
