using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace SiteSessions.Tests
{
	/// <summary>
	/// The site's session, delayed launch and settings jobs, as a user does them through the site
	/// that scripts/serve-site serves (one start for all, farm stand-in data farm.xml: one user a
	/// test). The site's administrator has turned on workspace control, the settings it offers
	/// and shortcut (passthrough) URLs, and offers the remote desktop client and a streaming client
	/// package.
	/// </summary>
	public class SiteSessionsTests : IClassFixture<SiteSessionsTests.ServedSite>
	{
		private const string NOTEPAD = "Obrotro.MPS.App%3AFarm1.Notepad";
		private readonly ServedSite site;

		public SiteSessionsTests(ServedSite site)
		{
			this.site = site;
		}

		/// <summary>The navigation bar's Reconnect link loads reconnect.aspx (in the hidden
		/// reconnect frame): a frame a session, which its script points at the session's launch
		/// file once the blank page it starts with has loaded.</summary>
		[Fact]
		public void Reconnect_FromTheNavigationBar_GivesTheSessionsLaunchFile()
		{
			Browser carol = site.LogOn("carol");
			Assert.Contains("name=\"" + Regex.Match(carol.Page, "id=\"navReconnect\"[^>]* target=\"([^\"]+)\"").Groups[1].Value + "\"", carol.Page);
			string frames = carol.Follow("navReconnect");
			Assert.Contains("src=\"javascript.aspx", frames);
			AssertScriptDefines(carol, frames, "addCurrentTimeToWindowLocation", "addPageLoadTimeToURL");
			Assert.Contains("<body></body>", carol.Get("/html/dummy.html"));
			string launch = Regex.Match(frames, @"'(launch\.aspx\?CTX_Application=[^']*)'").Groups[1].Value;
			Assert.Contains("Obrotro.MPS.Session", launch);
			string ica = carol.Get("/site/" + launch);
			Assert.Contains("[Notepad]", ica);
			Assert.Contains("Address=localhost:1494", ica);
		}

		/// <summary>With the reconnect button set to disconnected sessions, a running session
		/// is offered only after "disconnect all", which also logs the user off.</summary>
		[Fact]
		public void DisconnectAll_LeavesTheSessionsToReconnect()
		{
			Browser frank = site.LogOn("frank");
			frank.PostForm("/site/connectionSettings.aspx", "submitMode=ok&chkReconnectButton=On&slReconnectButton=Disconnected");
			Assert.Contains("[Notepad]", frank.Get("/site/launch.aspx?CTX_Application=" + NOTEPAD));
			Assert.Contains("NoAppToReconnect", frank.Get("/site/reconnect.aspx?CTX_Token=" + frank.Token));
			frank.Get("/site/default.aspx");
			Assert.Contains("You have logged off", frank.Follow("navDisconnect"));
			frank = site.LogOn("frank", frank);
			Assert.Contains("<frame ", frank.Get("/site/reconnect.aspx?CTX_Token=" + frank.Token));
		}

		/// <summary>Logging off ends the user's sessions, unless the account settings say not to.</summary>
		[Fact]
		public void Logout_LogsOffTheSessions_AsTheAccountSettingsSay()
		{
			Browser grace = site.LogOn("grace");
			grace.PostForm("/site/accountSettings.aspx", "submitMode=ok&chkReconnectAtLogin=On&slReconnectLogin=Disconnected");
			grace.Get("/site/launch.aspx?CTX_Application=" + NOTEPAD);
			Assert.Contains("You have logged off", grace.Get("/site/logout.aspx?CTX_Token=" + grace.Token));
			grace = site.LogOn("grace", grace);
			Assert.Contains("<frame ", grace.Get("/site/reconnect.aspx?CTX_Token=" + grace.Token));

			grace.PostForm("/site/accountSettings.aspx", "submitMode=ok&chkReconnectAtLogin=On&slReconnectLogin=Disconnected&chkLogoff=On");
			grace.Get("/site/logout.aspx?CTX_Token=" + grace.Token);
			grace = site.LogOn("grace", grace);
			Assert.Contains("NoAppToReconnect", grace.Get("/site/reconnect.aspx?CTX_Token=" + grace.Token));
		}

		/// <summary>The restart link of a desktop in the resource list asks first (the site's
		/// script), then restarts it: the list's retry frame powers it off through the farm (its
		/// session ends).</summary>
		[Fact]
		public void RestartDesktop_FromTheResourceList_PowersItOffThroughTheFarm()
		{
			Browser dave = site.LogOn("dave");
			string list = dave.Page, restart = "restart_Obrotro_002EMPS_002EDesktop_003AFarm1_002EOfficeDesktop";
			Assert.Contains("showLightboxWithMessage(this,'Restart Office desktop?'", Regex.Match(list, "id=\"" + restart + "\"[^>]*").Value);
			Assert.Contains("Office desktop is restarting", dave.Follow(restart));
			string timer = Regex.Match(dave.Follow("retryFrame"), "src=\"(delayLaunchTimer[^\"]*)\"").Groups[1].Value;
			string retry = Regex.Match(dave.Get("/site/" + timer), "url=(retry[^\"]*)\"").Groups[1].Value;
			Assert.Contains("self.location.replace(\"delayLaunchTimer.aspx", dave.Get("/site/" + WebUtility.HtmlDecode(retry)));
			Assert.Contains("NoAppToReconnect", dave.Get("/site/reconnect.aspx?CTX_Token=" + dave.Token));
			AssertScriptDefines(dave, list, "showLightboxWithMessage");
		}

		/// <summary>The farm asks twice to retry while the desktop starts: the resource list's
		/// retry frame waits the time it asked for, retries, and once the desktop is ready tells
		/// the list (the site's script) and its launch file comes from that retry.</summary>
		[Fact]
		public void LaunchingAStartingDesktop_WaitsAndRetries()
		{
			Browser erin = site.LogOn("erin");
			string desktop = "Obrotro.MPS.Desktop%3AFarm1.LabDesktop";
			string home = Regex.Match(erin.Get("/site/launcher.aspx?CTX_Application=" + desktop), "top.location.replace\\(\"([^\"]*)\"").Groups[1].Value;
			Assert.Contains("Lab desktop is starting", erin.Get("/site/" + home));
			string timer = "/site/" + Regex.Match(erin.Follow("retryFrame"), "src=\"(delayLaunchTimer[^\"]*)\"").Groups[1].Value;
			string retry = null;
			int waits = 0;
			for (; waits < 5; waits++)
			{
				Match wait = Regex.Match(erin.Get(timer), "content=\"(\\d+);url=(retry[^\"]*)\"");
				Thread.Sleep(1000 * int.Parse(wait.Groups[1].Value));
				retry = erin.Get("/site/" + WebUtility.HtmlDecode(wait.Groups[2].Value));
				if (!retry.Contains("location.replace"))
				{
					break;
				}
			}
			Assert.Equal(1, waits);
			AssertScriptDefines(erin, retry, "updateDelayedManualLaunchUI", "hideTabHeaderConnectingIcon");
			Assert.Contains("launcher.aspx?CTX_Application=" + desktop, erin.Get("/site/retryPopulator.aspx"));
			erin.Get("/site/launcher.aspx?CTX_Application=" + desktop);
			Assert.Contains("[Lab desktop]", erin.Get("/site/launch.aspx?CTX_Application=" + desktop));
			Assert.DoesNotContain("launcher.aspx", erin.Get("/site/retryPopulator.aspx"));
			Assert.Contains("RetryError", erin.Get("/site/retry.aspx?RetryApplication=" + desktop));
		}

		/// <summary>A shortcut to a resource, followed before logon, ends on the direct launch
		/// page, whose link gives the resource's launch file.</summary>
		[Fact]
		public void ShortcutUrl_LaunchesTheResource()
		{
			Browser heidi = site.LogOn("heidi", null, "/site/launcher.aspx?CTX_Application=" + NOTEPAD);
			Assert.EndsWith("/site/directLaunch.aspx", heidi.Url);
			string link = Regex.Match(heidi.Page, "id=\"launchDesktopLink\" href=\"([^\"]*)\"").Groups[1].Value;
			string launcher = heidi.Get("/site/" + WebUtility.HtmlDecode(link));
			string launch = Regex.Match(launcher, "replace\\('(/site/launch\\.aspx[^']*)'").Groups[1].Value;
			Assert.Contains("[Notepad]", heidi.Get(launch));
			heidi.Get("/site/directLaunch.aspx");
			Assert.Contains("You have logged off", heidi.Follow("logOffLink"));
		}

		/// <summary>The embedded launch page holds the client (of the site's default client
		/// packages) at the size asked for (a size out of range gives the default one), loading
		/// the launch file.</summary>
		[Fact]
		public void EmbeddedLaunchPage_HoldsTheClientWithTheLaunchFile()
		{
			Browser judy = site.LogOn("judy");
			string page = judy.Get("/site/appembed.aspx?CTX_Application=" + NOTEPAD + "&CTX_WindowWidth=800&CTX_WindowHeight=600&Title=Notepad");
			Assert.Contains("WIDTH=800 HEIGHT=600", page);
			string file = Regex.Match(page, "name=\"ICAFile\" value=\"([^\"]*)\"").Groups[1].Value;
			Assert.Contains("[Notepad]", judy.Get("/site/" + WebUtility.HtmlDecode(file)));
			Assert.Contains("WIDTH=640 HEIGHT=480", judy.Get("/site/appembed.aspx?CTX_Application=" + NOTEPAD + "&CTX_WindowWidth=40000&CTX_WindowHeight=600"));
		}

		/// <summary>With the remote desktop client chosen (in Internet Explorer on Windows), the
		/// embedded launch page's script gives the client the launch's settings; a streamed
		/// embedded launch holds the streaming client.</summary>
		[Fact]
		public void EmbeddedLaunchPage_GivesEachClientWhatTheLaunchPrepared()
		{
			Browser kate = site.LogOn("kate", new Browser(site.Url) { UserAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64; Trident/7.0; rv:11.0) like Gecko" });
			kate.PostForm("/site/connectionSettings.aspx", "submitMode=ok&slClientType=Rdp-Embedded");
			string launcher = kate.Follow("Obrotro_002EMPS_002EApp_003AFarm1_002EWordpad");
			string page = kate.Get(Regex.Match(launcher, "appEmbed\\('([^']*)'").Groups[1].Value);
			Assert.Contains("rdpClient.SecuredSettings2.StartProgram = \"#Wordpad\";\n", page);
			Assert.Contains("rdpClient.AdvancedSettings2.RDPPort = 3389;\n", page);
			string streamed = kate.Get("/site/appembed.aspx?CTX_Application=" + NOTEPAD + "&CTX_LaunchMethod=streaming");
			Assert.Contains("classid=\"clsid:{0B5A1D5E-6C2F-4F0E-9A52-7C1E2D3F4A5B}\"", streamed);
		}

		/// <summary>The session settings are used by the next launch file; a window size out of
		/// range is refused and changes nothing.</summary>
		[Fact]
		public void SessionSettings_AreSavedAndShowInTheNextLaunchFile()
		{
			Browser ivan = site.LogOn("ivan");
			string menu = ivan.Follow("navSettings");
			Assert.Contains("sessionSettings.aspx", menu);
			string fields = "submitMode=ok&slWindowColor=8&slAudio=AudioHigh&chkPrinter=On&slKeyPassthrough=Remote";
			Assert.Contains("Some settings are not valid", ivan.PostForm("/site/sessionSettings.aspx", fields + "&slBandwidth=custom&slWindowSize=custom&txtDesiredHRES=5&txtDesiredVRES=5"));
			Assert.DoesNotContain("DesiredHRES", ivan.Get("/site/launch.aspx?CTX_Application=" + NOTEPAD));

			ivan.PostForm("/site/sessionSettings.aspx", fields + "&slBandwidth=custom&slWindowSize=custom&txtDesiredHRES=1000&txtDesiredVRES=700");
			string ica = ivan.Get("/site/launch.aspx?CTX_Application=" + NOTEPAD);
			foreach (string line in new[] { "DesiredHRES=1000", "DesiredVRES=700", "DesiredColor=8", "ClientAudio=On", "AudioBandwidthLimit=0", "TransparentKeyPassthrough=Remote" })
			{
				Assert.Contains(line, ica);
			}

			ivan.PostForm("/site/sessionSettings.aspx", fields + "&slBandwidth=low&slWindowSize=800x600");
			ica = ivan.Get("/site/launch.aspx?CTX_Application=" + NOTEPAD);
			Assert.Contains("Compress=On", ica);
			Assert.Contains("DesiredHRES=800", ica);
			Assert.Contains("ClientAudio=Off", ica);
		}

		/// <summary>The display settings switch the site to the compact layout, where the view
		/// style settings choose the list.</summary>
		[Fact]
		public void DisplayAndViewStyleSettings_AreSaved()
		{
			Browser ivan = site.LogOn("ivan", new Browser(site.Url));
			Assert.Contains("displaySettings.aspx", ivan.Get("/site/preferences.aspx"));
			Assert.Contains("LayoutType=Normal", ivan.PostForm("/site/displaySettings.aspx", "submitMode=ok&slLayoutType=Compact&slLanguage=en&ShowSearch=On"));
			ivan.PostForm("/site/viewStyleSettings.aspx", "submitMode=ok&radioCompactViewStyle=List");
			Assert.Contains("value=\"List\" checked", ivan.Get("/site/viewStyleSettings.aspx"));
		}

		/// <summary>The wizard is handed the clients to look for and where to send its result;
		/// the client it reports is kept for the session and, chosen by the user, in the user's
		/// settings.</summary>
		[Fact]
		public void ClientDetectionHandOff_StoresTheChoice()
		{
			Browser judy = site.LogOn("judy", new Browser(site.Url));
			string inputs = judy.Get("/site/clientDetectionInputs.aspx?CLIENT_TYPE=remote");
			Assert.Contains("name=\"RemoteClients\" value=\"Native\"", inputs);
			Assert.DoesNotContain("ForcedClient", judy.Cookie("WIUser"));
			string outputs = Regex.Match(inputs, "name=\"RedirectURL\" value=\"../site/([^\"]*)\"").Groups[1].Value;
			judy.PostForm("/site/" + outputs, "RemoteClient=Native&StreamingClient=", judy.Url);
			Assert.EndsWith("/site/default.aspx", judy.Url);
			Assert.Contains("remoteClientDetected=Native", judy.Cookie("WINGSession"));
			Assert.Contains("ClientType=Ica-Local&ForcedClient=true", judy.Cookie("WIUser"));
		}

		/// <summary>Each function that the page calls is defined in the site's script (javascript.aspx).</summary>
		private static void AssertScriptDefines(Browser browser, string page, params string[] functions)
		{
			string script = browser.Get("/site/javascript.aspx");
			foreach (string function in functions)
			{
				Assert.Contains(function + "(", page);
				Assert.Contains("function " + function + "(", script);
			}
		}

		/// <summary>
		/// The site served by scripts/serve-site with farm.xml; the administrator's settings are added
		/// to its configuration file.
		/// </summary>
		public sealed class ServedSite : IDisposable
		{
			private readonly TestSupport.ServedSite served = new TestSupport.ServedSite("SITE_FARM_DATA=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "farm.xml"),
				"SITE_CONF=LaunchClients=Ica-Local,Rdp-Embedded\nClientStreamingWin32=Directory:Streaming,ClassID:{0B5A1D5E-6C2F-4F0E-9A52-7C1E2D3F4A5B}\n"
				+ "WorkspaceControl=On\nAllowCustomizeReconnectAtLogin=On\nAllowCustomizeReconnectButton=On\nAllowCustomizeLogOff=On\nEnablePassthroughURLs=On");

			public string Url
			{
				get { return served.Url; }
			}

			/// <summary>
			/// Logs the user on in the browser (a new one when null), as a browser does: the first
			/// page asked for leads to the silent detection (whose script stores what the browser
			/// tells of the device in a cookie) and to the logon form.
			/// </summary>
			public Browser LogOn(string user, Browser browser = null, string firstPage = "/auth/login.aspx")
			{
				browser = browser ?? new Browser(Url);
				string detection = browser.Get(firstPage);
				if (detection.Contains("var info = {"))
				{
					string info = string.Join("&", Regex.Matches(detection, "\"(\\w+)\": *(?:\"([^\"]*)\",?\\n|.*\\n)").Cast<Match>()
						.Select(m => m.Groups[1].Value + "=" + (m.Groups[2].Success ? m.Groups[2].Value : m.Groups[1].Value == "display" ? "1280x1024" : "24")));
					browser.Cookies.Add(new Cookie("WIClientInfo", info, "/", "127.0.0.1"));
					for (int i = 0; i < 3 && !browser.Page.Contains("login.aspx\""); i++)
					{
						browser.Get("/auth/silentDetection.aspx");
					}
				}
				browser.PostForm("/auth/login.aspx", "LoginType=Explicit&user=" + user + "&password=pw-" + user + "&domain=TESTDOM");
				browser.Token = Regex.Match(browser.Get("/site/default.aspx"), "CTX_Token=(\\w+)").Groups[1].Value;
				return browser;
			}

			public void Dispose()
			{
				served.Dispose();
			}
		}

		/// <summary>
		/// A browser: keeps its cookies, follows redirects, and posts forms with the form token of
		/// the page it last showed.
		/// </summary>
		public sealed class Browser
		{
			public readonly CookieContainer Cookies = new CookieContainer();
			public string Url, Page = "", Token;
			public string UserAgent = "Mozilla/5.0 (X11; Linux x86_64) SiteSessionsTests";
			private readonly string site;

			public Browser(string site)
			{
				this.site = site;
			}

			public string Get(string path)
			{
				return Send(path, null);
			}

			/// <summary>Shows the form's page (the page posted to unless named), then posts the
			/// fields with its form token.</summary>
			public string PostForm(string path, string fields, string formPage = null)
			{
				string token = Regex.Match(Get(formPage ?? path), "name=\"SESSION_TOKEN\" value=\"(\\w+)\"").Groups[1].Value;
				return Send(path, "SESSION_TOKEN=" + token + "&" + fields);
			}

			/// <summary>Follows the link (or loads the frame) with the id on the page last shown.</summary>
			public string Follow(string id)
			{
				string href = Regex.Match(Page, "id=\"" + id + "\"[^>]* (?:href|src)=\"([^\"]*)\"").Groups[1].Value;
				return Get(new Uri(new Uri(Url), WebUtility.HtmlDecode(href)).ToString());
			}

			/// <summary>The value of the site's cookie (empty when it has none).</summary>
			public string Cookie(string name)
			{
				Cookie cookie = Cookies.GetCookies(new Uri(site))[name];
				return cookie == null ? "" : cookie.Value;
			}

			private string Send(string path, string form)
			{
				Url = path.StartsWith("http") ? path : site + path;
				for (int redirects = 0; ; redirects++)
				{
					HttpWebRequest request = (HttpWebRequest) WebRequest.Create(Url);
					request.CookieContainer = Cookies;
					request.AllowAutoRedirect = false;
					request.UserAgent = UserAgent;
					if (form != null)
					{
						byte[] body = Encoding.UTF8.GetBytes(form);
						request.Method = "POST";
						request.ContentType = "application/x-www-form-urlencoded";
						using (Stream s = request.GetRequestStream())
						{
							s.Write(body, 0, body.Length);
						}
					}
					using (HttpWebResponse response = (HttpWebResponse) request.GetResponse())
					using (StreamReader reader = new StreamReader(response.GetResponseStream()))
					{
						Page = reader.ReadToEnd();
						if ((int) response.StatusCode / 100 != 3 || redirects == 10)
						{
							return Page;
						}
						Url = new Uri(new Uri(Url), response.Headers["Location"]).ToString();
						form = null;
					}
				}
			}
		}
	}
}
