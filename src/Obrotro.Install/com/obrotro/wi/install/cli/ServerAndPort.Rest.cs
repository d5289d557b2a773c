using System;

namespace com.obrotro.wi.install.cli
{
	public partial class ServerAndPort
	{
		private const int MAX_PORT = 65535;

		/// <summary>
		/// Turns a port given in a site definition into a number; anything that is not a whole
		/// number from 1 to 65535, such as "http" or "0", throws INVALID_PORT.
		/// </summary>
		public static int validatePort(System.String portStr)
		{
			int port;
			if (!Int32.TryParse(portStr.Trim(), System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out port) || port < 1 || port > MAX_PORT)
			{
				throw new SiteLibException(SiteLibException.INVALID_PORT, portStr);
			}
			return port;
		}
	}
}
