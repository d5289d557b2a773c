namespace com.obrotro.wi.install.config
{
	using System;
	/// <summary> Service source to connect to</summary>
	public partial class ServiceSource
	{
		/// <summary> Service port option</summary>
		public const System.String PORT = "Port";
		/// <summary> Service transport option</summary>
		public const System.String TRANSPORT = "Transport";
		/// <summary> SSL relay port option</summary>
		public const System.String SSL_RELAY_PORT = "SSLRelayPort";
		/// <summary> HTTP transport type</summary>
		public const System.String TRANSPORT_TYPE_HTTP = "HTTP";
		/// <summary> HTTPS transport type</summary>
		public const System.String TRANSPORT_TYPE_HTTPS = "HTTPS";
		/// <summary> SSL/TLS transport type</summary>
		public const System.String TRANSPORT_TYPE_SSL = "SSL";
		/// <summary> Default transport type</summary>
		public const System.String DEFAULT_TRANSPORT = TRANSPORT_TYPE_HTTP;
		/// <summary> Default service port</summary>
		public const int DEFAULT_PORT = 80;
		/// <summary> Default SSL relay host</summary>
		public static readonly System.String DEFAULT_SSL_RELAY_HOST = System.Net.Dns.GetHostName();
		/// <summary> Default SSL relay port</summary>
		public const int DEFAULT_SSL_RELAY_PORT = 443;
		/// <summary> Unspecified port sentinel value</summary>
		private const int UNSPECIFIED_PORT = - 1;
		/// <summary> Unspecified SSL relay port sentinel value</summary>
		private const int UNSPECIFIED_SSL_RELAY_PORT = - 1;
		/// <summary> Unspecified transport sentinel value</summary>
		private static readonly  System.String UNSPECIFIED_TRANSPORT = null;
		/// <summary>  Service types list</summary>
		private java.util.List services;
		/// <summary>  Service port</summary>
		private int servicePort;
		/// <summary>  Transport type</summary>
		private System.String transportType;
		/// <summary>  SSL relay host</summary>
		private System.String sslRelayHost;
		/// <summary>  SSL relay port</summary>
		private int sslRelayPort;

		/// <summary> Default constructor.</summary>
		public ServiceSource()
		{
			// Each option starts at its sentinel so the has* checks report it as not set, while
			// the relay host starts at the local machine name.
			this.servicePort = UNSPECIFIED_PORT;
			this.services = new java.util.ArrayList();
			this.transportType = UNSPECIFIED_TRANSPORT;
			this.sslRelayHost = DEFAULT_SSL_RELAY_HOST;
			this.sslRelayPort = UNSPECIFIED_SSL_RELAY_PORT;
		}
		/// <summary> Creates a service source with given services, port,
		/// transport, and SSL relay port.
		/// </summary>
		public ServiceSource(java.util.List services, int servicePort, System.String transportType, int sslRelayPort)
		{
			// The list is kept by reference, so later changes made by the caller show through
			// getServices.
			this.services = services;
			this.servicePort = servicePort;
			// The transport is stored in upper case so it can be compared with the TRANSPORT_TYPE
			// constants, which are all upper case; a null transport throws here.
			this.transportType = transportType.ToUpper();
			this.sslRelayHost = DEFAULT_SSL_RELAY_HOST;
			this.sslRelayPort = sslRelayPort;
		}
		public virtual java.util.List getServices()
		{
			return services;
		}
		public virtual void  setServices(java.util.List services)
		{
			this.services = services;
		}
		public virtual int getServicePort()
		{
			return servicePort;
		}
		public virtual bool hasServicePort()
		{
			// A port of -1 counts as unspecified, so callers must check this before using
			// getServicePort.
			return (servicePort != UNSPECIFIED_PORT)?true:false;
		}
		public virtual bool hasTransportType()
		{
			// A null transport means unspecified; the constructors and setter never store null,
			// since ToUpper would throw first.
			return (transportType != UNSPECIFIED_TRANSPORT)?true:false;
		}
		public virtual bool hasSslRelayPort()
		{
			return (sslRelayPort != UNSPECIFIED_SSL_RELAY_PORT)?true:false;
		}
		public virtual void  setServicePort(int servicePort)
		{
			this.servicePort = servicePort;
		}
		public virtual System.String getTransportType()
		{
			return transportType;
		}
		public virtual void  setTransportType(System.String transportType)
		{
			// The setter upper-cases the same way as the constructor, so "https" is stored as
			// "HTTPS".
			this.transportType = transportType.ToUpper();
		}
		public virtual System.String getSslRelayHost()
		{
			return sslRelayHost;
		}
		public virtual void  setSslRelayHost(System.String sslRelayHost)
		{
			this.sslRelayHost = sslRelayHost;
		}
		public virtual int getSslRelayPort()
		{
			return sslRelayPort;
		}
		public virtual void  setSslRelayPort(int sslRelayPort)
		{
			this.sslRelayPort = sslRelayPort;
		}
		public override System.String ToString()
		{
			java.lang.StringBuffer serviceSourceString = new java.lang.StringBuffer();
			serviceSourceString.append("[");
			// An empty service list is left out of the text entirely, and a null list throws here.
			if (!getServices().isEmpty())
			{
				serviceSourceString.append("Services=");
				java.util.Iterator it = getServices().iterator();
				while (it.hasNext())
				{
					serviceSourceString.append(it.next().ToString());
					if (it.hasNext())
					{
						serviceSourceString.append(",");
					}
				}
				serviceSourceString.append(";");
			}
			if (hasServicePort())
			{
				serviceSourceString.append("Port=" + getServicePort() + ";");
			}
			if (hasTransportType())
			{
				serviceSourceString.append("Transport=" + getTransportType() + ";");
			}
			System.String sslRelayHost = getSslRelayHost();
			// The relay port is shown only with a host, so a port set while the host is null never
			// appears.
			if (sslRelayHost != null)
			{
				serviceSourceString.append("SSLRelay=" + sslRelayHost + ";");
				if (hasSslRelayPort())
				{
					serviceSourceString.append("SSLRelayPort=" + getSslRelayPort() + ";");
				}
			}
			// Example: one service, port 80 and a null relay host give "[Services=x;Port=80;]".
			serviceSourceString.append("]");
			return serviceSourceString.ToString();
		}
	}
}
