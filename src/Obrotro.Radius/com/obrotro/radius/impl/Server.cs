namespace com.obrotro.radius.impl
{
	using System;
	using System.Net;
	using System.Net.Sockets;

	/// <summary>
	/// One configured RADIUS server, written "host" or "host:port"; the port defaults to 1812.
	/// </summary>
	public class Server
	{
		public const int DEFAULT_PORT = 1812;

		private string m_host;
		private int m_port;
		private sbyte[] m_secret;

		public Server(string server, sbyte[] secret)
		{
			string spec = server.Trim();
			int colon = spec.LastIndexOf(':');
			this.m_host = (colon < 0) ? spec : spec.Substring(0, colon);
			this.m_port = (colon < 0) ? DEFAULT_PORT : int.Parse(spec.Substring(colon + 1).Trim());
			this.m_secret = secret;
		}

		/// <summary>
		/// The name is looked up on every call, so a changed DNS entry is followed; the endpoints
		/// speak IPv4 only.
		/// </summary>
		public virtual IPAddress getAddress()
		{
			IPAddress address;
			if (IPAddress.TryParse(this.m_host, out address))
			{
				return address;
			}
			foreach (IPAddress candidate in Dns.GetHostAddresses(this.m_host))
			{
				if (candidate.AddressFamily == AddressFamily.InterNetwork)
				{
					return candidate;
				}
			}
			throw new SocketException((int)SocketError.HostNotFound);
		}

		public virtual int getPort()
		{
			return this.m_port;
		}

		public virtual sbyte[] getSecret()
		{
			return this.m_secret;
		}

		public override bool Equals(object o)
		{
			Server other = o as Server;
			return other != null && other.m_port == this.m_port && string.Equals(other.m_host, this.m_host, StringComparison.OrdinalIgnoreCase);
		}

		public override int GetHashCode()
		{
			return this.m_host.ToLowerInvariant().GetHashCode() ^ this.m_port;
		}

		public override string ToString()
		{
			return this.m_host + ":" + this.m_port;
		}
	}
}
