/*
 * Drives question-based account self-service through the context factory the ASP platform
 * utilities supply, against a password manager service started on an ephemeral port from
 * users.xml. Each test opens a context for a user and task, answers the questions in order, then
 * unlocks or resets. The tests also fix which exception marks a denied task, a wrong answer, a
 * lockout and an unreachable service.
 */
using System;
using System.IO;
using com.obrotro.wi.accountselfservice;
using com.obrotro.wi.mvc.asp;
using com.obrotro.wi.util;
using StandIn.PasswordManager;
using Xunit;

namespace SelfService.Tests
{
	/// <summary>Account self-service through the factory the pages get, against the password manager stand-in.</summary>
	public class AccountSelfServiceTests : IDisposable
	{
		/// <summary>
		/// Port 0 leaves the choice to the system, so url can only be built after Start.
		/// </summary>
		private readonly PasswordManagerService service = new PasswordManagerService(
			Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "users.xml"), 0);
		private readonly string url;

		public AccountSelfServiceTests()
		{
			service.Start();
			url = "http://127.0.0.1:" + service.Port + "/PasswordManager";
		}

		public void Dispose() { service.Stop(); }

		private QuestionBasedContext Open(string user, AccountTask task)
		{
			// Every context is opened for the EXAMPLE domain with a fresh utilities object.
			return new AspPlatformSpecificUtils().getAccountSSContextFactory().getQuestionBasedContext(url, user, "EXAMPLE", task);
		}

		[Fact]
		public void UnlockAccountAfterAnsweringTheQuestions()
		{
			QuestionBasedContext context = Open("alice", AccountTask.ACCOUNT_UNLOCK);
			// Questions are numbered from 1. The context counts as authenticated only after the
			// last one is answered.
			Assert.Equal(2, context.getQuestionCount());
			Assert.Equal("What was the name of your first pet?", context.getCurrentQuestionText());
			context.answerCurrentQuestion("rex");
			Assert.False(context.isUserAuthenticated());
			Assert.Equal(2, context.getCurrentQuestionNumber());
			Assert.Equal("In which town were you born?", context.getCurrentQuestionText());
			context.answerCurrentQuestion("Springfield");
			Assert.True(context.isUserAuthenticated());
			context.unlockAccount();
			// no longer locked out: a second unlock is denied
			Assert.Throws<TaskDeniedException>(() => context.unlockAccount());
		}

		[Fact]
		public void ResetPasswordRefusesAWrongAnswerAndAnInvalidPassword()
		{
			QuestionBasedContext context = Open("bob", AccountTask.PASSWORD_RESET);
			// A reset before any answer is denied rather than treated as a wrong answer.
			Assert.Throws<TaskDeniedException>(() => context.resetPassword("New-pass22"));
			IncorrectAnswerException wrong = Assert.Throws<IncorrectAnswerException>(() => context.answerCurrentQuestion("red"));
			// A wrong answer uses one attempt but keeps the same question current.
			Assert.Equal(2, wrong.getAttemptsRemaining());
			Assert.Equal(1, context.getCurrentQuestionNumber());
			foreach (string answer in new[] { "Blue", "Smith", "Everest" })
			{
				context.answerCurrentQuestion(answer);
			}
			Assert.True(context.isUserAuthenticated());
			// Each refused password leaves the authenticated context usable, as the successful
			// reset below shows.
			Assert.Throws<InvalidNewPasswordException>(() => context.resetPassword("bob-Pass22"));
			Assert.Throws<InvalidNewPasswordException>(() => context.resetPassword("short1A"));
			// bob has not registered for key recovery: the reset still succeeds
			context.resetPassword("New-pass22");
		}

		[Fact]
		public void LockoutAfterTooManyWrongAnswers()
		{
			QuestionBasedContext context = Open("alice", AccountTask.PASSWORD_RESET);
			// The first two wrong answers report IncorrectAnswerException; the third reports a
			// lockout instead.
			Assert.Throws<IncorrectAnswerException>(() => context.answerCurrentQuestion("Fido"));
			Assert.Throws<IncorrectAnswerException>(() => context.answerCurrentQuestion("Fido"));
			Assert.Throws<UserLockedOutException>(() => context.answerCurrentQuestion("Fido"));
			// The lockout outlives the context: opening another task for the same user fails too.
			Assert.Throws<UserLockedOutException>(() => Open("alice", AccountTask.ACCOUNT_UNLOCK));
		}

		[Fact]
		public void OpeningIsRefusedForUnknownUsersUnconfiguredTasksAndUnregisteredUsers()
		{
			Assert.Throws<TaskDeniedException>(() => Open("nobody", AccountTask.ACCOUNT_UNLOCK));
			Assert.Throws<TaskDeniedException>(() => Open("bob", AccountTask.ACCOUNT_UNLOCK));
			Assert.Throws<TaskDeniedException>(() => Open("dave", AccountTask.ACCOUNT_UNLOCK));
			Assert.Throws<UserLockedOutException>(() => Open("carol", AccountTask.ACCOUNT_UNLOCK));
			// With the service stopped, opening must fail with the bad-URL message key rather than
			// a denial.
			service.Stop();
			ServiceCommunicationException down = Assert.Throws<ServiceCommunicationException>(() => Open("alice", AccountTask.ACCOUNT_UNLOCK));
			Assert.Equal(Context.MSGKEY_CPM_SERVICE_BAD_URL, down.getMessageKey());
		}
	}
}
