/*
 * Tests the served site's two-factor logon flows, each test using fresh browsers against one site
 * that the Site fixture starts for the whole class with RADIUS chosen. The fixture hands the site
 * a UDP port for RADIUS, and the tests reach the SecurID and SafeWord paths by running their
 * checks inside site.WithConf with a method line. LogOn adds the passcode to an ordinary logon,
 * and Ok submits the current page's form with its fields, so a flow is a chain of logon, page
 * check and OK.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using TestSupport;
using Xunit;

namespace Site.Tests
{
	/// <summary>
	/// Two-factor logon through the served site (scripts/serve-site with SITE_TWO_FACTOR=RADIUS): the
	/// passcode after the password, a RADIUS challenge, the next tokencode and new PINs with the
	/// RADIUS stand-in's users (stubs/radiusserver/users.txt: alice, frank a challenge, hank a next
	/// tokencode, carol, dave and erin a new PIN), and the SecurID and SafeWord agents' stand-ins
	/// (the site's method switched to them; alice's passcodes 1234567890 and 567890).
	/// </summary>
	public class TwoFactorSiteTests : IClassFixture<TwoFactorSiteTests.Site>
	{
		public sealed class Site : IDisposable
		{
			/// <summary>
			/// The RADIUS port is the one the operating system gave a briefly bound loopback
			/// socket, passed to the site as SITE_RADIUS_PORT.
			/// </summary>
			public readonly ServedSite Served = new ServedSite("SITE_TWO_FACTOR=RADIUS", "SITE_RADIUS_PORT=" + FreeUdpPort());

			public void Dispose()
			{
				Served.Dispose();
			}

			private static int FreeUdpPort()
			{
				// Binding to port 0 lets the system pick an unused port, and the using block
				// closes the socket before the number is returned.
				using (UdpClient u = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
				{
					return ((IPEndPoint) u.Client.LocalEndPoint).Port;
				}
			}
		}

		private readonly ServedSite site;

		public TwoFactorSiteTests(Site site)
		{
			this.site = site.Served;
		}

		private Browser LogOn(string user, string password, string passcode)
		{
			// The passcode travels as one more form field, so the string starts with & to join the
			// fields LogOn already sends.
			return new Browser(site).LogOn(user, password, "&passcode=" + passcode);
		}

		/// <summary> OK on the page's form (with its session token) and the fields.</summary>
		private static Browser Ok(Browser b, string form)
		{
			// The fields follow submitMode=ok, so an empty form string sends only the OK choice,
			// which the warning and system PIN pages take.
			return b.Submit("submitMode=ok&" + form);
		}

		[Fact]
		public void RadiusLogon_PasswordAndPasscode_AWrongPasscodeShowsTheError()
		{
			// A wrong passcode leaves the user on the logon page with the error; the right one,
			// 1234567890, reaches the site's home page.
			Browser wrong = LogOn("alice", "alice-pw1", "1234000000");
			Assert.Equal("/auth/login.aspx", wrong.Url.AbsolutePath);
			Assert.StartsWith("The user name or passcode is wrong. Try again.", wrong.Feedback);

			Browser b = LogOn("alice", "alice-pw1", "1234567890");
			Assert.Equal("/site/default.aspx", b.Url.AbsolutePath);
			Assert.Contains("Logged on as: alice", b.Text);
		}

		[Fact]
		public void RadiusChallenge_ShowsTheServersPromptAndTakesTheAnswer()
		{
			Browser b = LogOn("frank", "frank-pw1", "5555777777");
			Assert.Equal("/auth/challenge.aspx", b.Url.AbsolutePath);
			Assert.Contains("<label for=\"ID_CHALLENGE_RESPONSE\">Enter the response code.</label>", b.Text);
			Assert.Contains("Logged on as: frank", Ok(b, "ID_CHALLENGE_RESPONSE=2468").Text);
		}

		[Fact]
		public void NextTokencode_AskedForAndTaken()
		{
			Browser b = LogOn("hank", "hank-pw1", "6666888888");
			Assert.Equal("/auth/next_tokencode.aspx", b.Url.AbsolutePath);
			// In form encoding + is a space, so the tokencode is blank and the page asks again
			// before 999999 is taken.
			Assert.Equal("Enter the tokencode.", Ok(b, "tokencode=+").Feedback);
			Assert.Contains("Logged on as: hank", Ok(b, "tokencode=999999").Text);
		}

		[Fact]
		public void NewPin_ChosenByTheUser_BothEntriesMustMatch()
		{
			Browser b = LogOn("carol", "x", "2222444444");
			Assert.Equal("/auth/change_pin_user.aspx", b.Url.AbsolutePath);
			// PINs 5678 and 5679 differ and are refused; matching entries end on the logon page,
			// so the new PIN needs a fresh logon.
			Assert.Equal("The PINs do not match.", Ok(b, "PIN1=5678&PIN2=5679").Feedback);
			Ok(b, "PIN1=5678&PIN2=5678");
			Assert.Equal("/auth/login.aspx", b.Url.AbsolutePath);
			Assert.StartsWith("Your PIN has been changed. Log on with your new PIN.", b.Feedback);
		}

		[Fact]
		public void NewPin_EitherChoice_TheUsersOwn()
		{
			Browser b = LogOn("dave", "x", "3333555555");
			Assert.Equal("/auth/change_pin_either.aspx", b.Url.AbsolutePath);
			Assert.Equal("/auth/change_pin_user.aspx", Ok(b, "type=USER").Url.AbsolutePath);
			Assert.StartsWith("Your PIN has been changed.", Ok(b, "PIN1=abcd12&PIN2=abcd12").Feedback);
		}

		[Fact]
		public void NewPin_GivenByTheSystem_ShownThenTaken()
		{
			Browser b = LogOn("erin", "x", "4444666666");
			Assert.Equal("/auth/change_pin_warning.aspx", b.Url.AbsolutePath);
			// OK on the warning page leads to the page that shows the system's PIN.
			Ok(b, "");
			Assert.Equal("/auth/change_pin_system.aspx", b.Url.AbsolutePath);
			Assert.Contains("<strong id=\"systemPin\">9753</strong>", b.Text);
			Assert.StartsWith("Your PIN has been changed.", Ok(b, "").Feedback);
		}

		[Fact]
		public void SecurIDLogon_WrongPasscodeRefused()
		{
			site.WithConf("TwoFactorAuthenticationMethod=SecurID\n", () =>
			{
				Assert.StartsWith("The user name or passcode is wrong.", LogOn("alice", "alice-pw1", "1234000000").Feedback);
				Assert.Contains("Logged on as: alice", LogOn("alice", "alice-pw1", "1234567890").Text);
			});
		}

		[Fact]
		public void SecurIDPasswordIntegration_ThePasswordAskedOnceThenCached()
		{
			site.WithConf("TwoFactorAuthenticationMethod=SecurID\nSecurIDPasswordIntegration=On\n", () =>
			{
				// With password integration an empty password sends the user to the password page
				// once; the second logon, also with an empty password, succeeds.
				Browser b = LogOn("alice", "", "1234567890");
				Assert.Equal("/auth/password_challenge.aspx", b.Url.AbsolutePath);
				Assert.StartsWith("Enter your domain password once", b.Feedback);
				Assert.Contains("Logged on as: alice", Ok(b, "PASSWORD_CHALLENGE=alice-pw1").Text);
				Assert.Contains("Logged on as: alice", LogOn("alice", "", "1234567890").Text);
			});
		}

		[Fact]
		public void SafeWordLogon_WrongPasscodeRefused()
		{
			site.WithConf("TwoFactorAuthenticationMethod=SafeWord\n", () =>
			{
				// SafeWord's passcodes here are six digits: 424242 is refused and 567890 is taken.
				Assert.StartsWith("The user name or passcode is wrong.", LogOn("alice", "alice-pw1", "424242").Feedback);
				Assert.Contains("Logged on as: alice", LogOn("alice", "alice-pw1", "567890").Text);
			});
		}
	}
}
