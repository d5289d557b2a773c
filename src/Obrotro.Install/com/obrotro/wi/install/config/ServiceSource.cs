using System;
using System.Collections;

/*
* Contains data about the services that are to be contacted for configuration.
*/

namespace com.obrotro.wi.install.config
{
	
	/// <summary>
	/// The rest of this class (services, port, transport and SSL relay, which start unset) is in
	/// ServiceSource.Options.cs; this part adds the bootstrap.conf form.
	/// </summary>
	public partial class ServiceSource : ConfigurationSource
	{
		public const System.String HTTP = "HTTP";
		public const System.String HTTPS = "HTTPS";
		public const System.String SSL = "SSL";
		
		/// <summary>
		/// Retrieve the string required to bootstrap the site to contact the required services.
		/// </summary>
		/// <returns>the string to be included in bootstrap.conf</returns>
		public System.String getBootstrapConfigString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// String containing each service (comma separated)
			java.util.List serviceLocations = getServices();
			for (int i = 0; i < serviceLocations.size(); i++){
                // No comma goes after the last service, so the list joins as "a,b,c".
                if (i == (serviceLocations.size() - 1))
                {
                    builder.Append((System.String)serviceLocations.get(i));
                }
                else
                {
                    builder.Append((System.String)serviceLocations.get(i));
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
	}
}
