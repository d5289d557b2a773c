namespace com.obrotro.wing.types
{
	/// <summary>
	/// A host and port. Port 0 means none was given (the client's default port); the host
	/// HOST_UNSPECIFIED means the host of the address it goes with. The string form is
	/// "host:port", or the host alone when there is no port.
	/// </summary>
	public class ServiceAddress : ServiceLocation
	{
		public const string HOST_UNSPECIFIED = "*";

		private string host;
		private int port;

		public ServiceAddress(string host, int port)
		{
			if (host == null || port < 0 || port > 65535)
			{
				throw new java.lang.IllegalArgumentException("ServiceAddress needs a host and a port from 0 to 65535");
			}
			this.host = host;
			this.port = port;
		}

		/// <summary>
		/// The port on the host of the address it goes with.
		/// </summary>
		public ServiceAddress(int port) : this(HOST_UNSPECIFIED, port)
		{
		}

		public virtual string getHost()
		{
			return host;
		}

		public virtual int getPort()
		{
			return port;
		}

		/// <summary>
		/// The string form.
		/// </summary>
		public virtual string getAddress()
		{
			return port == 0 ? host : host + ":" + port;
		}

		public override string ToString()
		{
			return getAddress();
		}
	}
}
