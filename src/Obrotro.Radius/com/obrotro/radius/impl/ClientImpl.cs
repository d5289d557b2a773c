/*
 * Turns a configuration into a list of servers, each paired with its secret, and chooses where
 * requests go. getBestServer picks from the servers not on the time-limited blacklist: at random
 * when load balancing is on, otherwise the first one in configured order. getNextServerAndMarkDown
 * blacklists a failed server and moves to the next usable one after it. Endpoints are not pooled.
 */
using System;

namespace com.obrotro.radius.impl
{
	using com.obrotro.radius;

	public class ClientImpl : RadiusClient
	{
		private ConfigurationImpl m_config;
		private TimeLimitedBlackList m_serverBlackList;
		private Server[] m_servers;
		private Random m_rng;

		public ClientImpl(RadiusConfiguration config)
		{
			this.m_config = null;
			this.m_serverBlackList = null;
			this.m_servers = null;
			this.m_rng = null;
			// The cast requires the copied configuration to be a ConfigurationImpl; any other type
			// throws InvalidCastException.
			this.m_config = (ConfigurationImpl)config.MemberwiseClone();
			this.m_serverBlackList = new TimeLimitedBlackList(config.getBlackListDuration(), config.getBlackListRecoveryDelay());
			string[] servers = this.m_config.getServers();
			sbyte[][] secrets = this.m_config.getSecretsAsBytes();
			this.m_servers = new Server[servers.Length];
			for (int i = 0; i < servers.Length; i++)
			{
				// Secret for server i is the i-th per-server secret when one is set, otherwise the
				// default secret.
				sbyte[] secret = this.m_config.getSecretBytes();

				if (secrets != null && i < secrets.Length && secrets[i] != null)
				{
					secret = secrets[i];
				}

				this.m_servers[i] = new Server(servers[i], secret);
			}
			if (this.m_config.getLoadBalancingEnabled())
			{
				// Only a non-null m_rng switches getBestServer to random choice.
				this.m_rng = new Random();
			}
		}

		public virtual RadiusSession createSession()
		{
			return new SessionImpl(this);
		}

		public virtual RadiusPacket createPacket(sbyte code)
		{
			PacketImpl packet = new PacketImpl(code);
			if (this.m_config.getNasIdentifier() != null)
			{
				packet.setStringAttribute(32, this.m_config.getNasIdentifier());
			}
			if (this.m_config.getNasIpAddress() != null)
			{
				packet.setAttribute(4, this.m_config.getNasIpAddress());
			}
			return packet;
		}

		public virtual ClientEndpoint checkOutEndpoint()
		{
			// Each check-out opens a new UDP socket with the configured retry settings;
			// returnEndpoint closes it, and replaceEndpoint does both.
			return new ClientEndpoint(this.m_config.getRetryDelay(), this.m_config.getRetryMultiplier(), this.m_config.getRetryMaximum());
		}

		public virtual void returnEndpoint(ClientEndpoint endPoint)
		{
			endPoint.close();
		}

		public virtual ClientEndpoint replaceEndpoint(ClientEndpoint endPoint)
		{
			this.returnEndpoint(endPoint);
			return this.checkOutEndpoint();
		}

		public virtual Server getBestServer()
		{
			object[] available = this.m_serverBlackList.filterAndHandleRecovery(this.m_servers);
			// Null when the blacklist filter leaves no server, including when none are configured.
			if (available == null || available.Length == 0)
			{
				return null;
			}
			if (this.m_rng == null)
			{
				return (Server)available[0];
			}
			return (Server)available[this.m_rng.Next(available.Length)];
		}

		public virtual Server getNextServerAndMarkDown(Server downServer)
		{
			int downIndex = 0;
			// Servers are matched with Equals; a server not in the list raises ArgumentException.
			while (downIndex < this.m_servers.Length && !this.m_servers[downIndex].Equals(downServer))
			{
				downIndex++;
			}
			if (downIndex >= this.m_servers.Length)
			{
				throw new ArgumentException("Down server is unknown");
			}
			this.m_serverBlackList.add(this.m_servers[downIndex]);
			// The list is rotated so the search starts just after the failed server. With servers
			// A, B, C and B down, the order becomes C, A, B, and the first entry left after
			// filtering is returned.
			Server[] rotated = new Server[this.m_servers.Length];
			int i = 0;
			int next = (downIndex + 1) % this.m_servers.Length;
			while (i < this.m_servers.Length)
			{
				rotated[i] = this.m_servers[next];
				i++;
				next++;
				next %= this.m_servers.Length;
			}
			object[] filtered = this.m_serverBlackList.filterAndHandleRecovery(rotated);
			if (filtered == null)
			{
				return null;
			}
			if (filtered.Length == 0)
			{
				return null;
			}
			return (Server)filtered[0];
		}
	}
}
