using com.obrotro.wing.types;

namespace com.obrotro.wing.config
{
	/// <summary>
	/// How to reach one of a farm's XML services: transport ("http", "https" or "ssl" for the
	/// SSL relay), host and port, the relay's port, and the service paths for plain and
	/// integrated (Windows) authentication, by default the NFuse service's usual paths.
	/// </summary>
	public class MPSConnectionConfig
	{
		private string transport;
		private ServiceAddress address;
		private int sslRelayPort;
		private string pnPath = "/scripts/wpnbr.dll";
		private string integratedPNPath = "/Obrotro/IntegratedServices/scripts/wpnbr.dll";
		private bool integratedAuthentication;

		public MPSConnectionConfig(string transport, string host, int port)
		{
			this.transport = transport;
			this.address = new ServiceAddress(host, port);
			this.sslRelayPort = 443;
		}

		public virtual string getTransport()
		{
			return transport;
		}

		public virtual ServiceAddress getAddress()
		{
			return address;
		}

		/// <summary>
		/// The service's address for messages, e.g. "http://127.0.0.1:8080".
		/// </summary>
		public virtual string getFormattedAddress()
		{
			return transport + "://" + address.getHost() + ":" + address.getPort();
		}

		public virtual int getSSLRelayPort()
		{
			return sslRelayPort;
		}

		public virtual void setSSLRelayPort(int value)
		{
			sslRelayPort = value;
		}

		public virtual string getPNPath()
		{
			return pnPath;
		}

		public virtual string getIntegratedPNPath()
		{
			return integratedPNPath;
		}

		public virtual bool getIntegratedAuthentication()
		{
			return integratedAuthentication;
		}
	}
}
