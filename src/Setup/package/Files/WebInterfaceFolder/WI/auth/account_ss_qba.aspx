<%@ Page Language="C#" %>
<%@ Import Namespace="com.obrotro.wi.controls" %>
<!-- #include virtual="~/App_Data/serverscripts/include.aspxf" -->
<script runat="server">
// Account self-service: one security question at a time, with the answer (and its confirmation
// where the password manager asks for one).
AccountSSQuestionPageControl viewControl;

void Page_Load(object sender, EventArgs e)
{
	runPage(c => new com.obrotro.wi.pages.auth.AccountSSQBA(c));
	viewControl = (AccountSSQuestionPageControl) control("viewControl");
}
</script>
<!DOCTYPE html>
<html lang="<%= wiContext.getCurrentLocale().getLanguage() %>">
<head>
<%= layoutHead() %>
</head>
<body class="dialogPage">
<%= layoutTop() %>
<form id="accountSSQuestionForm" method="post" action="account_ss_qba.aspx" autocomplete="off">
<input type="hidden" name="<%= com.obrotro.wi.pageutils.SessionToken.ID_FORM %>" value="<%= com.obrotro.wi.pageutils.SessionToken.get(wiContext) %>">
<p id="questionNumber"><%= html(wiContext.getString("QuestionNumber", new object[] { viewControl.getQuestionNumber(), viewControl.getTotalQuestionCount() })) %></p>
<p id="question"><%= html(viewControl.getQuestionText()) %></p>
<p><label id="lblAnswer" class="<%= viewControl.getLabelClass("lblAnswer") %>" for="answer"><%= html(text("Answer")) %></label>
<input type="<%= viewControl.getAnswerFieldType() %>" id="answer" name="answer"></p>
<% if (viewControl.getShowConfirmationField()) { %>
<p><label for="answerConfirm"><%= html(text("ConfirmAnswer")) %></label>
<input type="<%= viewControl.getAnswerFieldType() %>" id="answerConfirm" name="answerConfirm"></p>
<% } %>
<p><button type="submit" id="btnOK" name="submitMode" value="ok"><%= html(text(viewControl.continueButtonLabelKey)) %></button>
<button type="submit" id="btnCancel" name="submitMode" value="cancel"><%= html(text("Cancel")) %></button></p>
</form>
<%= layoutBottom() %>
</body>
</html>
