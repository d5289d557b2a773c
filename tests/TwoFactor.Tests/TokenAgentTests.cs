/*
 * Writes the user tables of two token agents into a temporary folder and points ACECLNT_USERS and
 * SAFEWORD_USERS at them. The tests then drive the authenticators through passcode checks,
 * next-tokencode and new-PIN prompts, password caching across instances, and a four-argument check
 * with a group and client address.
 */
using System;
using System.IO;
using System.Reflection;
using com.obrotro.authenticators;
using Xunit;

namespace TwoFactor.Tests
{
	/// <summary>SecurID and SafeWord through the authenticators of com.obrotro.authenticators against the agents' stand-ins.</summary>
	public class TokenAgentTests : IDisposable
	{
		private readonly string dir = Path.Combine(Path.GetTempPath(), "twofactor-" + Guid.NewGuid().ToString("N"));

		public TokenAgentTests()
		{
			Directory.CreateDirectory(dir);
			// Each row is name, PIN and tokencode, then an optional mode and its value; the
			// passcode sent is PIN followed by tokencode, so 1234 and 567890 give 1234567890.
			File.WriteAllLines(Path.Combine(dir, "aceclnt.users"), new[] {
				"# name pin tokencode mode value password",
				"alice 1234 567890",
				"bob 1111 222222 next 333333",
				"carol 2222 444444 newpin",
				"dave 3333 555555 either 8642",
				"erin 4444 666666 system 9753" });
			File.WriteAllLines(Path.Combine(dir, "safeword.users"), new[] { "frank CORP 424242", "gina * 777777 expired" });
			// Environment variables are process-wide; each test instance sets them again to its
			// own folder.
			Environment.SetEnvironmentVariable("ACECLNT_USERS", Path.Combine(dir, "aceclnt.users"));
			Environment.SetEnvironmentVariable("SAFEWORD_USERS", Path.Combine(dir, "safeword.users"));
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		[Fact]
		public void SecurIDPasscodeIsAcceptedOrRefusedAndTheNextTokencodeIsAsked()
		{
			Assert.Equal("SUCCESS", new SecurIDAuthenticator().Authenticate("alice", "1234567890"));
			Assert.Equal("INVALID", new SecurIDAuthenticator().Authenticate("alice", "1234000000"));
			Assert.Equal("INVALID", new SecurIDAuthenticator().Authenticate("nobody", "1234567890"));
			SecurIDAuthenticator bob = new SecurIDAuthenticator();
			// The same object has to answer the prompt, because NextTokencode continues the
			// exchange that Authenticate left open.
			Assert.Equal("NEXT_TOKENCODE", bob.Authenticate("bob", "1111222222"));
			Assert.Equal("SUCCESS", bob.NextTokencode("333333"));
			// The agent's server now expects the new tokencode.
			Assert.Equal("SUCCESS", new SecurIDAuthenticator().Authenticate("bob", "1111333333"));
		}

		[Fact]
		public void SecurIDNewPinIsChosenByTheUserOrGivenByTheSystem()
		{
			SecurIDAuthenticator carol = new SecurIDAuthenticator();
			Assert.Equal("CHANGE_PIN_USER", carol.Authenticate("carol", "2222444444"));
			Assert.Equal("SUCCESS", carol.ChangePIN("5678"));
			Assert.Equal("SUCCESS", new SecurIDAuthenticator().Authenticate("carol", "5678444444"));

			Assert.Equal("CHANGE_PIN_EITHER", new SecurIDAuthenticator().Authenticate("dave", "3333555555"));

			SecurIDAuthenticator erin = new SecurIDAuthenticator();
			Assert.Equal("CHANGE_PIN_SYSTEM", erin.Authenticate("erin", "4444666666"));
			// In system mode the offered PIN is the row's value column, 9753 here, and handing it
			// back to ChangePIN completes the change.
			Assert.Equal("9753", erin.GetSystemPIN());
			Assert.Equal("SUCCESS", erin.ChangePIN(erin.GetSystemPIN()));
			// Without an open session there is no PIN to change.
			Assert.Equal("FAILED", erin.ChangePIN("1357"));
		}

		[Fact]
		public void PasswordIntegrationCachesTheLoginPasswordWithTheToken()
		{
			// The first login finds nothing cached, so getPassword gives an empty string;
			// setPassword then stores one before this instance is disposed.
			PasswordCachingSecurIDAuthenticator first = new PasswordCachingSecurIDAuthenticator();
			Assert.Equal("SUCCESS", first.Authenticate("alice", "1234567890"));
			Assert.Equal("", first.getPassword("alice"));
			first.setPassword("alice", "Pa55 word");
			first.Dispose();

			PasswordCachingSecurIDAuthenticator second = new PasswordCachingSecurIDAuthenticator();
			// A fresh instance refuses getPassword until Authenticate has succeeded on it, then
			// returns the password the first instance stored.
			Assert.Throws<AuthenticatorInitializationException>(() => second.getPassword("alice"));
			Assert.Equal("SUCCESS", second.Authenticate("alice", "1234567890"));
			Assert.Equal("Pa55 word", second.getPassword("alice"));
			second.Dispose();
		}

		[Fact]
		public void SafewordPasscodeIsAcceptedOrRefused()
		{
			// As ASP.NET loads the site's bin assemblies, where the agent's stand-in lies.
			Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SafeWordAgent.dll"));
			// Arguments are user, the row's second column, passcode and client address; the second
			// column matches regardless of case, while a wrong passcode, another value there or a
			// row marked expired is refused.
			Assert.Equal("SUCCESS", new SafewordAuthenticator().Authenticate("frank", "corp", "424242", "127.0.0.1"));
			Assert.Equal("INVALID", new SafewordAuthenticator().Authenticate("frank", "CORP", "424243", "127.0.0.1"));
			Assert.Equal("INVALID", new SafewordAuthenticator().Authenticate("frank", "OTHER", "424242", "127.0.0.1"));
			Assert.Equal("INVALID", new SafewordAuthenticator().Authenticate("gina", "", "777777", "127.0.0.1"));
		}
	}
}
