/*
 * Tests the PNAgent enumeration, launch, reconnect, password-change and power-off jobs by calling
 * PNAgentSite's static entry points with protocol XML and checking the XML, ICA or RAD text they
 * return. Each test instance starts an in-process farm service on a free port from
 * pnagent-farm.xml and builds a service whose Farm1 setting points at that port. Dispose stops the
 * farm. Tests that need other farm data call StartService, which replaces both farm and service.
 * Tests that need other site settings call CreateService and overwrite the service field. Requests
 * are assembled by string concatenation in NFuse, Enum and Launch, all carrying the Alice
 * credentials.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using com.obrotro.pnagent.site;
using com.obrotro.wing.pnagent;
using StandIn.Farm;
using TestSupport;
using Xunit;

namespace PNAgent.Tests
{
	/// <summary>
	/// The PNAgent jobs as the site runs them: the service built by the site's start
	/// (PNAgentBuilder, the site's settings, its token validator) over a farm XML service
	/// stand-in started in-process, each request posted to a page answered by the page's code.
	/// </summary>
	public class PNAgentJobsTests : IDisposable
	{
		/// <summary>
		/// Tests derive bad variants from this with string Replace, so the replaced substrings must
		/// stay in it. Replacing the user name also rewrites the start of the password. The result
		/// carries the second user's name and the password the change-password test sends as the
		/// old one.
		/// </summary>
		private const string Alice = "<Credentials><UserName>alice</UserName><Password encoding=\"cleartext\">alice-pw1</Password><Domain type=\"NT\">TESTDOM</Domain></Credentials>";
		/// <summary>
		/// Not readonly because StartService swaps it. Field initializers run before the
		/// constructor body, so the farm is already listening when CreateService reads farm.Port.
		/// </summary>
		private FarmService farm = FarmTestSupport.StartFarm("pnagent-farm.xml");
		private PNAgentService service;

		public PNAgentJobsTests()
		{
			service = CreateService();
		}

		/// <summary> The service of a site with the farm and streaming, and more settings (name, value, ...).</summary>
		private PNAgentService CreateService(params string[] more)
		{
			java.util.Map settings = new java.util.HashMap();
			// The port is the current farm's, so any restart of the farm on a new port needs a
			// rebuilt service.
			settings.put("Farm1", "127.0.0.1,Name:Farm1,XMLPort:" + farm.Port + ",Transport:HTTP");
			settings.put("ApplicationAccessMethods", "Remote,Streaming");
			// more holds name/value pairs: more[i] is the name and more[i+1] the value, so an odd
			// count throws on the last name. HashMap.put replaces an earlier value, so passing
			// "Farm1" here would override the default farm.
			for (int i = 0; i < more.Length; i += 2)
			{
				settings.put(more[i], more[i + 1]);
			}
			// Each service gets its own Configuration over these settings and a fresh TestSite.
			return PNAgentSite.createService(PNAgentBuilder.getInstance(), new com.obrotro.wi.config.Configuration(settings), new TestSite());
		}

		/// <summary> The service over a farm whose data is pnagent-farm.xml with the pattern replaced.</summary>
		private void StartService(string pattern, string replacement)
		{
			// The "N" format gives 32 hex digits without hyphens; a fresh Guid keeps concurrent
			// runs from sharing a file.
			string data = Path.Combine(Path.GetTempPath(), "pnagent-farm-" + Guid.NewGuid().ToString("N") + ".xml");
			// The pattern is a regular expression over the whole file text, so every match is
			// replaced, not just the first.
			File.WriteAllText(data, Regex.Replace(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pnagent-farm.xml")), pattern, replacement));
			farm.Stop();
			// StartFarm combines BaseDirectory with this name, but Path.Combine returns the second
			// path when it is absolute, so the temp file is used as is.
			farm = FarmTestSupport.StartFarm(data);
			// Safe to delete at once because StartFarm loads the data with FarmData.Load before
			// starting.
			File.Delete(data);
			// Rebuilt because the new farm listens on a different port.
			service = CreateService();
		}

		public void Dispose()
		{
			// Stops whichever farm is current, including one put in place by StartService.
			farm.Stop();
		}

		/// <summary>
		/// Wraps a request body in the XML declaration and the NFuseProtocol version 5.1 envelope.
		/// </summary>
		private static string NFuse(string request)
		{
			return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><NFuseProtocol version=\"5.1\">" + request + "</NFuseProtocol>";
		}

		/// <summary>
		/// A full enumeration request: subtree scope, default and permission details, three client
		/// types, a 32-pixel 4-bpp raw icon, and the client name.
		/// </summary>
		private static string Enum(string credentials)
		{
			return NFuse("<RequestAppData><Scope traverse=\"subtree\" /><DesiredDetails>defaults</DesiredDetails><DesiredDetails>permissions</DesiredDetails>"
				+ "<ServerType>all</ServerType><ClientType>ica30</ClientType><ClientType>rade</ClientType><ClientType>content</ClientType>"
				+ "<DesiredIconData size=\"32\" bpp=\"4\" format=\"raw\" />" + credentials + "<ClientName>client1</ClientName></RequestAppData>");
		}

		/// <summary>
		/// options is raw XML spliced in after ClientName. The client address is loopback, and the
		/// reply's content type comes back through contentType.
		/// </summary>
		private string Launch(string resource, string clientType, out string contentType, string options = "")
		{
			return PNAgentSite.launch(service, new TestSite(), "<?xml version=\"1.0\" encoding=\"UTF-8\"?><PNAgentResourceRequest><Resource>" + resource
				+ "</Resource><ClientType>" + clientType + "</ClientType>" + Alice + "<ClientName>client1</ClientName>" + options + "</PNAgentResourceRequest>", null, "127.0.0.1", out contentType);
		}

		[Fact]
		public void Enumeration_ResourcesInFolderOrder_WrongPasswordGetsError()
		{
			string reply = PNAgentSite.enumerate(service, Enum(Alice), null, "127.0.0.1");
			// Compares the InName values in reply order, so the test fixes folder order rather
			// than sorting.
			Assert.Equal(new[] { "AliceDesktop", "Handbook", "Player", "Notepad" }, System.Text.RegularExpressions.Regex.Matches(reply, "<InName>([^<]*)</InName>").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value));
			Assert.Contains("<ClientType>ica30</ClientType><ClientType>rade</ClientType>", reply);
			Assert.Contains("<PermissionId>machine-poweroff</PermissionId>", reply);
			Assert.Contains("<IconData size=\"32\" bpp=\"4\" format=\"raw\">R0lGODlh", reply);
			// Only the password is changed, and the test expects failed-credentials rather than a
			// list.
			Assert.Contains("<ResponseError><ErrorId>failed-credentials</ErrorId></ResponseError>", PNAgentSite.enumerate(service, Enum(Alice.Replace("alice-pw1", "wrong")), null, "127.0.0.1"));
			// A minimal request with no scope, details or icon still lists applications.
			Assert.Contains("<InName>Notepad</InName>", PNAgentSite.enumerate(service, NFuse("<RequestAppData><ClientType>ica30</ClientType>" + Alice + "</RequestAppData>"), null, "127.0.0.1"));
		}

		[Fact]
		public void Enumeration_DisabledApplicationAndSequenceNumbers()
		{
			// Inserting the attribute only into Notepad's App element lets the reply show one
			// disabled and one enabled application side by side.
			StartService("<App name=\"Notepad\"", "<App disabled=\"true\" name=\"Notepad\"");
			string reply = PNAgentSite.enumerate(service, Enum(Alice), null, "127.0.0.1");
			Assert.Contains("<InName>Notepad</InName><FName>Notepad</FName><Details><Settings appisdisabled=\"true\"", reply);
			Assert.Contains("<InName>Player</InName><FName>Media player</FName><Details><Settings appisdisabled=\"false\"", reply);
			// SeqNo values are taken in reply order, the same order as the InName check above.
			Assert.Equal(new[] { "3", "4", "2", "1" }, Regex.Matches(reply, "<SeqNo>([^<]*)</SeqNo>").Cast<Match>().Select(m => m.Groups[1].Value));
		}

		[Fact]
		public void FarmDataWithoutIcons_ListsAndLaunches()
		{
			// Strips every Icon element together with its content. The test still expects an
			// IconData element in the list and a working launch.
			StartService("<Icon [^>]*>[^<]*</Icon>", "");
			Assert.Contains("<IconData size=\"32\" bpp=\"4\" format=\"raw\">", PNAgentSite.enumerate(service, Enum(Alice), null, "127.0.0.1"));
			Assert.Contains("\r\nInitialProgram=#Notepad\r\n", Launch("Notepad", "ica30", out _));
		}

		[Fact]
		public void ErrorReplies_InTheRequestsProtocol()
		{
			// Replacing the user name in both places yields the second user, for whom the test
			// expects expired-credentials.
			Assert.Contains("<ErrorId>expired-credentials</ErrorId>", PNAgentSite.enumerate(service, Enum(Alice.Replace("alice", "bob")), null, "127.0.0.1"));
			// An unclosed element with no envelope is expected to produce bad-request.
			Assert.Contains("<ErrorId>bad-request</ErrorId>", PNAgentSite.reconnect(service, "<RequestReconnectSessionData>", null, "127.0.0.1"));
			// A power-off failure must come back inside a MachineControlProtocol envelope, not an
			// NFuse one.
			Assert.Contains("<MachineControlProtocol version=\"1.0\"><ResponseError><ErrorId>failed-credentials</ErrorId>", PNAgentSite.powerOff(service, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><MachineControlProtocol version=\"1.0\"><RequestPowerOffMachine>"
				+ "<MachineName>Farm1:AliceDesktop</MachineName>" + Alice.Replace("alice-pw1", "wrong") + "</RequestPowerOffMachine></MachineControlProtocol>", null, "127.0.0.1"));
		}

		[Fact]
		public void LaunchApplication_IcaFile()
		{
			string contentType;
			// Asks for 1024x768, the color-depth option set to true, and remote key passthrough.
			string ica = Launch("Notepad", "ica30", out contentType, "<ICA_Options><DisplaySize><Value><Dimension><Width>1024</Width><Height>768</Height></Dimension></Value></DisplaySize>"
				+ "<ColorDepth><Value>true</Value></ColorDepth><TransparentKeyPassthrough><Value>Remote</Value></TransparentKeyPassthrough></ICA_Options>");
			Assert.Equal("application/x-ica", contentType);
			Assert.Contains("\r\nInitialProgram=#Notepad\r\n", ica);
			// The test expects the true color-depth option to come out as DesiredColor=8.
			Assert.Contains("\r\nDesiredHRES=1024\r\nDesiredVRES=768\r\nDesiredColor=8\r\n", ica);
			Assert.Contains("\r\nTransparentKeyPassthrough=Remote\r\n", ica);
			Assert.Contains("\r\nAddress=localhost:1494\r\n", ica);
			// The launch reference must be exactly 32 upper-case letters or digits.
			Assert.Matches("\r\nLaunchReference=[A-Z0-9]{32}\r\n", ica);
		}

		[Fact]
		public void LaunchWithAClientProxySetting_NamesTheProxyInTheIcaFile()
		{
			// Replaces the service built by the constructor; the farm stays the same.
			service = CreateService("ClientProxy", "10.0.0.0/255.0.0.0,None,-,*,SOCKS,socks.example.net:1080");
			Assert.Contains("\r\nProxyType=SOCKS\r\nProxyHost=socks.example.net:1080\r\n", Launch("Notepad", "ica30", out _));
		}

		[Fact]
		public void LaunchOnATranslatedRoute_GivesTheExternalAddress()
		{
			// Two pairs: an address map of Translated for every client, and a translation from the
			// farm's ICA address to an external one.
			service = CreateService("ClientAddressMap", "*,Translated", "CSG_AddressTranslation", "localhost:1494,ica.example.net:11494");
			Assert.Contains("\r\nAddress=ica.example.net:11494\r\n", Launch("Notepad", "ica30", out _));
		}

		[Fact]
		public void LaunchStreamedApplication_RadFile()
		{
			string contentType;
			// The resource name is qualified with the farm name here, unlike the plain names in
			// the ICA launches.
			string rad = Launch("Farm1:Player", "rade", out contentType);
			Assert.Equal("application/x-rad", contentType);
			Assert.Contains("\r\nPackageLocation=\\\\127.0.0.1\\profiles\\Player.profile\r\n", rad);
		}

		[Fact]
		public void ReconnectableSessions_TheDisconnectedOnes()
		{
			string reply = PNAgentSite.reconnect(service, NFuse("<RequestReconnectSessionData>" + Alice + "<ClientName>client1</ClientName>"
				+ "<ServerType>all</ServerType><ClientType>ica30</ClientType><SessionType>disconnected</SessionType></RequestReconnectSessionData>"), null, "127.0.0.1");
			Assert.Contains("<AppData type=\"session\">", reply);
			Assert.Contains("<HostId type=\"name\">SRV1</HostId>", reply);
		}

		[Fact]
		public void ChangeExpiredPassword()
		{
			string request = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><AdminProtocol version=\"4.2\"><RequestChangePassword><UserName>bob</UserName>"
				+ "<Domain type=\"NT\">TESTDOM</Domain><OldPassword>bob-pw1</OldPassword><NewPassword>bob-pw2</NewPassword></RequestChangePassword></AdminProtocol>";
			Assert.Contains("<ResponseChangePassword />", PNAgentSite.changePassword(service, request));
			// Reads the farm's user data directly to confirm the change reached the farm.
			Assert.Equal("bob-pw2", farm.Farm.Data.Users.Single(u => u.Name == "bob").Password);
			// Resending the same request fails because the old password no longer matches.
			Assert.Contains("<ErrorId>user-or-old-invalid</ErrorId>", PNAgentSite.changePassword(service, request));
		}

		[Fact]
		public void PowerOffDesktop()
		{
			Launch("AliceDesktop", "ica30", out _);
			// The launch must have left exactly one session for the desktop before power-off.
			Assert.Single(farm.Farm.Sessions, s => s.Resource.Name == "AliceDesktop");
			string reply = PNAgentSite.powerOff(service, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><MachineControlProtocol version=\"1.0\"><RequestPowerOffMachine>"
				+ "<MachineName>Farm1:AliceDesktop</MachineName>" + Alice + "</RequestPowerOffMachine></MachineControlProtocol>", null, "127.0.0.1");
			Assert.Contains("<ResponsePowerOffMachine />", reply);
			// Power-off must remove that session from the farm.
			Assert.DoesNotContain(farm.Farm.Sessions, s => s.Resource.Name == "AliceDesktop");
		}
	}
}
