using System.Collections.Generic;

namespace com.obrotro.wing.config
{
	/// <summary>
	/// Picks a setting by the client's IPv4 address: the setting of the first subnet that holds
	/// the address, else the default (also for a missing or non-IPv4 address).
	/// </summary>
	public abstract class AddressPolicy
	{
		private List<uint[]> subnets = new List<uint[]>();
		private List<object> settings = new List<object>();
		private object defaultSetting;

		protected AddressPolicy(object defaultSetting)
		{
			this.defaultSetting = defaultSetting;
		}

		/// <summary>
		/// Clients in the subnet (e.g. "10.0.0.0", "255.0.0.0") get setting.
		/// </summary>
		protected void add(string subnetAddress, string subnetMask, object setting)
		{
			uint mask = toUInt(subnetMask);
			subnets.Add(new uint[] { toUInt(subnetAddress) & mask, mask });
			settings.Add(setting);
		}

		protected object select(string clientAddress)
		{
			System.Net.IPAddress ip;
			if (clientAddress != null && System.Net.IPAddress.TryParse(clientAddress, out ip) && ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
			{
				uint address = toUInt(clientAddress);
				for (int i = 0; i < subnets.Count; i++)
				{
					if ((address & subnets[i][1]) == subnets[i][0])
					{
						return settings[i];
					}
				}
			}
			return defaultSetting;
		}

		private static uint toUInt(string address)
		{
			byte[] b = System.Net.IPAddress.Parse(address).GetAddressBytes();
			return ((uint) b[0] << 24) | ((uint) b[1] << 16) | ((uint) b[2] << 8) | b[3];
		}
	}
}
