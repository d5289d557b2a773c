using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using TestSupport;
using Xunit;

namespace Site.Tests
{
	/// <summary>
	/// The jobs of a site that allows account self-service and password changes (scripts/serve-site
	/// with SITE_SELF_SERVICE=On, in its full layout): unlock an account and reset a password at the
	/// password manager (stubs/passwordmanager/site-users.xml: alice's account is locked, bob may
	/// reset his password), change an expired password at logon (bob) and a password in the site
	/// (alice), the expiry warning (carol's password expires in 3 days), the messages before and
	/// after logon, and the language chosen before logon.
	/// </summary>
	public class AccountSiteTests : IClassFixture<AccountSiteTests.Site>
	{
		public sealed class Site : IDisposable
		{
			public readonly ServedSite Served;

			public Site()
			{
				// the site's own self-signed certificate
				ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
				Served = new ServedSite("SITE_SELF_SERVICE=On", "SITE_PASSWORD_MANAGER_PORT=" + FarmTestSupport.FreePort());
				File.AppendAllText(Served.ConfFile, "UserInterfaceMode=Advanced\n");
			}

			public void Dispose()
			{
				Served.Dispose();
			}
		}

		private readonly ServedSite site;

		public AccountSiteTests(Site site)
		{
			this.site = site.Served;
		}

		private Browser LogOn(string user, string password)
		{
			return new Browser(site).LogOn(user, password);
		}

		/// <summary> From the logon page's self-service link to the security questions of the task.</summary>
		private Browser StartSelfService(string task, string user)
		{
			Browser b = new Browser(site).Get("/auth/login.aspx").Follow("accountSSLink");
			Assert.Equal("/auth/account_ss_entry.aspx", b.Url.AbsolutePath);
			b.Submit("taskselection=" + task + "&submitMode=ok");
			b.Submit("user=" + user + "&domain=TESTDOM&submitMode=ok");
			Assert.Equal("/auth/account_ss_qba.aspx", b.Url.AbsolutePath);
			return b;
		}

		[Fact]
		public void UnlockAccount_AfterAnsweringTheSecurityQuestion()
		{
			Browser b = StartSelfService("AccountUnlock", "alice");
			Assert.Contains("<p id=\"question\">What was the name of your first pet?</p>", b.Text);
			b.Submit("answer=rex&submitMode=ok");
			Assert.Equal("/auth/account_ss_unlock.aspx", b.Url.AbsolutePath);
			Assert.Contains("Your account has been unlocked.", b.Text);
			b.Submit("submitMode=ok");
			Assert.Equal("/auth/login.aspx", b.Url.AbsolutePath);
		}

		[Fact]
		public void ResetPassword_AfterAnsweringTheSecurityQuestions_AWrongAnswerIsRefused()
		{
			Browser b = StartSelfService("AccountPasswordReset", "bob");
			b.Submit("answer=red&submitMode=ok");
			Assert.Equal("The answer is wrong. Try again.", b.Feedback);
			Assert.Contains("Question 1 of 2", b.Text);
			b.Submit("answer=Blue&submitMode=ok");
			b.Submit("answer=smith&submitMode=ok");
			Assert.Equal("/auth/account_ss_reset.aspx", b.Url.AbsolutePath);
			b.Submit("passwordNew=New-pass22&passwordConfirm=New-pass22&submitMode=ok");
			Assert.Contains("Your password has been reset.", b.Text);
			Assert.Equal("/auth/login.aspx", b.Follow("btnFinish").Url.AbsolutePath);
		}

		[Fact]
		public void ExpiredPassword_ChangedAtLogon_NewPasswordsThatDifferAreRefused()
		{
			Browser b = LogOn("bob", "bob-pw1");
			Assert.Equal("/auth/changepassword.aspx", b.Url.AbsolutePath);
			b.Submit("password=bob-pw1&passwordNew=bob-pw2&passwordConfirm=bob-pw3&submitMode=ok");
			Assert.Equal("The new passwords differ. Type them again.", b.Feedback);
			b.Submit("password=bob-pw1&passwordNew=bob-pw2&passwordConfirm=bob-pw2&submitMode=ok");
			Assert.Equal("/site/changepassword.aspx", b.Url.AbsolutePath);
			Assert.Contains("Your password has been changed.", b.Text);
			b.Submit("submitMode=confirm");
			Assert.Contains("Logged on as: bob", b.Text);
		}

		[Fact]
		public void ChangePassword_InTheSite()
		{
			Browser b = LogOn("alice", "alice-pw1").Follow("navChangePassword");
			b.Submit("password=alice-pw1&passwordNew=alice-pw2&passwordConfirm=alice-pw2&submitMode=ok");
			Assert.Contains("Your password has been changed.", b.Text);
			Assert.Equal("/site/default.aspx", b.Submit("submitMode=confirm").Url.AbsolutePath);
			Assert.Contains("Logged on as: alice", LogOn("alice", "alice-pw2").Text);
		}

		[Fact]
		public void ExpiryWarning_AfterLogon_LeadsToThePasswordChange()
		{
			Browser b = LogOn("carol", "carol-pw1");
			Assert.Equal("/site/passwordExpiryWarn.aspx", b.Url.AbsolutePath);
			Assert.Contains("Your password expires in 3 days. Change it now?", b.Text);
			Assert.Equal("/site/changepassword.aspx", b.Submit("submitMode=ok").Url.AbsolutePath);
		}

		/// <summary> The Messages link counts the waiting messages: the missing client's, and carol's password expiry.</summary>
		[Fact]
		public void WaitingExpiryMessage_CountedOnTheMessagesLink()
		{
			Assert.Contains(">Messages (1)</a>", LogOn("hank", "hank-pw1").Text);
			Browser b = LogOn("carol", "carol-pw1").Submit("submitMode=cancel");
			Assert.Contains("<a id=\"navMessages\" class=\"navButtonWarning\" href=\"messages.aspx\">Messages (2)</a>", b.Text);
		}

		/// <summary> The change password link of the account settings leads back there.</summary>
		[Fact]
		public void ChangePassword_FromTheAccountSettings_ReturnsThere()
		{
			Browser b = LogOn("frank", "frank-pw1").Follow("navSettings").Follow("accountSettings").Follow("changePassword");
			b.Submit("password=frank-pw1&passwordNew=frank-pw2&passwordConfirm=frank-pw2&submitMode=ok");
			Assert.Contains("Your password has been changed.", b.Text);
			Assert.Equal("/site/accountSettings.aspx", b.Submit("submitMode=confirm").Url.AbsolutePath);
		}

		[Fact]
		public void MessagesBeforeAndAfterLogon()
		{
			site.WithConf("PreLoginMessageTitle=Notice\nPreLoginMessageText=Authorised users only.\nPreLoginMessageButton=I agree\n", () =>
			{
				Browser b = new Browser(site).Get("/auth/login.aspx");
				Assert.Equal("/auth/preLoginMessage.aspx", b.Url.AbsolutePath);
				Assert.Contains("<p id=\"preLoginMessageText\">Authorised users only.</p>", b.Text);
				Assert.Contains("id=\"loginForm\"", b.Submit("").Text);
				Assert.Contains("<li class=\"message Warning\"><p>No client to start your applications with was found on this device.</p></li>", b.Follow("navMessages").Text);

				b = b.Get("login.aspx").Submit("LoginType=Explicit&user=carol&password=carol-pw1&domain=TESTDOM");
				b = b.Submit("submitMode=cancel").Follow("navMessages");
				Assert.Equal("/site/messages.aspx", b.Url.AbsolutePath);
				Assert.Contains("<li class=\"message Warning\">Your password expires in 3 days. <a id=\"chgPwdLink\"", b.Text);
			});
		}

		/// <summary> The Java client's parts chosen before logon (the site's client is Java) stay when the settings are saved again.</summary>
		[Fact]
		public void LogonSettings_WithTheJavaClient_KeepItsPackages()
		{
			site.WithConf("LaunchClients=Ica-Java\nAllowCustomizeJavaClientPackages=On\n", () =>
			{
				Browser b = new Browser(site).Get("/auth/login.aspx").Follow("navLoginSettings");
				b.Submit("chkJICAAudio=On&chkJICAPrinter=On&submitMode=ok");
				string[] packages = Regex.Matches(b.Follow("navLoginSettings").Text, "name=\"(chkJICA\\w+)\" value=\"On\" checked").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
				Assert.Equal(new[] { "chkJICAAudio", "chkJICAPrinter" }, packages);
				// saved again as the browser sends the form, with the boxes checked
				b.Submit(string.Join("=On&", packages) + "=On&submitMode=ok");
				Assert.Contains("name=\"chkJICAPrinter\" value=\"On\" checked", b.Follow("navLoginSettings").Text);
			});
		}

		[Fact]
		public void LanguageChosenBeforeLogon()
		{
			Browser b = new Browser(site).Get("/auth/login.aspx").Follow("navLoginSettings");
			Assert.Contains(">Deutsch</option>", b.Text);
			b.Submit("slLanguage=de&submitMode=ok");
			Assert.Equal("/auth/login.aspx", b.Url.AbsolutePath);
			Assert.Contains("<html lang=\"de\">", b.Text);
			Assert.Contains("value=\"Anmelden\"", b.Text);
		}
	}

	/// <summary>
	/// Logon through the gateway (scripts/serve-site with SITE_AUTH_POINT=AccessGateway; the
	/// gateway's authentication service stand-in with stubs/gatewayauth/site-sessions.xml, where
	/// alice has the gateway sessions AGSESSION-SITE1 and AGSESSION-SITE2, and AGSESSION-SITE3 without
	/// a domain), explicit and with a smart card, and logoff from the gateway and from the site. The
	/// site's farm trusts the site's requests, since a smart card logon at the gateway passes no
	/// password.
	/// </summary>
	public class GatewaySiteTests : IClassFixture<GatewaySiteTests.Site>
	{
		public sealed class Site : IDisposable
		{
			private readonly string farm = Path.GetTempFileName();
			public readonly ServedSite Served;

			public Site()
			{
				File.WriteAllText(farm, File.ReadAllText(Path.Combine(ServedSite.Bin, "site-farm.xml")).Replace("<Farm name=\"Farm1\">", "<Farm name=\"Farm1\" trust-requests=\"true\">"));
				Served = new ServedSite("SITE_AUTH_POINT=AccessGateway", "SITE_GATEWAY_PORT=" + FarmTestSupport.FreePort(), "SITE_FARM_DATA=" + farm);
			}

			public void Dispose()
			{
				Served.Dispose();
				File.Delete(farm);
			}
		}

		private readonly ServedSite site;

		public GatewaySiteTests(Site site)
		{
			this.site = site.Served;
		}

		private static string Param(string name, string value)
		{
			return name + "=\"" + Convert.ToBase64String(Encoding.UTF8.GetBytes(value)) + "\"";
		}

		[Fact]
		public void SingleSignOnThroughTheGateway_AndItsLogoff()
		{
			Browser b = new Browser(site).Get("/auth/login.aspx");
			Assert.Equal("/auth/agesso.aspx", b.Url.AbsolutePath);
			Match challenge = Regex.Match(b.Headers["WWW-Authenticate"], "^ObrotroAGBasic password_required=\"yes\";logout_url=\"(agelogout.aspx\\?ticket=\\w+)\"$");
			Assert.True(challenge.Success, b.Headers["WWW-Authenticate"]);

			// the gateway answers with the user's credentials and its session
			string credentials = "ObrotroAGBasic " + Param("username", "alice") + ";" + Param("domain", "TESTDOM") + ";"
				+ Param("password", "alice-pw1") + ";" + Param("AGESessionId", "AGSESSION-SITE1");
			b.Authorization = credentials;
			Assert.Contains("Logged on as: alice", b.Get("agesso.aspx").Text);
			// the user logs off at the gateway: the gateway calls the logout address without the user's cookies
			new Browser(site).Get("/auth/" + challenge.Groups[1].Value);
			b.Authorization = null;
			Assert.Equal("/auth/agesso.aspx", b.Get("/site/default.aspx").Url.AbsolutePath);

			// logging off in the site ends the gateway session too: the gateway may not sign on with it again
			b.Authorization = credentials;
			Assert.Contains("Logged on as: alice", b.Get("agesso.aspx").Text);
			Assert.Contains("id=\"closeWindow\"", b.Follow("navLogout").Text);
			Assert.Equal("You could not be logged on through the gateway.", b.Get("/auth/login.aspx").Text);
		}

		/// <summary> A user the gateway names without a domain: logging off in the site ends the gateway session too.</summary>
		[Fact]
		public void LogoffWithoutDomainEndsTheGatewaySession()
		{
			Browser b = new Browser(site).Get("/auth/login.aspx");
			b.Authorization = "ObrotroAGBasic " + Param("username", "alice") + ";" + Param("domain", "") + ";"
				+ Param("password", "alice-pw1") + ";" + Param("AGESessionId", "AGSESSION-SITE3");
			Assert.Contains("Logged on as: alice", b.Get("agesso.aspx").Text);
			b.Follow("navLogout");
			Assert.Equal("You could not be logged on through the gateway.", b.Get("/auth/login.aspx").Text);
		}

		/// <summary> The gateway's smart card logon: its user is logged on, and launches with the smart card.</summary>
		[Fact]
		public void SmartCardSignOnThroughTheGateway_LaunchesWithTheSmartCard()
		{
			site.WithConf("AGAuthenticationMethod=SmartCard\n", () =>
			{
				Browser b = new Browser(site).Get("/auth/login.aspx");
				b.Authorization = "ObrotroAGBasic " + Param("username", "alice") + ";" + Param("domain", "TESTDOM") + ";" + Param("AGESessionId", "AGSESSION-SITE2");
				Assert.Contains("Logged on as: alice", b.Get("agesso.aspx").Text);
				b.Get("default.aspx?CTX_CurrentFolder=%5COffice%5CEditors").Follow("Obrotro_002EMPS_002EApp_003AFarm1_002ENotepad");
				Assert.Contains("\r\nUseSmartCard=On\r\n", b.Get(Regex.Match(b.Text, "document.location.replace\\('([^']*)'\\)").Groups[1].Value).Text);
			});
		}
	}
}
