<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Asks whether to restart the desktop (CTX_Application); OK goes on to restartDesktop.aspx.
ConfirmRestartDesktopPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.ConfirmRestartDesktop(c));
	viewControl = (ConfirmRestartDesktopPageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="confirmRestartPage">
<%= layoutTop() %>
<form id="confirmRestartForm" method="post" action="confirmRestartDesktop.aspx">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<input type="hidden" name="application" value="<%= html(viewControl.appId) %>">
<input type="hidden" name="retryInProgress" value="<%= viewControl.retryInProgress %>">
<p id="restartQuestion"><%= html(wiContext.getString("RestartDesktopQuestion", viewControl.desktopDisplayName)) %></p>
<p><button type="submit" id="btnOK" name="submitMode" value="ok"><%= html(text("OK")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
