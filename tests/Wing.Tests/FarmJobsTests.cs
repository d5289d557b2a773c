/*
 * Starts one farm service in-process with a self-signed certificate, which TrustedRoot is also
 * built from. The tests cover the XML client over http, https and the SSL relay, the ticket
 * authority client, and an MPSSourceImpl for a farm named Farm1: queries, icons, token checks,
 * launches, sessions, power off, password change and fail-over. Dispose stops the farm and
 * disposes the TrustedRoot, both created afresh for each test instance.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using com.obrotro.authentication.tokens;
using com.obrotro.wing;
using com.obrotro.wing.config;
using com.obrotro.wing.core;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.mpssourceimpl;
using com.obrotro.wing.core.xmlclient;
using com.obrotro.wing.core.xmlclient.transactions.nfuse;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.types;
using StandIn.Farm;
using TestSupport;
using Xunit;

namespace Wing.Tests
{
	/// <summary>
	/// The farm jobs against the farm XML service stand-in started in-process: the XML client
	/// (com.obrotro.wing.core.xmlclient) over each transport, and an MPS farm source
	/// (com.obrotro.wing.core.mpssourceimpl) built from a farm configuration.
	/// </summary>
	public class FarmJobsTests : IDisposable
	{
		/// <summary>
		/// Static, so one certificate serves every test instance while each instance starts its own
		/// farm with it.
		/// </summary>
		private static readonly X509Certificate2 Cert = TrustedRoot.SelfSigned();
		private readonly FarmService farm = FarmTestSupport.StartFarm("farm.xml", Cert);
		private readonly TrustedRoot trust = new TrustedRoot(Cert);
		private readonly TestSite env = new TestSite();

		public void Dispose()
		{
			farm.Stop();
			trust.Dispose();
		}

		private static readonly AccessToken Alice = new UserDomainPasswordCredentials("alice", "TESTDOM", "alice-pw1");

		private MPSConnectionConfig Xml(string transport = "http", string host = "127.0.0.1")
		{
			// https uses the farm's TLS port and the other transports its plain port; the relay
			// port is set to the TLS port for every transport, and ssl uses it.
			MPSConnectionConfig c = new MPSConnectionConfig(transport, host, transport == "https" ? farm.TlsPort : farm.Port);
			c.setSSLRelayPort(farm.TlsPort);
			return c;
		}

		private MPSSourceImpl Source(params MPSConnectionConfig[] services)
		{
			// With no services given the source gets one plain http connection; Ctx returns the
			// same map for any cache type.
			return new MPSSourceImpl(new MPSFarmConfig("Farm1", java.util.Arrays.asList(services.Length == 0 ? new object[] { Xml() } : services)),
				new GlobalConfiguration(), env, CacheType.SESSION);
		}

		private static Resource[] Find(MPSSourceImpl source, Ctx ctx, string rule, string value)
		{
			Query q = new Query();
			// Each space-separated value becomes its own HAS_VALUE rule on the same attribute, and
			// the results below hold resources of every listed type.
			foreach (string v in value.Split(' '))
				q.addRule(new QueryRule(rule, QueryOperator.HAS_VALUE, v));
			return source.findResources(q, ctx).getResources();
		}

		private static Resource One(MPSSourceImpl source, Ctx ctx, string id)
		{
			// Single throws unless exactly one resource has the id.
			return Find(source, ctx, "Obrotro.Id", id).Single();
		}

		// ---- the XML client (com.obrotro.wing.core.xmlclient)

		[Fact]
		public void ValidateCredentials_OverHttpHttpsAndSslRelayWithPooledSockets()
		{
			// One IOConfig serves all three transports, so sockets pooled by earlier calls can be
			// reused; it is disposed once after the loop.
			IOConfig io = new IOConfig(10000, 2, true, 2, env);
			foreach (string transport in new[] { "http", "https", "ssl" })   // ssl: TLS to the relay, then SOCKS5 to the service
			{
				MPSServiceImpl service = new MPSServiceImpl(Xml(transport, "localhost"));
				// Two good calls in a row, so the second can go over a socket the first left in
				// the pool.
				for (int i = 0; i < 2; i++)
					new ValidateCredentialsTransaction(io, Alice, service).Transact();
				TransactionStatusException e = Assert.Throws<TransactionStatusException>(() =>
					new ValidateCredentialsTransaction(io, new UserDomainPasswordCredentials("alice", "TESTDOM", "wrong"), service).Transact());
				// A wrong password surfaces as TransactionStatusException carrying the
				// bad-credentials error id, not as a return value.
				Assert.Equal(TransactionStatusException.ErrorId_CharlotteErrorBadCredentials, e.getErrorId());
			}
			io.dispose();
		}

		[Fact]
		public void StaTicket_FromTheFirstAuthorityThatAnswers()
		{
			IOConfig io = new IOConfig(10000, 1, false, 0, env);
			STAGroup group = new STAGroup(java.util.Arrays.asList(new object[] {
				"http://127.0.0.1:" + FarmTestSupport.FreePort() + "/scripts/ctxsta.dll", "http://127.0.0.1:" + farm.Port + "/scripts/ctxsta.dll" }));
			string ticket = new STAClientImpl(io, env).getTicket(group, new ServiceAddress("127.0.0.1", 1494), null, null, null, Alice, "Notepad", false).ToString();
			Assert.Matches("^STA01;[0-9A-F]{32}$", ticket);
		}

		// ---- the MPS farm source (com.obrotro.wing.core.mpssourceimpl)

		[Fact]
		public void FindResources_AppsDesktopsDocumentsAndFolders()
		{
			Resource[] found = Find(Source(), new Ctx(Alice), "Obrotro.ResourceType", "Obrotro.MPS.Application Obrotro.MPS.Desktop Obrotro.MPS.Document Obrotro.Folder");
			// The null filter drops entries that have no IdAtSource.
			Assert.Equal(new[] { "Notepad", "Calculator", "AliceDesktop", "Handbook" }, found.Select(r => r.getAttributeString("Obrotro.IdAtSource")).Where(n => n != null));
			// A folder id is the FOLDER prefix followed by its path, so cutting the prefix length
			// leaves paths such as \Office.
			Assert.Equal(new[] { "\\", "\\Office\\Editors", "\\Office", "\\Documents" }, found.Where(r => r.getAttributeString("Obrotro.ResourceType") == "Obrotro.Folder").Select(r => r.getAttributeString("Obrotro.Id").Substring(NamespacePrefix.FOLDER.Length)));
		}

		[Fact]
		public void OneResource_DetailsAndIcon()
		{
			// Ids are a type prefix, the farm name, a dot and the name at source.
			Resource notepad = One(Source(), new Ctx(Alice), MPSNamespacePrefix.APP + "Farm1.Notepad");
			Assert.Equal("Text editor", notepad.getAttributeString("Obrotro.Description"));
			Assert.Equal("\\Office\\Editors", notepad.getAttributeString("Obrotro.DisplayPath"));
			Icon icon = (Icon) notepad.getAttribute("Obrotro.DisplayIcon");
			Assert.Equal(new[] { 32, 4 }, new[] { icon.getSize(), icon.getColorDepth() });
			// The first six bytes must be the GIF89a signature.
			Assert.Equal("GIF89a", System.Text.Encoding.ASCII.GetString((byte[]) (Array) icon.getRawBytes(), 0, 6));
		}

		[Fact]
		public void CheckAccessToken_GoodWrongPasswordAndExpired()
		{
			MPSSourceImpl source = Source();
			Assert.Same(AccessTokenValidationResult.SUCCESS, source.checkAccessTokenWithExpiry(Alice).getValidationResult());
			Assert.Same(AccessTokenValidationResult.FAILED, source.checkAccessTokenWithExpiry(new UserDomainPasswordCredentials("alice", "TESTDOM", "wrong")).getValidationResult());
			// bob's account is the farm's expired case, reported as FAILED_SECRET_EXPIRED rather
			// than FAILED.
			Assert.Same(AccessTokenValidationResult.FAILED_SECRET_EXPIRED, source.checkAccessTokenWithExpiry(new UserDomainPasswordCredentials("bob", "TESTDOM", "bob-pw1")).getValidationResult());
		}

		[Fact]
		public void LaunchApplication_IcaFileCarriesAddressAndTicket()
		{
			AppLaunchInfo info = (AppLaunchInfo) Launch(Source(), new Ctx(Alice), MPSNamespacePrefix.APP + "Farm1.Notepad");
			// The template is a minimal WFClient section; fromLaunchInfo adds the address and the
			// logon ticket to it.
			string ica = ICAFile.fromLaunchInfo(info, null, ICAFile.fromReader(new java.io.StringReader("[WFClient]\r\nVersion=2\r\n"), true)).ToString();
			Assert.Contains("\r\nAddress=localhost:1494\r\n", ica);
			// The farm holds exactly one ticket, the one this launch made, and the file must carry
			// it.
			string ticket = farm.Farm.Tickets.Keys.Single();
			Assert.Contains("\r\nLogonTicket=" + ticket + "\r\n", ica);
		}

		[Fact]
		public void Sessions_FindDisconnectAndLogOff()
		{
			MPSSourceImpl source = Source();
			Ctx alice = new Ctx(Alice);
			Launch(source, alice, MPSNamespacePrefix.APP + "Farm1.Notepad");
			Resource session = Find(source, alice, "Obrotro.ResourceType", "Obrotro.MPS.Session").Single();
			Assert.Equal("SRV1", session.getAttributeString("Obrotro.MPS.HostId"));

			// Session control is a behaviour of the CurrentSessions resource, not of a single
			// session.
			MPSSessionControl control = (MPSSessionControl) Find(source, alice, "Obrotro.ResourceType", "Obrotro.MPS.CurrentSessions").Single().getBehavior(MPSBehaviorName.SESSION_CONTROL);
			Assert.True(control.disconnectSessions(alice));
			Assert.False(farm.Farm.Sessions.Single().Active);
			Assert.Empty(farm.Farm.Tickets);   // the launch's ticket went with the disconnect
			Assert.True(control.logoffSessions(alice));
			Assert.Empty(farm.Farm.Sessions);
		}

		[Fact]
		public void PowerOffDesktop_EndsItsSession()
		{
			Ctx alice = new Ctx(Alice);
			Resource desktop = One(Source(), alice, MPSNamespacePrefix.DESKTOP + "Farm1.AliceDesktop");
			((MPSLaunch) desktop.getBehavior(MPSBehaviorName.LAUNCH)).launch(null, alice, new AppLaunchParams(ClientType.ICA_30));
			Assert.Single(farm.Farm.Sessions);
			((MPSDesktopControl) desktop.getBehavior(MPSBehaviorName.DESKTOP_CONTROL)).powerOff(alice);
			Assert.Empty(farm.Farm.Sessions);
		}

		[Fact]
		public void ChangePassword_ThenTheNewOneIsGood()
		{
			MPSSourceImpl source = Source();
			// bob's password starts out expired, which changePassword still takes as the old
			// password.
			UserDomainPasswordCredentials bob = new UserDomainPasswordCredentials("bob", "TESTDOM", "bob-pw1");
			Assert.Same(ChangePasswordResult.NEW_INVALID, source.changePassword(bob, "bob-pw1", "bob-pw1"));   // the service's refusal
			Assert.Same(ChangePasswordResult.SUCCESS, source.changePassword(bob, "bob-pw1", "bob-pw2"));
			Assert.Same(AccessTokenValidationResult.SUCCESS, source.checkAccessTokenWithExpiry(bob).getValidationResult());
		}

		[Fact]
		public void FailOver_ToTheSecondServerWhenTheFirstIsDown()
		{
			// Nothing listens on this port: with the good service second the check fails over and
			// succeeds, and with this one alone it throws SourceIOException.
			MPSConnectionConfig down = new MPSConnectionConfig("http", "127.0.0.1", FarmTestSupport.FreePort());
			Assert.Same(AccessTokenValidationResult.SUCCESS, Source(down, Xml()).checkAccessTokenWithExpiry(Alice).getValidationResult());
			Assert.Throws<SourceIOException>(() => Source(down).checkAccessTokenWithExpiry(Alice));
		}

		private static CommonAppLaunchInfo Launch(MPSSourceImpl source, Ctx ctx, string id)
		{
			return ((MPSLaunch) One(source, ctx, id).getBehavior(MPSBehaviorName.LAUNCH)).launch(null, ctx, new AppLaunchParams(ClientType.ICA_30));
		}

		/// <summary>One request of a user: the token, a device named "client1", caches as maps.</summary>
		private sealed class Ctx : TestUser, Context, DeviceInfo
		{
			/// <summary>
			/// getCache and getOperationCache return the same map, so both share one store; the
			/// screen cache is separate.
			/// </summary>
			private readonly java.util.Map cache = new java.util.HashMap(), screen = new java.util.HashMap();
			private readonly AccessToken token;
			public Ctx(AccessToken token) { this.token = token; }
			/// <summary>
			/// The same token for every source name.
			/// </summary>
			public AccessToken getAccessToken(string sourceName) => token;
			public AccessConditions getAccessConditions() => null;
			public DeviceInfo getClientDeviceInfo() => this;
			public AccessPrefs getAccessPrefs() => null;
			public UserEnvironmentAdaptor getUserEnvironment() => this;
			public java.util.Map getCache(CacheType type) => cache;
			public java.util.Map getOperationCache() => cache;
			public java.util.Map getScreenCache() => screen;
			/// <summary>
			/// No address is ever given back; the setters discard their values.
			/// </summary>
			public Address getAddress(bool trustClientSupplied) => null;
			public void setSuppliedAddress(Address address) { }
			public void setDetectedAddress(Address address) { }
			public string getClientName() => "client1";
			public void setClientName(string name) { }
			public long getDisplayWidth() => 1024;
			public void setDisplayWidth(long width) { }
			public long getDisplayHeight() => 768;
			public void setDisplayHeight(long height) { }
		}
	}
}
