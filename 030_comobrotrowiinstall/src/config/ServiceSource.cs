using System;
using System.Collections;

/*
* Contains data about the services that are to be contacted for configuration.
*/

namespace com.obrotro.wi.install.config
{
	
	/// <summary>
	/// The defaults are port 80, HTTP transport, SSL relay port 443 and no services.
	/// </summary>
	public class ServiceSource : ConfigurationSource
	{
		public const System.String HTTP = "HTTP";
		public const System.String HTTPS = "HTTPS";
		public const System.String SSL = "SSL";
		
		private System.Collections.ArrayList serviceLocations; // contains list of serviceLocations as Strings
		private int servicePort;
		private System.String transportType;
		private int sslRelayPort;
		
		/// <summary>
		/// Default constructor.
		/// Initializes the list of service locations to empty.
		/// </summary>
		public ServiceSource()
		{
			this.serviceLocations = new System.Collections.ArrayList();
			this.servicePort = 80;
			this.transportType = HTTP;
			this.sslRelayPort = 443;
		}
		
		/// <summary>
		/// Retrieve the string required to bootstrap the site to contact the required services.
		/// </summary>
		/// <returns>the string to be included in bootstrap.conf</returns>
		public System.String getBootstrapConfigString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// String containing each service (comma separated)
			for (int i = 0; i < serviceLocations.Count; i++){
                // No comma goes after the last service, so the list joins as "a,b,c".
                if (i == (serviceLocations.Count - 1))
                {
                    builder.Append((System.String)serviceLocations[i]);
                }
                else
                {
                    builder.Append((System.String)serviceLocations[i]);
                    builder.Append(",");
                }
            }
			// Service Port
			builder.Append(",");
			builder.Append("Port:");
			builder.Append(System.Convert.ToString(getServicePort()));
			// Transport Type
			builder.Append(",");
			builder.Append("Transport:");
			builder.Append(getTransportType());
			// SSL Relay port number
			builder.Append(",");
			builder.Append("SSLRelayPort:");
			builder.Append(System.Convert.ToString(getSslRelayPort()));
			
			return builder.ToString();
		}
		
		
		/// <summary>
		/// Retrieves the list of names of services that are to be used.
		/// </summary>
		/// <returns>list of names of services (ArrayList of Strings)</returns>
		public System.Collections.ArrayList getServices()
		{
			// This returns the live list and not a copy, so a caller that changes it also changes
			// this source.
			return this.serviceLocations;
		}
		
		
		/// <summary>
		/// Sets the list of names of services to be used.
		/// </summary>
		/// <param name="serviceLocations">list of names of services (ArrayList of Strings)</param>
		public void setServices(System.Collections.ArrayList serviceLocations)
		{
			// The list is stored by reference. A null list makes the later Count in
			// getBootstrapConfigString throw.
			this.serviceLocations = serviceLocations;
		}
		
		
		/// <summary>
		/// Retrieves the port to be used when accessing services.
		/// </summary>
		/// <returns></returns>
		public int getServicePort()
		{
			return this.servicePort;
		}
		
		/// <summary>
		/// Sets the port to be used when accessing configuration services.
		/// </summary>
		/// <param name="servicePort">the port to use</param>
		public void setServicePort(int servicePort)
		{
			this.servicePort = servicePort;
		}
		
		/// <summary>
		/// Retrieves the type of transport to use when contacing services.
		/// </summary>
		/// <returns></returns>
		public System.String getTransportType()
		{
			return this.transportType;
		}
		
		/// <summary>
		/// Sets the type of transport to use when contacting services.
		/// </summary>
		/// <param name="transportType">the type of transport</param>
		public void setTransportType(System.String transportType)
		{
			this.transportType = transportType;
		}
		
		/// <summary>
		/// Set the port number to contact the SSL relay on. This setting is only
		/// used when accessing services via secure http
		/// </summary>
		/// <param name="sslRelayPort">The SSL Relay port number</param>
		public void setSslRelayPort(int sslRelayPort)
		{
			this.sslRelayPort = sslRelayPort;
		}
		
		/// <summary>
		/// Get the port number to contact the SSL relay on. This setting is only
		/// used when accessing services via secure http
		/// </summary>
		/// <returns>the port number of the SSL relay</returns>
		public int getSslRelayPort()
		{
			return this.sslRelayPort;
		}
	}
}
