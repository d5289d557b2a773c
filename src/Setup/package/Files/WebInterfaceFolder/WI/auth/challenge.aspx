<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// A RADIUS server's challenge (its text, escaped by the page) and the answer to it.
ChallengePageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.twofactor.Challenge(c));
	viewControl = (ChallengePageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="challengePage">
<%= layoutTop() %>
<form id="twoFactorForm" method="post" action="challenge.aspx" autocomplete="off">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<p><label for="ID_CHALLENGE_RESPONSE"><%= viewControl.getRadiusChallenge() %></label>
<input type="password" id="ID_CHALLENGE_RESPONSE" name="ID_CHALLENGE_RESPONSE" maxlength="<%= com.obrotro.wi.pageutils.TwoFactorAuth.ID_CHALLENGE_RESPONSE_MAX_LENGTH %>"></p>
<p><button type="submit" id="btnOK" name="submitMode" value="ok"><%= html(text("OK")) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
