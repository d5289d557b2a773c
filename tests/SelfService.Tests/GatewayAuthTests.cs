/*
 * Calls the gateway authentication service client from the ASP platform utilities, against a
 * service started on an ephemeral port with sessions loaded from sessions.xml. The tests check the
 * access information returned for a session, the failure when another user asks for it, and that
 * logout ends a session. A failure's message key and arguments are also rendered through the
 * site's string bundle.
 */
using System;
using System.IO;
using com.obrotro.wi.authservice;
using com.obrotro.wi.mvc.asp;
using com.obrotro.wi.util;
using com.obrotro.wing.util;
using StandIn.GatewayAuth;
using TestSupport;
using Xunit;

namespace SelfService.Tests
{
	/// <summary>The gateway's authentication service through its client com.obrotro.wi.authservice.aspnetproxy, as age/Callback and AGEUtilities get it.</summary>
	public class GatewayAuthTests : IDisposable
	{
		private readonly GatewayAuthService service = new GatewayAuthService(
			Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sessions.xml"), 0);
		private readonly ASClient client;

		public GatewayAuthTests()
		{
			service.Start();
			client = new AspPlatformSpecificUtils().getASClientFactory().getASClient("http://127.0.0.1:" + service.Port + "/AuthenticationService.asmx");
		}

		public void Dispose() { service.Stop(); }

		[Fact]
		public void AccessInfoOfTheUsersSession()
		{
			// The user and domain here differ in letter case from the other calls, and the test
			// expects the lookup to succeed.
			AccessInfo info = client.getAccessInfo("AGSESSION-0001", "ALICE", "example");
			Assert.Equal("127.0.0.1", info.getClientIPAddress());
			Assert.Equal("alice-pc", info.getClientName());
			Assert.Equal("Farm1", info.getFarmName());
			Assert.Equal("F1", info.getFarmID());
			Assert.Equal("Direct", info.getAccessMode());
			Assert.Equal(new[] { "AGEE:Corporate", "AGEE:Antivirus" }, info.getAccessConditions());
			// The same session asked for by another user must fail.
			ASOperationFailedException other = Assert.Throws<ASOperationFailedException>(() => client.getAccessInfo("AGSESSION-0001", "bob", "EXAMPLE"));
			// as the site logs it, in its strings
			string message = new LocalizableString(new WIResourceBundleFactory("wi_strings", new TestSite(AppDomain.CurrentDomain.BaseDirectory)), other.getMessageKey(), other.getMessageArguments()).toString(java.util.Locale.ENGLISH);
			Assert.Equal("The gateway's authentication service gave no information on the session: The session belongs to another user (2).", message);
		}

		[Fact]
		public void LogoutEndsTheSession()
		{
			client.logoutSession("AGSESSION-0002", "bob", "EXAMPLE");
			// After logout, both a lookup and a second logout of the same session fail.
			Assert.Throws<ASOperationFailedException>(() => client.getAccessInfo("AGSESSION-0002", "bob", "EXAMPLE"));
			Assert.Throws<ASOperationFailedException>(() => client.logoutSession("AGSESSION-0002", "bob", "EXAMPLE"));
		}
	}
}
