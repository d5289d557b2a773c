<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<%@ Import Namespace="com.obrotro.wi.localization" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The display settings: layout, language, and the resource list's folder, search and hints.
DisplaySettingsPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.DisplaySettings(c));
	viewControl = (DisplaySettingsPageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="settingsPage">
<%= layoutTop() %>
<form id="displaySettingsForm" method="post" action="displaySettings.aspx">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<% if (viewControl.getShowLayoutSelection()) { %>
<p><label for="slLayoutType"><%= html(text("LayoutType")) %></label>
<select id="slLayoutType" name="slLayoutType">
<option value="Auto" <%= viewControl.getLayoutAutoSelectedStr() %>><%= html(text("LayoutAuto")) %></option>
<option value="Normal" <%= viewControl.getLayoutNormalSelectedStr() %>><%= html(text("LayoutNormal")) %></option>
<option value="Compact" <%= viewControl.getLayoutCompactSelectedStr() %>><%= html(text("LayoutCompact")) %></option>
</select></p>
<% } %>
<% if (viewControl.getShowLanguageOptions()) { %>
<p><label for="slLanguage"><%= html(text("Language")) %></label>
<select id="slLanguage" name="slLanguage">
<% foreach (LanguagePack pack in viewControl.getLanguages()) { %>
<option value="<%= html(com.obrotro.wing.util.Locales.toString(pack.getLocale())) %>" <%= viewControl.getLanguageSelectedStr(pack) %>><%= html(pack.getFriendlyName()) %></option>
<% } %>
</select></p>
<% } %>
<% if (viewControl.getShowRememberFolderOption()) { %>
<p><input type="checkbox" id="RememberFolder" name="RememberFolder" value="On" <%= viewControl.getRememberFolderCheckedStr() %>>
<label for="RememberFolder"><%= html(text("RememberFolder")) %></label></p>
<% } %>
<% if (viewControl.getShowSearchDisplayOption()) { %>
<p><input type="checkbox" id="ShowSearch" name="ShowSearch" value="On" <%= viewControl.getShowSearchCheckedStr() %>>
<label for="ShowSearch"><%= html(text("ShowSearch")) %></label></p>
<% } %>
<% if (viewControl.getShowHintsDisplayOption()) { %>
<p><input type="checkbox" id="ShowHints" name="ShowHints" value="On" <%= viewControl.getShowHintsCheckedStr() %>>
<label for="ShowHints"><%= html(text("ShowHints")) %></label></p>
<% } %>
<p><button type="submit" id="btnSave" name="submitMode" value="ok"><%= html(text("Save")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
