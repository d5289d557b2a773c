/*
 * Turns the service-source string held in bootstrap.conf into a ServiceSource, in one of two
 * layouts. createFromBootstrapParameterString reads the layout that
 * ServiceSource.getBootstrapConfigString writes: comma-separated entries, where bare entries are
 * service names and name:value entries set Port, Transport or SSLRelayPort.
 * createFromOldBootstrapParameterString reads host:port entries and fixes the transport to HTTP.
 * Both return null when the string is WebInterface.conf and throw ArgumentException on null, empty
 * or malformed input.
 */
using System;
using com.obrotro.wi.install;
using com.obrotro.wi.install.config;

/*
* Contains functionality to create an instance of a configuration
* source based on the type of bootstrap.conf being used.
*/

namespace com.obrotro.wi.install.config
{
	public partial class ConfigurationSourceFactory
	{
		
		/// <summary>
		/// Applied to the source before parsing, so Port and Transport entries only override them
		/// and may be left out.
		/// </summary>
		private const int DEFAULT_PORT = 80;
		private const System.String DEFAULT_TRANSPORT = ServiceSource.HTTP;
		
		/// <summary>
		/// Create a configuration service from an existing bootstrap.conf source.
		/// </summary>
		/// <param name="bootstrapStr">the string contained in bootstrap.conf</param>
		/// <returns>configuration source of the bootstrap.conf provided</returns>
		public static ServiceSource createFromBootstrapParameterString(System.String bootstrapStr)
		{
			if (bootstrapStr == null || bootstrapStr.Length == 0)
				throw new System.ArgumentException("Cannot have null or empty bootstrap string");
			
			// WebInterface.conf, in any letter case, means configuration is read from the local
			// file, so there is no remote source to build.
			if (String.Equals(bootstrapStr,"WebInterface.conf",StringComparison.OrdinalIgnoreCase))
				return null;
			
			ServiceSource source = new ServiceSource();
			// details of the configuration service source
			source.setServicePort(DEFAULT_PORT);
			source.setTransportType(DEFAULT_TRANSPORT);
			source.setSslRelayPort(ServiceSource.DEFAULT_SSL_RELAY_PORT);

            // Empty entries are dropped, so "a,,b" yields two entries, and only a string made of
            // commas, such as ",,", leaves zero.
            string[] parameters = bootstrapStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            int totalParameters = parameters.Length;

            if (totalParameters == 0)
                throw new System.ArgumentException("Incorrect format for remote configuration source");

            java.util.List services = new java.util.ArrayList();
            int parametersScanned = 0; // track the total number of scanned parameters
            for (int j = 0; j < parameters.Length; j++)
            {
                parametersScanned++;

				System.String parameter = parameters[j].Trim();
                // Empty pieces are dropped here too. "srv1" gives one token, "Port:8080" gives
                // two, and "a:b:c" gives three and falls to the default branch, which throws.
                string[] tokens = parameter.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                switch (tokens.Length)
                {
                    // single token parameters must be services
                    case 1:
                        // The whole trimmed entry is kept as the service name.
                        services.add(parameter);
                        break;
                    // two token parameters are actual configuration sources
                    case 2:
                        string name = tokens[0].Trim();
                        string value = tokens[1].Trim();

                        if (String.Equals(name, "Port", StringComparison.OrdinalIgnoreCase))
                        {
                            source.setServicePort(parsePortNumber(value));
                        }
                        else if (String.Equals(name, "Transport", StringComparison.OrdinalIgnoreCase))
                        {
                            // The value is compared without regard to case but stored as written,
                            // so "https" is kept lower case.
                            if (String.Equals(value, ServiceSource.HTTP, StringComparison.OrdinalIgnoreCase) ||
                                 String.Equals(value, ServiceSource.HTTPS, StringComparison.OrdinalIgnoreCase) ||
                                 String.Equals(value, ServiceSource.SSL, StringComparison.OrdinalIgnoreCase))
                            {
                                source.setTransportType(value);
                            }
                            else
                            {
                                throw new System.ArgumentException("Invalid transport type");
                            }
                        }
                        else if (String.Equals(name, "SSLRelayPort", StringComparison.OrdinalIgnoreCase))
                        {
                            source.setSslRelayPort(parsePortNumber(value));
                        }
                        else
                        {
                            throw new System.ArgumentException("Invalid parameter");
                        }
                        break;
                    default:
                        // throw an invalid parameter
                        throw new System.ArgumentException("Invalid parameter");
                }
            }

			// At least one service is required; for example "Port:80,Transport:HTTP" sets both
			// options and then throws here.
			if (services.size() > 0)
			{
				source.setServices(services);
			}
			else
			{
				throw new System.ArgumentException("No configuration services specified");
			}
			
			return source;
		} 
		
		/// <summary>
		/// Create a configuration source from an existing bootstrap.conf source
		/// </summary>
		/// <param name="bootstrapStr">the string contained in bootstrap.conf</param>
		/// <returns>configuration source of the bootstrap.conf provided</returns>
		public static ServiceSource createFromOldBootstrapParameterString(System.String bootstrapStr)
		{
			if (bootstrapStr == null || bootstrapStr.Length == 0)
				throw new System.ArgumentException("Cannot have null or empty bootstrap string");
			
			if (String.Equals(bootstrapStr,"WebInterface.conf",StringComparison.OrdinalIgnoreCase))
				return null;
			
			ServiceSource source = new ServiceSource();
			source.setSslRelayPort(ServiceSource.DEFAULT_SSL_RELAY_PORT);
			java.util.List serviceList = new java.util.ArrayList();
			// Acts as an unset marker, so only the first entry's port is parsed. For "a:80,b:81"
			// the services are a and b, the port comes from "80", and "81" is never parsed.
			int port = - 1;
			
			// There is no zero-entry check here: for ",," the loop does not run, the service list
			// stays empty and the port stays -1.
			string[] parameters = bootstrapStr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			int totalParameters = parameters.Length;
			
			for (int j = 0; j < totalParameters; j++)
			{
				string[] token = ((System.String)(parameters[j].Trim())).Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                // Every entry must be exactly host:port, so a bare host name or an option entry
                // such as "Transport:SSL" throws.
                if (token.Length == 2)
                {
                    // setting XMLService
                    serviceList.add(token[0]);
                    if (port == -1)
                    {
                        // setting port number
                        port = parsePortNumber((System.String)token[1]);
                    }
                }
                else
                {
                    throw new System.ArgumentException("Invalid number of tokens");
                }
			}
			source.setServices(serviceList);
			source.setServicePort(port);
			// This layout carries no transport, so the default is always used.
			source.setTransportType(DEFAULT_TRANSPORT);
			
			return source;
		}
	}
}
