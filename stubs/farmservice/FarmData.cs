// Stand-in for the farm's XML service: the farm it publishes, read from its data file (farm.xml).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace StandIn.Farm
{
	/// <summary>
	/// The data file: a Farm element (name, trust-requests="true" to take Windows account IDs
	/// without a password, and users named with an empty password) holding, in any order:
	///   Capability   text: a capability id the service reports.
	///   Server       name, ip, dns, port: a host that runs published resources.
	///   User         name, domain, password; expired="true" (must change it first),
	///                expires-in="days" (warn of expiry).
	///   App, Desktop name, title, folder (back-slashed path), description, servers (names,
	///                space-separated), users, disabled="true"; a Desktop with poweroff="true" may
	///                be powered off by its users; one with starting="N" is still starting: its
	///                next N launches (and N after each power-off) are asked to retry after
	///                retry-delay="seconds" (default 1). Icon children: size, bpp, base64 raw data.
	///                An App with package (its streaming profile's address) is streamed too; an
	///                App or Desktop with rdp="true" is offered to the remote desktop client too.
	///                window="WIDTHxHEIGHT" and colors (16, 256, high or true): the window it opens
	///                in, sent with its settings.
	///   Document     name, title, folder, description, users, content (its address), Icon children.
	///   Session      user (DOMAIN\name), app, server, state (active|disconnected): running at start.
	///   STA          id, authority-type, ticket-types (space-separated), lifetime (seconds).
	///   Rade         license-duration (seconds).
	/// users: space-separated names (name or DOMAIN\name), "*" for every user who logs on,
	/// "anonymous" for guests. For a resource without Icon children the service sends a default
	/// icon (32x32, 4 bpp), as a farm sends one for every resource.
	///
	/// The Configuration Service beside the farm keeps sites' configuration: a Site element, id
	/// (the SiteIDRoot of the site's bootstrap.conf), holds File children, name (the file's id,
	/// e.g. WebInterface.conf) and text (its content).
	/// </summary>
	public sealed class FarmData
	{
		public string Name;
		public bool TrustRequests;
		public List<string> Capabilities = new List<string>();
		public List<Server> Servers = new List<Server>();
		public List<User> Users = new List<User>();
		public List<Resource> Resources = new List<Resource>();
		public List<XElement> Sessions = new List<XElement>();
		public List<XElement> Sites = new List<XElement>();
		public string StaId, StaAuthorityType;
		public string[] StaTicketTypes = new string[0];
		public int StaLifetime = 100;
		public string RadeLicenseDuration = "3600";

		public sealed class Server
		{
			public string Name, Ip, Dns;
			public int Port;
		}

		public sealed class User
		{
			public string Name, Domain, Password;
			public bool Expired;
			public int ExpiresIn = -1;

			public string Id { get { return Domain + "\\" + Name; } }
		}

		public sealed class Icon
		{
			public int Size, Bpp;
			public string Data;
		}

		public enum Kind { App, Desktop, Document }

		public sealed class Resource
		{
			public Kind Kind;
			public string Name, Title, Folder, Description, Content, Package;
			public string[] Servers, Users;
			public bool Disabled, PowerOff, Rdp;
			public int Starting, StartingLaunches, RetryDelay, WinWidth, WinHeight, WinColor;
			public List<Icon> Icons = new List<Icon>();

			/// <summary>The client types the resource is offered to.</summary>
			public string[] ClientTypes
			{
				get { return Kind == Kind.Document ? new[] { "content" } : new[] { "ica30", Rdp ? "rdp" : null, Package != null ? "rade" : null }.Where(t => t != null).ToArray(); }
			}
		}

		/// <summary>The icon of a resource whose data has none (a GIF, as 4-bpp icons are).</summary>
		private const string DefaultIcon = "R0lGODlhIAAgAPMAAAAAAIAAAACAAICAAAAAgIAAgACAgMDAwICAgP8AAAD/AP//AAAA//8A/wD//////yH5BAAAAAAALAAAAAAgACAAAARaEMhJq72V6c27/5oEjuQmlqh3piyztugLk/IMSk+u73zv57ifcAgEEI++IHL5UDKPzucwKv1Rq70rdqfdFr3Crle8JWPNVbRU/WQz3Us4Ug41gpP2Ow/D71siADs=";

		public static FarmData Load(string path)
		{
			XElement farm = XDocument.Load(path).Root;
			FarmData data = new FarmData();
			data.Name = (string) farm.Attribute("name");
			data.TrustRequests = (bool?) farm.Attribute("trust-requests") ?? false;
			foreach (XElement e in farm.Elements())
			{
				switch (e.Name.LocalName)
				{
					case "Capability":
						data.Capabilities.Add(e.Value.Trim());
						break;
					case "Server":
						data.Servers.Add(new Server { Name = (string) e.Attribute("name"), Ip = (string) e.Attribute("ip"), Dns = (string) e.Attribute("dns"), Port = (int) e.Attribute("port") });
						break;
					case "User":
						data.Users.Add(new User { Name = (string) e.Attribute("name"), Domain = (string) e.Attribute("domain"), Password = (string) e.Attribute("password"),
							Expired = (bool?) e.Attribute("expired") ?? false, ExpiresIn = (int?) e.Attribute("expires-in") ?? -1 });
						break;
					case "App":
					case "Desktop":
					case "Document":
						Resource r = new Resource();
						r.Kind = (Kind) Enum.Parse(typeof(Kind), e.Name.LocalName);
						r.Name = (string) e.Attribute("name");
						r.Title = (string) e.Attribute("title") ?? r.Name;
						r.Folder = (string) e.Attribute("folder");
						r.Description = (string) e.Attribute("description");
						r.Content = (string) e.Attribute("content");
						r.Package = (string) e.Attribute("package");
						r.Servers = split((string) e.Attribute("servers"));
						r.Users = split((string) e.Attribute("users"));
						r.Disabled = (bool?) e.Attribute("disabled") ?? false;
						r.PowerOff = (bool?) e.Attribute("poweroff") ?? false;
						r.Rdp = (bool?) e.Attribute("rdp") ?? false;
						string[] window = split(((string) e.Attribute("window"))?.Replace('x', ' '));
						if (window.Length == 2)
						{
							r.WinWidth = int.Parse(window[0]);
							r.WinHeight = int.Parse(window[1]);
						}
						// the protocol's colour codes
						r.WinColor = new[] { 0, 1, 2, 4, 8 }[Array.IndexOf(new[] { "16", "256", "high", "true" }, (string) e.Attribute("colors")) + 1];
						r.Starting = r.StartingLaunches = (int?) e.Attribute("starting") ?? 0;
						r.RetryDelay = (int?) e.Attribute("retry-delay") ?? 1;
						foreach (XElement i in e.Elements("Icon"))
						{
							r.Icons.Add(new Icon { Size = (int) i.Attribute("size"), Bpp = (int) i.Attribute("bpp"), Data = string.Concat(i.Value.Where(c => !char.IsWhiteSpace(c))) });
						}
						if (r.Icons.Count == 0)
						{
							r.Icons.Add(new Icon { Size = 32, Bpp = 4, Data = DefaultIcon });
						}
						data.Resources.Add(r);
						break;
					case "Session":
						data.Sessions.Add(e);
						break;
					case "Site":
						data.Sites.Add(e);
						break;
					case "STA":
						data.StaId = (string) e.Attribute("id");
						data.StaAuthorityType = (string) e.Attribute("authority-type");
						data.StaTicketTypes = split((string) e.Attribute("ticket-types"));
						data.StaLifetime = (int?) e.Attribute("lifetime") ?? data.StaLifetime;
						break;
					case "Rade":
						data.RadeLicenseDuration = (string) e.Attribute("license-duration") ?? data.RadeLicenseDuration;
						break;
					default:
						throw new FormatException(path + ": unknown element " + e.Name);
				}
			}
			return data;
		}

		private static string[] split(string list)
		{
			return list == null ? new string[0] : list.Split(new char[] { ' ', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
		}
	}
}
