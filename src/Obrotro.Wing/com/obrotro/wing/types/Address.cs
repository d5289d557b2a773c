namespace com.obrotro.wing.types
{
	/// <summary>
	/// A client's network address: an IPv4 address in dotted form, else a DNS name. Other IP
	/// literals (IPv6) have no type.
	/// </summary>
	public class Address
	{
		private string address;
		private AddressType type;

		public Address(string address)
		{
			if (address == null)
			{
				throw new java.lang.IllegalArgumentException("address must be non-null");
			}
			this.address = address;
			System.Net.IPAddress ip;
			if (!System.Net.IPAddress.TryParse(address, out ip))
			{
				type = AddressType.DNS;
			}
			else if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && address.Split('.').Length == 4)
			{
				type = AddressType.IPv4;
			}
		}

		public virtual AddressType getType()
		{
			return type;
		}

		public override string ToString()
		{
			return address;
		}
	}
}
