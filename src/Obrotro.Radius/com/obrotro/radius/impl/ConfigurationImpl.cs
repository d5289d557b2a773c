/*
 * Holds the client settings: server addresses, shared secrets, load balancing, retry timing,
 * blacklist timing, and the NAS attributes added to each request. Secrets are stored as UTF-8
 * bytes and turned back into strings by the string getters. The retry setters clamp their input to
 * fixed ranges, while the blacklist and NAS setters store values as given. The copy constructor,
 * reached through MemberwiseClone, copies every field but shares array instances with the source.
 */
using System;
using System.Text;

namespace com.obrotro.radius.impl
{
	using com.obrotro.radius;
	using System.Text;

	public sealed class ConfigurationImpl : RadiusConfiguration
	{
		/// <summary>
		/// Server address strings in configured order; index i lines up with m_secrets[i].
		/// </summary>
		private string[] m_servers;
		/// <summary>
		/// Per-server secrets as UTF-8 bytes. A null array or null entry makes ClientImpl fall back
		/// to m_defSecret.
		/// </summary>
		private sbyte[][] m_secrets;
		private bool m_loadBalance;
		private sbyte[] m_defSecret;
		/// <summary>
		/// Milliseconds; ClientEndpoint uses this as the first receive timeout.
		/// </summary>
		private long m_retryDelay;
		private float m_retryMult;
		private int m_retryMax;
		private long m_blackListDuration;
		private long m_blackListRecoveryDelay;
		private string m_nasIdentifier;
		private sbyte[] m_nasIpAddress;
		/// <summary>
		/// Defaults: a 2000 ms first timeout growing 1.4 times per try, up to 5 resends, and
		/// blacklist values of 300000 and 10000.
		/// </summary>
		public ConfigurationImpl()
		{
			this.m_servers = null;
			this.m_secrets = null;
			this.m_loadBalance = false;
			this.m_defSecret = null;
			this.m_retryDelay = 2000L;
			this.m_retryMult = 1.4f;
			this.m_retryMax = 5;
			this.m_blackListDuration = 300000L;
			this.m_blackListRecoveryDelay = 10000L;
		}
		/// <summary>
		/// Arrays are copied by reference, so element changes show in both objects. setServers
		/// replaces the array rather than editing it, which leaves an earlier copy untouched.
		/// </summary>
		public ConfigurationImpl(ConfigurationImpl toCopy)
		{
			this.m_servers = null;
			this.m_secrets = null;
			this.m_loadBalance = false;
			this.m_defSecret = null;
			this.m_retryDelay = 2000L;
			this.m_retryMult = 1.4f;
			this.m_retryMax = 5;
			this.m_blackListDuration = 300000L;
			this.m_blackListRecoveryDelay = 10000L;
			this.m_servers = toCopy.m_servers;
			this.m_secrets = toCopy.m_secrets;
			this.m_loadBalance = toCopy.m_loadBalance;
			this.m_defSecret = toCopy.m_defSecret;
			this.m_retryDelay = toCopy.m_retryDelay;
			this.m_retryMult = toCopy.m_retryMult;
			this.m_retryMax = toCopy.m_retryMax;
			this.m_blackListDuration = toCopy.m_blackListDuration;
			this.m_blackListRecoveryDelay = toCopy.m_blackListRecoveryDelay;
			this.m_nasIdentifier = toCopy.m_nasIdentifier;
			this.m_nasIpAddress = toCopy.m_nasIpAddress;
		}

		/// <summary>
		/// Hides object.MemberwiseClone with a copy made through the copy constructor.
		/// </summary>
		public object MemberwiseClone()
		{
			return new ConfigurationImpl(this);
		}

		/// <summary>
		/// servers must not be null, since reading its Length would throw. Each entry is stored as
		/// a new string instance.
		/// </summary>
		public void setServers(string[] servers)
		{
			var num = servers.Length;

			this.m_servers = new string[num];
			for (int i = 0; i < servers.Length; i++)
			{
				this.m_servers[i] = String.Copy(servers[i]);
			}
		}
		public string[] getServers()
		{
			return this.m_servers;
		}
		/// <summary>
		/// Decodes each stored secret from UTF-8; a null entry stays null, and a null array returns
		/// null.
		/// </summary>
		public string[] getSecrets()
		{
			if (this.m_secrets == null)
			{
				return null;
			}

			var num = this.m_secrets.Length;

			string[] array = new string[num];

			for (int i = 0; i < array.Length; i++)
			{
				array[i] = this.secretFromBytes(this.m_secrets[i]);
			}
			return array;
		}
		public void setLoadBalancingEnabled(bool enabled)
		{
			this.m_loadBalance = enabled;
		}
		public bool getLoadBalancingEnabled()
		{
			return this.m_loadBalance;
		}
		public void setRetryParameters(long delay, float mult, int max)
		{
			this.setRetryDelay(delay);
			this.setRetryMultiplier(mult);
			this.setRetryMaximum(max);
		}
		/// <summary>
		/// Clamped to 10..60000 ms: for example, 5 becomes 10 and 90000 becomes 60000.
		/// </summary>
		public void setRetryDelay(long delay)
		{
			if (delay < 10L)
			{
				this.m_retryDelay = 10L;
				return;
			}
			if (delay > 60000L)
			{
				this.m_retryDelay = 60000L;
				return;
			}
			this.m_retryDelay = delay;
		}
		public long getRetryDelay()
		{
			return this.m_retryDelay;
		}
		/// <summary>
		/// Clamped to 1..100, so the timeout in ClientEndpoint never shrinks between tries.
		/// </summary>
		public void setRetryMultiplier(float mult)
		{
			if (mult < 1f)
			{
				this.m_retryMult = 1f;
				return;
			}
			if (mult > 100f)
			{
				this.m_retryMult = 100f;
				return;
			}
			this.m_retryMult = mult;
		}
		public float getRetryMultiplier()
		{
			return this.m_retryMult;
		}
		/// <summary>
		/// Clamped to 0..100 resends; with 0 the request is still sent once.
		/// </summary>
		public void setRetryMaximum(int max)
		{
			if (max < 0)
			{
				this.m_retryMax = 0;
				return;
			}
			if (max > 100)
			{
				this.m_retryMax = 100;
				return;
			}
			this.m_retryMax = max;
		}
		public int getRetryMaximum()
		{
			return this.m_retryMax;
		}
		/// <summary>
		/// Stored without any range check, unlike the retry values.
		/// </summary>
		public void setBlackListParameters(long duration, long recoveryDelay)
		{
			this.m_blackListDuration = duration;
			this.m_blackListRecoveryDelay = recoveryDelay;
		}
		public long getBlackListDuration()
		{
			return this.m_blackListDuration;
		}
		public long getBlackListRecoveryDelay()
		{
			return this.m_blackListRecoveryDelay;
		}
		/// <summary>
		/// A null secret clears the default secret, since secretToBytes returns null for it.
		/// </summary>
		public void setSecret(string secret)
		{
			this.m_defSecret = this.secretToBytes(secret);
		}
		public string getSecret()
		{
			return this.secretFromBytes(this.m_defSecret);
		}
		public sbyte[] getSecretBytes()
		{
			return this.m_defSecret;
		}
		public sbyte[][] getSecretsAsBytes()
		{
			return this.m_secrets;
		}
		/// <summary>
		/// NAS-Identifier (32) and NAS-IP-Address (4) go into every request the client makes; null
		/// leaves the attribute out.
		/// </summary>
		public void setNasIdentifier(string nasIdentifier)
		{
			this.m_nasIdentifier = nasIdentifier;
		}
		public string getNasIdentifier()
		{
			return this.m_nasIdentifier;
		}
		public void setNasIpAddress(sbyte[] nasIpAddress)
		{
			this.m_nasIpAddress = nasIpAddress;
		}
		public sbyte[] getNasIpAddress()
		{
			return this.m_nasIpAddress;
		}

		/// <summary>
		/// Compares timing, load balancing, the default secret as a decoded string, the servers and
		/// the per-server secrets. The NAS identifier and address take no part.
		/// </summary>
		public override bool Equals(object o)
		{
			if (o == null)
			{
				return false;
			}
			if (!(o is RadiusConfiguration))
			{
				return false;
			}
			RadiusConfiguration other = (RadiusConfiguration)o;
			if (this == other)
			{
				return true;
			}
			if (this.getBlackListDuration() != other.getBlackListDuration())
			{
				return false;
			}
			if (this.getBlackListRecoveryDelay() != other.getBlackListRecoveryDelay())
			{
				return false;
			}
			if (this.getLoadBalancingEnabled() != other.getLoadBalancingEnabled())
			{
				return false;
			}
			if (this.getRetryDelay() != other.getRetryDelay())
			{
				return false;
			}
			if (this.getRetryMaximum() != other.getRetryMaximum())
			{
				return false;
			}
			if (this.getRetryMultiplier() != other.getRetryMultiplier())
			{
				return false;
			}
			if (!this.stringEquals(this.getSecret(), other.getSecret()))
			{
				return false;
			}
			if (!this.arrayEquals(this.getServers(), other.getServers()))
			{
				return false;
			}
			if (!this.arrayEquals(this.getSecrets(), other.getSecrets()))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The same reference, including both null, counts as equal. Otherwise the lengths must
		/// match and the elements must be equal by Equals, with null matching only null.
		/// </summary>
		private bool arrayEquals(object[] o1, object[] o2)
		{

			if (o1 == o2)
			{
				return true;
			}
			if (o1 == null || o2 == null)
			{
				return false;
			}
			if (o1.Length != o2.Length)
			{
				return false;
			}

			for (int i = 0; i < o1.Length; i++)
			{
				if (o1[i] != null)
				{
					if (!o1[i].Equals(o2[i]))
					{
                        return false;
					}
				}
				else
				{
					if (o2[i] != null)
					{
						return false;
					}
				}

			}
			return true;
		}

		private bool stringEquals(string s0, string s1)
		{
			bool result;

			// For strings, == compares contents, so equal secrets held in different instances
			// match.
			if (s0 != null)
				result = s0 == s1;
			else if (s1 != null)
				result = false;
			else
				result = true;

			return result;
		}

		public sbyte[] secretToBytes(string secret)
		{
			var utf8 = System.Text.Encoding.UTF8;

			if (secret != null)
			{
				byte[] bytesRequested;
				bytesRequested = utf8.GetBytes(secret);

				// The cast reinterprets the same array as signed bytes without copying it.
				return (sbyte[])(Array)bytesRequested;
			}
			return null;
		}

		public string secretFromBytes(sbyte[] secret)
		{

			if (secret != null)
			{
				var utf8 = System.Text.Encoding.UTF8;

				var secretBytes = (byte[])(Array)secret;

				string resultString = utf8.GetString(secretBytes);

				return resultString;
			}
			return null;
		}
	}
}
