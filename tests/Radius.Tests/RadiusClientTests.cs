/*
 * Exercises the RADIUS client and the authenticator built on it against an in-process RADIUS
 * server with two configured users. Client builds a client from the library's default
 * configuration with a short retry delay and a single retry, so failover finishes quickly. The
 * last test places a forging responder and a silent socket ahead of the real server in the server
 * list.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.obrotro.radius;
using StandIn.Radius;
using Xunit;

namespace Radius.Tests
{
	public class RadiusClientTests : IDisposable
	{
		private const string Secret = "s3cret";
		/// <summary>
		/// Port 0 lets the system choose; the tests read it back through server.Port.
		/// </summary>
		private readonly RadiusServer server = new RadiusServer(0, Secret, new[] {
			"alice 1234 567890",
			"bob 1111 222222 next 333333" });

		public RadiusClientTests() { server.Start(); }
		public void Dispose() { server.Stop(); }

		private static RadiusClient Client(params string[] servers)
		{
			RadiusConfiguration config = RadiusClientFactory.getInstance().getDefaultConfiguration();
			config.setServers(servers);
			config.setSecret(Secret);
			config.setNasIdentifier("wi-tests");
			config.setRetryDelay(50);
			// With one retry allowed, each server in the list gets a bounded number of datagrams
			// before the client moves on.
			config.setRetryMaximum(1);
			return RadiusClientFactory.getInstance().createClient(config);
		}

		private static RadiusPacket Send(RadiusSession session, RadiusClient client, string user, string password)
		{
			// Code 1 is Access-Request; the tests expect 2 (Access-Accept) or 3 (Access-Reject)
			// back.
			RadiusPacket request = client.createPacket(1);
			request.setUserName(user);
			request.setUserPassword(password);
			return session.send(request);
		}

		[Fact]
		public void PasscodeIsAcceptedOrRejected()
		{
			RadiusClient client = Client("127.0.0.1:" + server.Port);
			Assert.Equal(2, Send(client.createSession(), client, "alice", "1234567890").getCode());
			// The same user with a different password must be rejected.
			Assert.Equal(3, Send(client.createSession(), client, "alice", "1234000000").getCode());
		}

		[Fact]
		public void AuthenticatorAnswersAChallengeThroughTheSameSession()
		{
			com.obrotro.authenticators.RADIUSAuthenticatorFactory factory = new com.obrotro.authenticators.RADIUSAuthenticatorFactory();
			factory.configure(java.util.Arrays.asList(new object[] { "127.0.0.1:" + server.Port }), Secret, false, 2, 60);
			com.obrotro.authenticators.RADIUSAuthenticator bob = factory.createAuthenticator("bob");
			// The first answer gets a challenge. The second call on the same authenticator object
			// answers it, so the authenticator must carry the session between calls.
			Assert.Equal("NEXT_TOKENCODE", bob.authenticate("1111222222"));
			Assert.Equal(com.obrotro.authenticators.RADIUSAuthenticator.RET_SUCCESS, bob.authenticate("333333"));
			Assert.Equal(com.obrotro.authenticators.RADIUSAuthenticator.RET_INVALID, factory.createAuthenticator("alice").authenticate("1234000000"));
		}

		[Fact]
		public void ForgedReplyIsDroppedAndSilentServerTimesOutThenTheNextServerAnswers()
		{
			using (Socket forger = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
			using (Socket silent = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
			{
				// Both sockets take ephemeral loopback ports. The silent one never reads, so
				// requests sent to it go unanswered.
				forger.Bind(new IPEndPoint(IPAddress.Loopback, 0));
				silent.Bind(new IPEndPoint(IPAddress.Loopback, 0));
				int received = 0;
				Thread t = new Thread(() =>
				{
					byte[] b = new byte[4096];
					EndPoint from = new IPEndPoint(IPAddress.Any, 0);
					try
					{
						while (true)
						{
							forger.ReceiveFrom(b, ref from);
							Interlocked.Increment(ref received);
							// Turns the request in place into an Accept with a length of 20 (bytes
							// 2 and 3, big-endian), a bare header. The identifier and request
							// authenticator are echoed unchanged instead of a proper Response
							// Authenticator.
							b[0] = 2;
							b[2] = 0;
							b[3] = 20;
							forger.SendTo(b, 20, SocketFlags.None, from);
						}
					}
					catch (Exception) { }
				}) { IsBackground = true };
				t.Start();

				RadiusClient client = Client("127.0.0.1:" + ((IPEndPoint)forger.LocalEndPoint).Port,
					"127.0.0.1:" + ((IPEndPoint)silent.LocalEndPoint).Port, "127.0.0.1:" + server.Port);
				Assert.Equal(2, Send(client.createSession(), client, "alice", "1234567890").getCode());
				// Two datagrams reached the forger, in line with one try plus the one retry
				// configured, and the Accept still came from the real server.
				Assert.Equal(2, received);
				Assert.Equal(2, Send(client.createSession(), client, "alice", "1234567890").getCode());
				// The count is unchanged, so the second session never sent to the forger.
				Assert.Equal(2, received);
			}
		}
	}
}
