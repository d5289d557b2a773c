namespace com.obrotro.wing.config
{
	/// <summary>
	/// The proxy a client uses to reach the servers: its type as the client names it (for
	/// example "SOCKS" or "Secure", or "Auto" to use the browser's) and its address, if any.
	/// </summary>
	public class ProxySpecification
	{
		private string type;
		private string address;

		public ProxySpecification(string type, string address)
		{
			this.type = type;
			this.address = address;
		}

		public virtual string getType()
		{
			return type;
		}

		public virtual string getAddress()
		{
			return address;
		}
	}
}
