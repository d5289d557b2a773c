/*
 * Starts two farm services in-process and builds a WebPN over both with WebPNBuilder, a routing
 * policy and a client proxy policy. The tests drive it through user contexts: token checks, state
 * recovery, merged folders, resource lookup, launch files, sessions, password change and masking
 * of a farm that cannot be reached. xUnit makes a new instance for each test, so each test gets
 * its own farms and WebPN, and Dispose stops both farms.
 */
using System;
using System.IO;
using System.Linq;
using com.obrotro.authentication.tokens;
using com.obrotro.wing;
using com.obrotro.wing.config;
using com.obrotro.wing.types;
using com.obrotro.wing.webpn;
using StandIn.Farm;
using TestSupport;
using Xunit;

namespace WebPN.Tests
{
	/// <summary>
	/// The WebPN jobs: a WebPN built by WebPNBuilder from a configuration with two farms (the
	/// site's provider chain, WINGProviderChainConfig.xml in its conf folder), each farm a farm
	/// XML service stand-in started in-process.
	/// </summary>
	public class WebPNJobsTests : IDisposable
	{
		private static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
		private static readonly AccessToken Alice = new UserDomainPasswordCredentials("alice", "TESTDOM", "alice-pw1");
		/// <summary>
		/// Field initialisers run before the constructor, so both ports are known when Build is
		/// called.
		/// </summary>
		private readonly FarmService farm1 = FarmTestSupport.StartFarm("farm1.xml");
		private readonly FarmService farm2 = FarmTestSupport.StartFarm("farm2.xml");
		private readonly WebPNBuilder builder = WebPNBuilder.getInstance();
		/// <summary>
		/// One user environment backs every context in a test, which is what lets
		/// recoverUserContext find the state a closed context left.
		/// </summary>
		private readonly TestUser userEnv = new TestUser();
		private readonly com.obrotro.wing.webpn.WebPN webPN;

		public WebPNJobsTests()
		{
			webPN = Build(Path.Combine(Dir, "conf"), farm1.Port, farm2.Port);
		}

		public void Dispose()
		{
			farm1.Stop();
			farm2.Stop();
		}

		/// <summary>
		/// Clients in 10.0.0.0/8 reach the servers through the gateway at 127.0.0.1:443, with
		/// tickets from Farm1's ticket authority; others connect directly. Every client uses a SOCKS proxy.
		/// </summary>
		private com.obrotro.wing.webpn.WebPN Build(string confDir, int port1, int port2)
		{
			MPSFarmConfig first = Farm("Farm1", port1);
			// Farm1 also gets the RADE client type, which the streamed launch of its Player uses.
			first.getClientTypes().add(ClientType.RADE);
			ConnectionRoutingPolicy routing = new ConnectionRoutingPolicy(new SimpleConnectionRoute(false));
			// The ticket authority is Farm1's own service URL, so tickets come from the farm on
			// port1.
			STAGroup sta = new STAGroup(java.util.Arrays.asList(new object[] { "http://127.0.0.1:" + port1 + "/scripts/ctxsta.dll" }));
			routing.addRoute("10.0.0.0", "255.0.0.0", new SGConnectionRoute(new SimpleConnectionRoute(false), "127.0.0.1", 443, sta, false));
			ClientProxyPolicy proxy = new ClientProxyPolicy(new ProxySpecification("SOCKS", "127.0.0.1:1080"));
			java.util.Map policies = new java.util.HashMap();
			policies.put("ConnectionRoutingPolicy", routing);
			policies.put("ClientProxyPolicy", proxy);
			// The policies reach the source factory as a builder property, so they must be set
			// before createWebPN.
			builder.setProperty(WebPNBuilder.PROP_MPSSOURCE_FACTORY_PARAMS, policies);
			return builder.createWebPN(new Config(first, Farm("Farm2", port2)), new TestSite(confDir));
		}

		private static MPSFarmConfig Farm(string name, int port)
		{
			return new MPSFarmConfig(name, java.util.Arrays.asList(new object[] { new MPSConnectionConfig("http", "127.0.0.1", port) }));
		}

		/// <summary>A page request of Alice's, from client1 at 10.1.2.3, bound to both farms.</summary>
		private UserContext User(com.obrotro.wing.webpn.WebPN on = null)
		{
			// on defaults to the WebPN built in the constructor; every farm of the chosen WebPN is
			// bound to Alice's credentials so requests reach all of them.
			UserContext user = builder.createInitialUserContext(on ?? webPN, userEnv);
			foreach (MPSFarm farm in (on ?? webPN).getMPSFarms())
				user.getActiveFarms().add(new FarmBinding(farm.getName(), Alice));
			user.getClientDevice().setDetectedAddress(new Address("10.1.2.3"));
			user.getClientDevice().setClientName("client1");
			return user;
		}

		private static string[] Names(ResourceInfo[] resources)
		{
			// Sorted by name, so the assertions do not depend on the order in which the farms
			// answer.
			return resources.Select(r => r.getDisplayName()).OrderBy(n => n).ToArray();
		}

		[Fact]
		public void UserContext_FromCredentials_TokenCheckedAndStateRecovered()
		{
			Assert.Same(AccessTokenValidationResult.SUCCESS, webPN.checkAccessTokenWithExpiry(Alice).getValidationResult());
			Assert.Same(AccessTokenValidationResult.FAILED, webPN.checkAccessTokenWithExpiry(new UserDomainPasswordCredentials("alice", "TESTDOM", "wrong")).getValidationResult());
			// Closing the context stores its state in userEnv; recovery then gives back the client
			// name and both farm bindings.
			User().close();
			UserContext recovered = builder.recoverUserContext(webPN, userEnv);
			Assert.Equal("client1", recovered.getClientDevice().getClientName());
			Assert.Equal(2, recovered.getActiveFarms().size());
		}

		[Fact]
		public void FolderContent_MergedOverBothFarms_FirstFarmsFolderKept()
		{
			UserContext user = User();
			FolderContentInfo root = user.findFolderContent("\\");
			Assert.Equal(new[] { "Alice's desktop" }, Names(root.getLeafResources()));
			// Single throws unless the merge left exactly one subfolder at the root, and that
			// folder must come from Farm1.
			FolderInfo office = root.getSubFolders().Single();
			Assert.Equal("Farm1", office.getNameOfSource());
			// The folder path is its display path followed by its display name.
			FolderContentInfo content = user.findFolderContent(office.getDisplayPath() + office.getDisplayName(), new FolderResourceTypeFlags(4));
			Assert.Equal(new[] { "Media player", "Notepad", "Paint" }, Names(content.getLeafResources()));
			Assert.Same(SearchStatus.OK, content.getStatus());
		}

		[Fact]
		public void AllVisibleResourcesAndOneResource()
		{
			UserContext user = User();
			Assert.Equal(new[] { "Alice's desktop", "Media player", "Notepad", "Paint" }, Names(user.findAllVisibleResources().getResources()));
			DesktopInfo desktop = (DesktopInfo) user.findResourceInfo("Obrotro.MPS.Desktop:Farm1.AliceDesktop");
			Assert.True(desktop.canPowerOff());
			Assert.Equal(new[] { AccessMethod.DISPLAY, AccessMethod.STREAM }, user.findResourceInfo("Obrotro.MPS.App:Farm1.Player").getAvailableAccessMethods());
			// An id that no farm resolves gives null rather than an exception.
			Assert.Null(user.findResourceInfo("Obrotro.MPS.App:Farm2.Notepad"));
		}

		[Fact]
		public void LaunchApplicationAndDesktop_IcaFilesThroughGatewayAndProxy()
		{
			UserContext user = User();
			// Paint is on Farm2, yet the file carries the ticket and gateway, because the route is
			// chosen by the client address, not the farm.
			string app = user.convertToICAFile((AppLaunchInfo) user.launchApp("Obrotro.MPS.App:Farm2.Paint", new AppLaunchParams(ClientType.ICA_30)), null, null).ToString();
			Assert.Matches("\r\nAddress=STA01;[0-9A-F]{32}\r\n", app);
			Assert.Contains("\r\nSSLEnable=On\r\nSSLProxyHost=127.0.0.1:443\r\n", app);
			// These lines come from ClientProxyPolicy, which Build applies to every client.
			Assert.Contains("\r\nProxyType=SOCKS\r\nProxyHost=127.0.0.1:1080\r\n", app);
			AppLaunchInfo desktop = (AppLaunchInfo) user.launchApp("Obrotro.MPS.Desktop:Farm1.AliceDesktop", new AppLaunchParams(ClientType.ICA_30));
			Assert.True(desktop.getIsDesktop());
			Assert.Contains("\r\nInitialProgram=#AliceDesktop\r\n", user.convertToICAFile(desktop, null, null).ToString());
		}

		[Fact]
		public void LaunchStreamedApplication_RadFile()
		{
			UserContext user = User();
			string rad = user.convertToRADFile((StreamedAppLaunchInfo) user.launchApp("Obrotro.MPS.App:Farm1.Player", new AppLaunchParams(ClientType.RADE))).ToString();
			Assert.Contains("\r\nPackageLocation=\\\\127.0.0.1\\profiles\\Player.profile\r\n", rad);
			Assert.Matches("\r\nLaunchTicket=[A-Z0-9]{32}\r\n", rad);
		}

		[Fact]
		public void Sessions_DisconnectReconnectAndLogOff()
		{
			// Each User() call makes a new context over the same userEnv and farms, so later calls
			// see the session launched here.
			User().launchApp("Obrotro.MPS.App:Farm1.Notepad", new AppLaunchParams(ClientType.ICA_30));
			Assert.Same(SearchStatus.OK, User().disconnectClientSessions());
			Assert.False(farm1.Farm.Sessions.Single().Active);

			SessionInfo session = User().findReconnectableSessions(false).getSessions().Single();
			Assert.Equal("Notepad", session.getInternalAppName());
			// Launching by session id reconnects that session instead of starting another, so the
			// farm still holds a single session, now active.
			User().launchApp(session.getId(), new AppLaunchParams(ClientType.ICA_30));
			Assert.True(farm1.Farm.Sessions.Single().Active);

			Assert.Same(SearchStatus.OK, User().logOffClientSessions());
			Assert.Empty(farm1.Farm.Sessions);
		}

		[Fact]
		public void ChangePassword_AtTheFirstFarmThatCan()
		{
			// The change goes to the first farm that can make it, and Farm1 then accepts the new
			// password.
			Assert.Same(ChangePasswordResult.SUCCESS, webPN.changePassword(new UserDomainPasswordCredentials("alice", "TESTDOM", "alice-pw1"), "alice-pw1", "alice-pw2"));
			Assert.Same(AccessTokenValidationResult.SUCCESS, webPN.getMPSFarm("Farm1").checkAccessTokenWithExpiry(new UserDomainPasswordCredentials("alice", "TESTDOM", "alice-pw2")).getValidationResult());
		}

		[Fact]
		public void PowerOffDesktop_EndsItsSession()
		{
			UserContext user = User();
			user.launchApp("Obrotro.MPS.Desktop:Farm1.AliceDesktop", new AppLaunchParams(ClientType.ICA_30));
			user.powerOffDesktop("Obrotro.MPS.Desktop:Farm1.AliceDesktop");
			Assert.Empty(farm1.Farm.Sessions);
		}

		/// <summary>Built with the default provider chain (no site file), Farm1 down.</summary>
		[Fact]
		public void FarmDown_MaskedWhileTheOtherAnswers()
		{
			// Farm1 is given a free port with nothing listening, so only Farm2 answers: the search
			// returns its Paint with PARTIAL_TEMP, and the token check still succeeds.
			com.obrotro.wing.webpn.WebPN oneDown = Build(Path.Combine(Dir, "no-conf"), FarmTestSupport.FreePort(), farm2.Port);
			ResourceInfoSet found = User(oneDown).findAllVisibleResources();
			Assert.Equal(new[] { "Paint" }, Names(found.getResources()));
			Assert.Same(SearchStatus.PARTIAL_TEMP, found.getStatus());
			Assert.Same(AccessTokenValidationResult.SUCCESS, oneDown.checkAccessTokenWithExpiry(Alice).getValidationResult());
		}

		// ---- what a site gives the engine: its configuration

		private sealed class Config : Configuration
		{
			/// <summary>
			/// Farms are kept in the order given, so the first config passed becomes the first farm
			/// of the chain.
			/// </summary>
			private readonly java.util.List farms;
			public Config(params MPSFarmConfig[] farms) { this.farms = java.util.Arrays.asList((object[]) farms); }
			public java.util.List getMPSFarmConfigs() => farms;
			/// <summary>
			/// A new GlobalConfiguration with its defaults on each call.
			/// </summary>
			public GlobalConfiguration getGlobalConfig() => new GlobalConfiguration();
		}
	}
}
