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
			config.setRetryMaximum(1);
			return RadiusClientFactory.getInstance().createClient(config);
		}

		private static RadiusPacket Send(RadiusSession session, RadiusClient client, string user, string password)
		{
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
			Assert.Equal(3, Send(client.createSession(), client, "alice", "1234000000").getCode());
		}

		[Fact]
		public void ChallengeIsAnsweredThroughTheSameSession()
		{
			RadiusClient client = Client("127.0.0.1:" + server.Port);
			RadiusSession session = client.createSession();
			RadiusPacket challenge = Send(session, client, "bob", "1111222222");
			Assert.Equal(11, challenge.getCode());
			Assert.Equal("NEXT_TOKENCODE", challenge.getStringAttribute(18));
			Assert.Equal(2, Send(session, client, "bob", "333333").getCode());
		}

		[Fact]
		public void ForgedReplyIsDroppedAndSilentServerTimesOutThenTheNextServerAnswers()
		{
			using (Socket forger = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
			using (Socket silent = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
			{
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
				Assert.Equal(2, received);
				Assert.Equal(2, Send(client.createSession(), client, "alice", "1234567890").getCode());
				Assert.Equal(2, received);
			}
		}
	}
}
