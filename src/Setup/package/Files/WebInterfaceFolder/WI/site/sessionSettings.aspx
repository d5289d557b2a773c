<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// The session settings, used by the next launch: bandwidth (or colours, sound and printers),
// window size, key combinations, COM ports and special folders.
SessionSettingsPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.site.SessionSettings(c));
	viewControl = (SessionSettingsPageControl) control("viewControl");
}

string option(string value, string selectedStr, string key)
{
	return "<option value=\"" + value + "\" " + selectedStr + ">" + html(text(key)) + "</option>\n";
}

string checkbox(string name, string checkedStr, string key)
{
	return "<p><input type=\"checkbox\" id=\"" + name + "\" name=\"" + name + "\" value=\"On\" " + checkedStr + "> <label for=\"" + name + "\">" + html(text(key)) + "</label></p>\n";
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="settingsPage">
<%= layoutTop() %>
<form id="sessionSettingsForm" method="post" action="sessionSettings.aspx">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<% if (viewControl.getShowBandwidthOptions()) { %>
<p><label for="slBandwidth"><%= html(text("Bandwidth")) %></label>
<select id="slBandwidth" name="slBandwidth">
<%= option("high", viewControl.getHighBandwidthSelectedStr(), "BandwidthHigh") %>
<%= option("medium-high", viewControl.getMediumHighBandwidthSelectedStr(), "BandwidthMediumHigh") %>
<%= option("medium", viewControl.getMediumBandwidthSelectedStr(), "BandwidthMedium") %>
<%= option("low", viewControl.getLowBandwidthSelectedStr(), "BandwidthLow") %>
<% if (viewControl.getShowBandwidthCustom()) { %><%= option("custom", com.obrotro.wi.pageutils.Markup.selectedStr(viewControl.getHighBandwidthSelectedStr() + viewControl.getMediumHighBandwidthSelectedStr() + viewControl.getMediumBandwidthSelectedStr() + viewControl.getLowBandwidthSelectedStr() == ""), "BandwidthCustom") %><% } %>
</select></p>
<% } %>
<% if (viewControl.getShowColorSettings()) { %>
<p><label for="slWindowColor"><%= html(text("WindowColor")) %></label>
<select id="slWindowColor" name="slWindowColor">
<%= option("0", "", "ColorDefault") %>
<%= option("4", viewControl.getColorHighSelectedStr(), "ColorHigh") %>
<%= option("8", viewControl.getColorTrueSelectedStr(), "ColorTrue") %>
</select></p>
<% } %>
<% if (viewControl.getShowAudioSettings()) { %>
<p><label for="slAudio"><%= html(text("Audio")) %></label>
<select id="slAudio" name="slAudio">
<%= option("AudioDefault", "", "AudioDefault") %>
<%= option("AudioOff", viewControl.getAudioOffSelectedStr(), "AudioOff") %>
<%= option("AudioLow", viewControl.getAudioLowSelectedStr(), "AudioLow") %>
<%= option("AudioMedium", viewControl.getAudioMediumSelectedStr(), "AudioMedium") %>
<%= option("AudioHigh", viewControl.getAudioHighSelectedStr(), "AudioHigh") %>
</select></p>
<% } %>
<% if (viewControl.getShowPrinterMapping()) { %><%= checkbox("chkPrinter", viewControl.getPrinterMappingCheckedStr(), "PrinterMapping") %><% } %>
<% if (viewControl.getShowWindowSizeSettings()) { %>
<p><label for="slWindowSize"><%= html(text("WindowSize")) %></label>
<select id="slWindowSize" name="slWindowSize">
<%= option("default", viewControl.getSizeDefaultSelectedStr(), "WindowSizeDefault") %>
<%= option("640x480", viewControl.getSize640x480SelectedStr(), "WindowSize640x480") %>
<%= option("800x600", viewControl.getSize800x600SelectedStr(), "WindowSize800x600") %>
<%= option("1024x768", viewControl.getSize1024x768SelectedStr(), "WindowSize1024x768") %>
<%= option("1280x1024", viewControl.getSize1280x1024SelectedStr(), "WindowSize1280x1024") %>
<%= option("1600x1200", viewControl.getSize1600x1200SelectedStr(), "WindowSize1600x1200") %>
<%= option("seamless", viewControl.getSeamlessSelectedStr(), "WindowSizeSeamless") %>
<%= option("fullscreen", viewControl.getFullscreenSelectedStr(), "WindowSizeFullScreen") %>
<%= option("custom", viewControl.getCustomSelectedStr(), "WindowSizeCustom") %>
<%= option("percent", viewControl.getScreenPercentSelectedStr(), "WindowSizePercent") %>
</select>
<input type="text" id="txtDesiredHRES" name="txtDesiredHRES" size="5" value="<%= html(viewControl.getWindowHRes()) %>"> x
<input type="text" id="txtDesiredVRES" name="txtDesiredVRES" size="5" value="<%= html(viewControl.getWindowVRes()) %>">
<input type="text" id="txtScreenPercent" name="txtScreenPercent" size="3" value="<%= html(viewControl.getScreenPercent()) %>"> %</p>
<% } %>
<% if (viewControl.getShowKeyPassthroughSettings()) { %>
<p><label for="slKeyPassthrough"><%= html(text("KeyPassthrough")) %></label>
<select id="slKeyPassthrough" name="slKeyPassthrough">
<%= option("Local", viewControl.getKeyPassthroughLocalSelectedStr(), "KeyPassthroughLocal") %>
<%= option("Remote", viewControl.getKeyPassthroughRemoteSelectedStr(), "KeyPassthroughRemote") %>
<%= option("FullScreenOnly", viewControl.getKeyPassthroughFullscreenOnlySelectedStr(), "KeyPassthroughFullScreenOnly") %>
</select></p>
<% } %>
<% if (viewControl.getShowVirtualCOMPort()) { %><%= checkbox("chkVirtualCOMPort", com.obrotro.wi.pageutils.Markup.checkedStr(java.lang.Boolean.TRUE.Equals(viewControl.getVirtualCOMPort())), "VirtualCOMPort") %><% } %>
<% if (viewControl.getShowSpecialFolderRedirection()) { %><%= checkbox("chkSpecialFolderRedirection", viewControl.getSpecialFolderRedirectionCheckedStr(), "SpecialFolderRedirection") %><% } %>
<p><button type="submit" id="btnSave" name="submitMode" value="ok"><%= html(text("Save")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
