using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using com.obrotro.xml.rt;
using StandIn.Farm;
using Xunit;
using NF = com.obrotro.xml.NFuseProtocol;

namespace FarmService.Tests
{
	/// <summary>
	/// The farm stand-in at the level the XML client (006) rests on: NFuse requests built with the
	/// 010 classes, marshalled and posted over HTTP, the replies read back with the marshaller.
	/// </summary>
	public class FarmServiceTests : IDisposable
	{
		private readonly StandIn.Farm.FarmService service = new StandIn.Farm.FarmService(
			FarmData.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "farm.xml")), 0, -1, null);

		public FarmServiceTests() { service.Start(); }
		public void Dispose() { service.Stop(); }

		private XmlMessage Send(XmlMessage request)
		{
			XmlMarshall m = new NF.NFuseProtocolMarshaller(new java.lang.Integer(5), new java.lang.Integer(1));
			byte[] body = Encoding.UTF8.GetBytes(m.MarshallMessageUTF8(request));
			HttpWebRequest http = (HttpWebRequest) WebRequest.Create("http://127.0.0.1:" + service.Port + "/scripts/wpnbr.dll");
			http.Method = "POST";
			http.ContentType = "text/xml";
			http.ContentLength = body.Length;
			using (Stream s = http.GetRequestStream()) { s.Write(body, 0, body.Length); }
			using (WebResponse response = http.GetResponse())
			using (MemoryStream data = new MemoryStream())
			{
				response.GetResponseStream().CopyTo(data);
				XmlMessage reply = m.MessageDataReceived((sbyte[]) (Array) data.ToArray());
				Assert.NotNull(reply);
				return reply;
			}
		}

		private static NF.Credentials Creds(string user, string password)
		{
			NF.Credentials c = new NF.Credentials { UserName = user, Domain = new NF.Domain { type = "NT", w = "TESTDOM" } };
			if (password != null)
			{
				c.Password = new NF.Password { encoding = "cleartext", PasswordText = password };
			}
			return c;
		}

		private static string ErrorId(XmlMessage reply)
		{
			return Assert.IsType<NF.ResponseError>(reply).ErrorId;
		}

		private NF.AppData[] Sessions(params string[] types)
		{
			NF.RequestReconnectSessionData r = new NF.RequestReconnectSessionData { Credentials = Creds("alice", "alice-pw1"), SessionType = types };
			return Assert.IsType<NF.ResponseReconnectSessionData>(Send(r)).AppDataSet[0].AppData ?? new NF.AppData[0];
		}

		/// <summary>Address, then a logon ticket for its tag: the launch starts a session.</summary>
		private string Launch(string app)
		{
			NF.RequestAddress address = new NF.RequestAddress { Credentials = Creds("alice", "alice-pw1"), Name = new NF.Name { AppName = app } };
			address.ServerAddress = new NF.ServerAddress { addresstype = "dot-port" };
			NF.ResponseAddress located = Assert.IsType<NF.ResponseAddress>(Send(address));
			Assert.Equal("127.0.0.1:1494", located.ServerAddress.Value);
			return located.TicketTag;
		}

		[Fact]
		public void ValidateCredentials_GoodWrongAndExpiredPassword()
		{
			Assert.IsType<NF.ResponseValidateCredentials>(Send(new NF.RequestValidateCredentials { Credentials = Creds("alice", "alice-pw1") }));
			Assert.Equal("failed-credentials", ErrorId(Send(new NF.RequestValidateCredentials { Credentials = Creds("alice", "wrong") })));
			Assert.Equal("must-change-credentials", ErrorId(Send(new NF.RequestValidateCredentials { Credentials = Creds("bob", "bob-pw1") })));
		}

		[Fact]
		public void AppData_UserSeesHerResourcesWithFoldersAndIcons()
		{
			NF.RequestAppData r = new NF.RequestAppData { Credentials = Creds("alice", "alice-pw1"), ServerType = new[] { "all" }, ClientType = new[] { "ica30", "content" } };
			r.DesiredDetails = new[] { "defaults" };
			r.DesiredIconData = new[] { new NF.DesiredIconData { size = "32", bpp = "32", format = "raw" } };
			NF.AppData[] apps = Assert.IsType<NF.ResponseAppData>(Send(r)).AppDataSet[0].AppData;

			Assert.Equal(new[] { "Notepad", "Calculator", "AliceDesktop", "Handbook" }, apps.Select(a => a.InName));
			Assert.Equal("Office\\Editors", apps[0].Details[0].Settings[0].Folder);
			Assert.Equal("PNG", Encoding.ASCII.GetString(Convert.FromBase64String(apps[0].IconData.Single().Value), 1, 3));
			Assert.True(apps[2].Details[0].Settings[0].appisdesktop);
			Assert.Equal("http://127.0.0.1/docs/handbook.html", apps[3].Details[0].ContentSettings[0].ContentAddress);
		}

		[Fact]
		public void LaunchReferenceAndTicket_StartASessionToReconnect()
		{
			string tag = Launch("Notepad");
			NF.RequestLaunchRef launchRef = new NF.RequestLaunchRef { TicketTag = tag, LaunchRefType = "ICA", Credentials = Creds("alice", null) };
			string reference = Assert.IsType<NF.ResponseLaunchRef>(Send(launchRef)).LaunchRef;
			NF.RequestTicket ticket = new NF.RequestTicket { TicketTag = tag, LaunchRef = reference, Credentials = Creds("alice", "alice-pw1") };
			Assert.Equal(30, Assert.IsType<NF.ResponseTicket>(Send(ticket)).Ticket.Length);

			NF.AppData session = Sessions("active", "disconnected").Single();
			Assert.Equal("session", session.type);
			Assert.Equal("Notepad", session.InName);
			Assert.Equal("SRV1", session.HostId.Value);
		}

		[Fact]
		public void DisconnectThenLogoff_ActOnTheLaunchedSession()
		{
			string tag = Launch("Notepad");
			Send(new NF.RequestTicket { TicketTag = tag, Credentials = Creds("alice", "alice-pw1") });

			Assert.IsType<NF.ResponseDisconnectUserSessions>(Send(new NF.RequestDisconnectUserSessions { Credentials = Creds("alice", "alice-pw1") }));
			Assert.Empty(Sessions("active"));
			Assert.Single(Sessions("disconnected"));

			Assert.IsType<NF.ResponseLogoffUserSessions>(Send(new NF.RequestLogoffUserSessions { Credentials = Creds("alice", "alice-pw1") }));
			Assert.Empty(Sessions("active", "disconnected"));
		}
	}
}
