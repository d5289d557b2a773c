// Stand-in for the farm's XML service: the farm's running state (sessions, launches, tickets) and
// the checks of who is asking, shared by all its protocols.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace StandIn.Farm
{
	/// <summary>
	/// A refusal: the protocol's ResponseError carries this error id.
	/// </summary>
	public sealed class FarmError : Exception
	{
		public readonly string ErrorId;

		public FarmError(string errorId) : base(errorId)
		{
			ErrorId = errorId;
		}
	}

	/// <summary>
	/// The request asks for the web server's own logon (LinkAuthenticated) and came without, or
	/// with a wrong, HTTP Basic authorization: answered with 401.
	/// </summary>
	public sealed class AuthenticationRequired : Exception
	{
	}

	/// <summary>
	/// The credentials of a request, whichever protocol class carried them.
	/// </summary>
	public sealed class Credentials
	{
		public string LinkAuthenticated, AnonymousUser, UserName, Domain, Password, PasswordEncoding;
		public List<string[]> Ids = new List<string[]>();
	}

	public sealed class Session
	{
		public string Id;
		public FarmData.User User;
		public FarmData.Resource Resource;
		public FarmData.Server Server;
		public bool Active;
		public string ClientName;
	}

	/// <summary>
	/// A server handed out for a resource under a ticket tag; the launch reference or ticket
	/// issued for the tag starts its session (or reconnects the session it was asked for).
	/// </summary>
	public sealed class Launch
	{
		public string Tag, LaunchRef, ClientName;
		public FarmData.User User;
		public FarmData.Resource Resource;
		public FarmData.Server Server;
		public Session Session;
	}

	public sealed class Farm
	{
		public readonly FarmData Data;
		public readonly List<Session> Sessions = new List<Session>();
		public readonly Dictionary<string, Launch> Launches = new Dictionary<string, Launch>();
		/// <summary>Logon tickets issued, by ticket.</summary>
		public readonly Dictionary<string, Launch> Tickets = new Dictionary<string, Launch>();
		private readonly RandomNumberGenerator random = RandomNumberGenerator.Create();
		private int lastSessionId;

		public Farm(FarmData data)
		{
			Data = data;
			foreach (System.Xml.Linq.XElement e in data.Sessions)
			{
				Session s = new Session();
				s.Id = (++lastSessionId).ToString();
				s.User = FindUser((string) e.Attribute("user"), null);
				s.Resource = FindResource((string) e.Attribute("app"));
				s.Server = FindServer((string) e.Attribute("server"));
				s.Active = (string) e.Attribute("state") != "disconnected";
				if (s.User == null || s.Resource == null || s.Server == null)
				{
					throw new FormatException("Session " + e + " names an unknown user, app or server");
				}
				Sessions.Add(s);
			}
		}

		/// <summary>
		/// name, DOMAIN\name or name@domain; domain null or empty matches any.
		/// </summary>
		public FarmData.User FindUser(string name, string domain)
		{
			if (name == null)
			{
				return null;
			}
			int slash = name.IndexOf('\\');
			if (slash >= 0)
			{
				domain = name.Substring(0, slash);
				name = name.Substring(slash + 1);
			}
			if (name.IndexOf('@') >= 0)
			{
				return Data.Users.FirstOrDefault(u => same(u.Name + "@" + u.Domain, name));
			}
			return Data.Users.FirstOrDefault(u => same(u.Name, name) && (string.IsNullOrEmpty(domain) || same(u.Domain, domain)));
		}

		public FarmData.Resource FindResource(string name)
		{
			return Data.Resources.FirstOrDefault(r => same(r.Name, name));
		}

		public FarmData.Server FindServer(string name)
		{
			return Data.Servers.FirstOrDefault(s => same(s.Name, name));
		}

		/// <summary>
		/// The user the credentials name; null for a guest. A password, when given, must be the
		/// user's (cleartext or ctx1), or empty where the farm trusts requests; needPassword
		/// refuses credentials without one. A user whose password has expired is refused until it
		/// is changed.
		/// </summary>
		public FarmData.User Identify(Credentials c, string[] basic, bool needPassword)
		{
			if (c == null)
			{
				throw new FarmError("failed-credentials");
			}
			if (c.AnonymousUser != null)
			{
				return null;
			}
			FarmData.User user;
			if (c.LinkAuthenticated != null)
			{
				user = basic == null ? null : FindUser(basic[0], null);
				if (user == null || user.Password != basic[1])
				{
					throw new AuthenticationRequired();
				}
			}
			else if (c.Ids.Count > 0)
			{
				// Windows account names, taken on the web server's word only where the farm trusts it.
				if (!Data.TrustRequests)
				{
					throw new FarmError("not-trusted");
				}
				string[] sam = c.Ids.FirstOrDefault(id => same(id[0], "SAM"));
				user = sam == null ? null : FindUser(sam[1], null);
				if (user == null)
				{
					throw new FarmError("failed-credentials");
				}
			}
			else
			{
				user = FindUser(c.UserName, c.Domain);
				// A farm that trusts the web server takes its word for a user it names with an empty
				// password (one the gateway logged on with a smart card).
				bool vouched = Data.TrustRequests && c.Password == "";
				if (user == null || (c.Password == null ? needPassword : !vouched && !passwordMatches(user, c)))
				{
					throw new FarmError("failed-credentials");
				}
				if (c.Password == null)
				{
					return user;
				}
			}
			if (user.Expired)
			{
				throw new FarmError("must-change-credentials");
			}
			return user;
		}

		private static bool passwordMatches(FarmData.User user, Credentials c)
		{
			if (c.PasswordEncoding == null || same(c.PasswordEncoding, "cleartext"))
			{
				return c.Password == user.Password;
			}
			return same(c.PasswordEncoding, "ctx1") && c.Password == Codec.ctx1(user.Password);
		}

		/// <summary>
		/// everyone: a request without credentials (the web server's details query) sees all.
		/// </summary>
		public bool CanSee(FarmData.User user, bool everyone, FarmData.Resource r)
		{
			return everyone || r.Users.Any(u => user == null ? same(u, "anonymous")
				: u == "*" || same(u, user.Name) || same(u, user.Id));
		}

		/// <summary>
		/// The least loaded of the resource's servers.
		/// </summary>
		public FarmData.Server ChooseServer(FarmData.Resource r)
		{
			FarmData.Server server = r.Servers.Select(FindServer).Where(s => s != null)
				.OrderBy(s => Sessions.Count(x => x.Server == s)).FirstOrDefault();
			if (server == null)
			{
				throw new FarmError("no-server");
			}
			return server;
		}

		/// <summary>
		/// Starts the launch's session, or makes the session it reconnects active again.
		/// </summary>
		public void Commit(Launch launch)
		{
			if (launch.Session == null)
			{
				launch.Session = new Session { Id = (++lastSessionId).ToString(), User = launch.User, Resource = launch.Resource, Server = launch.Server };
				Sessions.Add(launch.Session);
			}
			launch.Session.Active = true;
			launch.Session.ClientName = launch.ClientName;
		}

		/// <summary>
		/// Ends the sessions, with the launches and tickets that lead to them.
		/// </summary>
		public void LogOff(List<Session> ended)
		{
			Sessions.RemoveAll(ended.Contains);
			foreach (Launch launch in Launches.Values.Where(l => ended.Contains(l.Session)).ToList())
			{
				Launches.Remove(launch.Tag);
				foreach (string ticket in Tickets.Where(t => t.Value == launch).Select(t => t.Key).ToList())
				{
					Tickets.Remove(ticket);
				}
			}
		}

		public List<Session> SessionsOf(FarmData.User user)
		{
			return Sessions.Where(s => user != null && s.User == user).ToList();
		}

		/// <summary>
		/// A random token of the given length over the alphabet.
		/// </summary>
		public string NewToken(int length, string alphabet)
		{
			byte[] bytes = new byte[length];
			random.GetBytes(bytes);
			return new string(bytes.Select(b => alphabet[b % alphabet.Length]).ToArray());
		}

		public static bool same(string a, string b)
		{
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}
	}
}
