namespace com.obrotro.wing.types
{
	/// <summary>
	/// The form of a client address: a DNS name or an IPv4 address. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class AddressType
	{
		public static readonly AddressType DNS = new AddressType("dns");
		public static readonly AddressType IPv4 = new AddressType("ipv4");

		private string name;

		private AddressType(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
