<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<%@ Import Namespace="com.obrotro.wi.types" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// How the compact layout shows the resources (icons or a list).
ViewStyleSettingsPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.ViewStyleSettings(c));
	viewControl = (ViewStyleSettingsPageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="settingsPage">
<%= layoutTop() %>
<form id="viewStyleSettingsForm" method="post" action="viewStyleSettings.aspx">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<% if (viewControl.allowedViewStyles.contains(CompactApplicationView.ICONS)) { %>
<p><input type="radio" id="radioIcons" name="radioCompactViewStyle" value="Icons" <%= viewControl.getIconsViewCheckedStr() %>> <label for="radioIcons"><%= html(text("ViewStyleIcons")) %></label></p>
<% } %>
<% if (viewControl.allowedViewStyles.contains(CompactApplicationView.LIST)) { %>
<p><input type="radio" id="radioList" name="radioCompactViewStyle" value="List" <%= viewControl.getListViewCheckedStr() %>> <label for="radioList"><%= html(text("ViewStyleList")) %></label></p>
<% } %>
<p><button type="submit" id="btnSave" name="submitMode" value="ok"><%= html(text("Save")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
