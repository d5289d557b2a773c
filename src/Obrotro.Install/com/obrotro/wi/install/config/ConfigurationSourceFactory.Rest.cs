using System;

namespace com.obrotro.wi.install.config
{
	public partial class ConfigurationSourceFactory
	{
		/// <summary>
		/// Reads a port from a bootstrap parameter string; like the other format errors here, one
		/// that is not a whole number from 1 to 65535 throws an ArgumentException.
		/// </summary>
		private static int parsePortNumber(System.String portStr)
		{
			int port;
			if (!Int32.TryParse(portStr, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out port) || port < 1 || port > 65535)
			{
				throw new System.ArgumentException("Invalid port number");
			}
			return port;
		}
	}
}
