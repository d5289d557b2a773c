// Stand-in for the farm's XML service: its NFuse protocol requests (/scripts/wpnbr.dll): credentials,
// capabilities, published resources, server addresses, launch references, tickets and sessions.
using System;
using System.Collections.Generic;
using System.Linq;
using com.obrotro.xml.NFuseProtocol;
using com.obrotro.xml.rt;

namespace StandIn.Farm
{
	public sealed class NFuseService
	{
		private const string HEX = "0123456789ABCDEF";
		private const string ALNUM = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
		private readonly Farm farm;

		public NFuseService(Farm farm)
		{
			this.farm = farm;
		}

		public XmlMessage Answer(XmlMessage request, string[] basic)
		{
			if (request is RequestValidateCredentials)
			{
				FarmData.User user = farm.Identify(of(((RequestValidateCredentials) request).Credentials), basic, true);
				if (user == null)
				{
					throw new FarmError("failed-credentials");
				}
				ResponseValidateCredentials reply = new ResponseValidateCredentials();
				reply.DaysUntilPasswordExpiry = user.ExpiresIn;
				reply.ShowPasswordExpiryWarning = user.ExpiresIn >= 0;
				return reply;
			}
			if (request is RequestCapabilities)
			{
				ResponseCapabilities reply = new ResponseCapabilities();
				reply.CapabilityId = farm.Data.Capabilities.Select(id => new CapabilityId { content = id }).ToArray();
				return reply;
			}
			if (request is RequestAppData)
			{
				return appData((RequestAppData) request, basic);
			}
			if (request is RequestAddress)
			{
				return address((RequestAddress) request, basic);
			}
			if (request is RequestLaunchRef)
			{
				RequestLaunchRef r = (RequestLaunchRef) request;
				Launch launch = launchOf(r.TicketTag, r.Credentials == null ? null : farm.Identify(of(r.Credentials), basic, false));
				launch.LaunchRef = farm.NewToken(32, ALNUM);
				farm.Commit(launch);
				return new ResponseLaunchRef { LaunchRef = launch.LaunchRef };
			}
			if (request is RequestTicket)
			{
				RequestTicket r = (RequestTicket) request;
				Launch launch = launchOf(r.TicketTag, farm.Identify(of(r.Credentials), basic, true));
				if (r.LaunchRef != null && r.LaunchRef != launch.LaunchRef)
				{
					throw new FarmError("unspecified");
				}
				string ticket = farm.NewToken(30, ALNUM);
				farm.Tickets[ticket] = launch;
				farm.Commit(launch);
				return new ResponseTicket { Ticket = ticket };
			}
			if (request is RequestReconnectSessionData)
			{
				return sessions((RequestReconnectSessionData) request, basic);
			}
			if (request is RequestDisconnectUserSessions)
			{
				RequestDisconnectUserSessions r = (RequestDisconnectUserSessions) request;
				FarmData.User user = farm.Identify(of(r.Credentials), basic, true);
				invalidate(r.Tickets);
				farm.SessionsOf(user).ForEach(s => s.Active = false);
				return new ResponseDisconnectUserSessions();
			}
			if (request is RequestLogoffUserSessions)
			{
				RequestLogoffUserSessions r = (RequestLogoffUserSessions) request;
				FarmData.User user = farm.Identify(of(r.Credentials), basic, true);
				invalidate(r.Tickets);
				farm.LogOff(farm.SessionsOf(user));
				return new ResponseLogoffUserSessions();
			}
			throw new FarmError("bad-request");
		}

		public static Credentials of(com.obrotro.xml.NFuseProtocol.Credentials c)
		{
			if (c == null)
			{
				return null;
			}
			Credentials r = new Credentials { LinkAuthenticated = c.LinkAuthenticated, AnonymousUser = c.AnonymousUser, UserName = c.UserName };
			r.Domain = c.Domain == null ? null : c.Domain.w;
			if (c.Password != null)
			{
				r.Password = c.Password.PasswordText ?? "";
				r.PasswordEncoding = c.Password.encoding;
			}
			foreach (ID id in c.ID ?? new ID[0])
			{
				r.Ids.Add(new string[] { id.type, id.Value });
			}
			return r;
		}

		/// <summary>
		/// The resources the caller may see (all of them for a request without credentials), of
		/// the client types and names asked for, with the details and icons asked for.
		/// </summary>
		private ResponseAppData appData(RequestAppData r, string[] basic)
		{
			bool everyone = r.Credentials == null;
			FarmData.User user = everyone ? null : farm.Identify(of(r.Credentials), basic, true);
			string[] details = r.DesiredDetails ?? new string[0];
			Func<string, bool> wanted = d => details.Any(x => Farm.same(x, d) || Farm.same(x, "all"));
			List<AppData> list = new List<AppData>();
			for (int i = 0; i < farm.Data.Resources.Count; i++)
			{
				FarmData.Resource res = farm.Data.Resources[i];
				string[] clientTypes = res.ClientTypes;
				if (!farm.CanSee(user, everyone, res)
					|| (r.AppName != null && !r.AppName.Any(n => Farm.same(n, res.Name)))
					|| (r.ClientType != null && !r.ClientType.Any(t => clientTypes.Any(c => Farm.same(t, c)) || Farm.same(t, "all"))))
				{
					continue;
				}
				AppData a = new AppData { InName = res.Name, FName = res.Title, SeqNo = i + 1, ClientType = clientTypes };
				a.DataType = new DataType { value = "app" };
				a.ServerType = res.Kind == FarmData.Kind.Document ? null : "win32";
				Details d = new Details();
				if (wanted("defaults") && res.Kind == FarmData.Kind.Document)
				{
					d.ContentSettings = new ContentSettings[] { new ContentSettings { appisdisabled = res.Disabled, Folder = res.Folder, Description = res.Description, ContentAddress = res.Content } };
				}
				else if (wanted("defaults"))
				{
					d.Settings = new Settings[] { new Settings { appisdisabled = res.Disabled, appisdesktop = res.Kind == FarmData.Kind.Desktop, Folder = res.Folder, Description = res.Description,
						WinType = res.WinWidth > 0 ? "pixels" : null, WinWidth = res.WinWidth, WinHeight = res.WinHeight, WinColor = res.WinColor } };
				}
				FarmData.Icon legacy = res.Icons.FirstOrDefault(x => x.Size == 32 && x.Bpp == 4);
				if (wanted("icon") && legacy != null)
				{
					d.Icon = new string[] { Codec.encodeAtoP(Convert.FromBase64String(legacy.Data)) };
				}
				if (d.Settings != null || d.ContentSettings != null || d.Icon != null)
				{
					a.Details = new Details[] { d };
				}
				if (wanted("permissions") && res.PowerOff)
				{
					a.Permissions = new Permissions { PermissionId = new string[] { "machine-poweroff" } };
				}
				a.IconData = (r.DesiredIconData ?? new DesiredIconData[0])
					.Where(w => w != null && Farm.same(w.format, "raw"))
					.SelectMany(w => res.Icons.Where(x => x.Size.ToString() == w.size && x.Bpp.ToString() == w.bpp))
					.Select(x => new IconData { size = x.Size, bpp = x.Bpp, format = "raw", Value = x.Data }).ToArray();
				list.Add(a);
			}
			ResponseAppData reply = new ResponseAppData();
			reply.AppDataSet = new AppDataSet[] { new AppDataSet { AppData = list.ToArray() } };
			return reply;
		}

		/// <summary>
		/// A server for a published application or desktop (the least loaded of its servers), or
		/// the server of the caller's session to reconnect; the ticket tag names the launch. A
		/// desktop that is still starting asks for the launch to be retried; a resource is launched
		/// only with a client type it is offered to (ica30 where none is asked for).
		/// </summary>
		private ResponseAddress address(RequestAddress r, string[] basic)
		{
			FarmData.User user = r.Credentials == null ? null : farm.Identify(of(r.Credentials), basic, true);
			if (r.Name == null)
			{
				throw new FarmError("bad-request");
			}
			string clientType = r.ClientType ?? "ica30";
			Launch launch = new Launch { User = user, ClientName = r.ClientName };
			SessionName name = r.Name.SessionName;
			if (name != null)
			{
				launch.Session = farm.SessionsOf(user).FirstOrDefault(s => Farm.same(s.Resource.Name, name.InName)
					&& name.HostId != null && Farm.same(s.Server.Name, name.HostId.Value) && s.Id == name.SessionId);
				if (launch.Session == null)
				{
					throw new FarmError("unspecified");
				}
				launch.Resource = launch.Session.Resource;
				launch.Server = launch.Session.Server;
			}
			else
			{
				launch.Resource = farm.FindResource(r.Name.AppName);
				if (launch.Resource == null || launch.Resource.Kind == FarmData.Kind.Document || !farm.CanSee(user, false, launch.Resource)
					|| !launch.Resource.ClientTypes.Any(c => Farm.same(c, clientType)))
				{
					throw new FarmError("unspecified");
				}
				if (launch.Resource.Disabled)
				{
					throw new FarmError("disallowed");
				}
				if (launch.Resource.Starting > 0)
				{
					launch.Resource.Starting--;
					return new ResponseAddress { ErrorId = "retry-required", RetryDelayHint = launch.Resource.RetryDelay, RetryReason = launch.Resource.Title + " is starting" };
				}
				launch.Server = farm.ChooseServer(launch.Resource);
			}
			string type = r.ServerAddress == null || r.ServerAddress.addresstype == null ? "dot" : r.ServerAddress.addresstype;
			FarmData.Server server = launch.Server;
			string value;
			switch (type)
			{
				case "dot": case "no-change": value = server.Ip; break;
				case "dns": value = server.Dns; break;
				case "dot-port": value = server.Ip + ":" + server.Port; break;
				case "dns-port": value = server.Dns + ":" + server.Port; break;
				case "port": value = server.Port.ToString(); break;
				case "uri": value = launch.Resource.Package ?? throw new FarmError("unsupported-address-type"); break;
				default: throw new FarmError("unsupported-address-type");
			}
			launch.Tag = farm.NewToken(16, HEX);
			farm.Launches[launch.Tag] = launch;
			ResponseAddress reply = new ResponseAddress { ServerType = "win32", ConnectionType = "tcp", ClientType = clientType, TicketTag = launch.Tag };
			reply.ServerAddress = new ServerAddress { addresstype = type, Value = value };
			return reply;
		}

		private Launch launchOf(string tag, FarmData.User user)
		{
			Launch launch;
			if (tag == null || !farm.Launches.TryGetValue(tag, out launch) || launch.User != user)
			{
				throw new FarmError("unspecified");
			}
			return launch;
		}

		private ResponseReconnectSessionData sessions(RequestReconnectSessionData r, string[] basic)
		{
			FarmData.User user = farm.Identify(of(r.Credentials), basic, true);
			string[] types = r.SessionType ?? new string[] { "active", "disconnected" };
			List<AppData> list = new List<AppData>();
			foreach (Session s in farm.SessionsOf(user))
			{
				if (types.Any(t => Farm.same(t, s.Active ? "active" : "disconnected")))
				{
					AppData a = new AppData { type = "session", InName = s.Resource.Name, FName = s.Resource.Title, SessionId = s.Id, ServerType = "win32", ClientType = new string[] { "ica30" } };
					a.DataType = new DataType { value = "session" };
					a.HostId = new HostId { type = "name", Value = s.Server.Name };
					list.Add(a);
				}
			}
			ResponseReconnectSessionData reply = new ResponseReconnectSessionData();
			reply.AppDataSet = new AppDataSet[] { new AppDataSet { AppData = list.ToArray() } };
			return reply;
		}

		/// <summary>
		/// The logon tickets named (tag and ticket) can no longer be used.
		/// </summary>
		private void invalidate(Tickets tickets)
		{
			foreach (Ticket t in tickets == null || tickets.Ticket == null ? new Ticket[0] : tickets.Ticket)
			{
				Launch launch;
				if (t.Text != null && farm.Tickets.TryGetValue(t.Text, out launch) && launch.Tag == t.tag)
				{
					farm.Tickets.Remove(t.Text);
				}
			}
		}
	}
}
