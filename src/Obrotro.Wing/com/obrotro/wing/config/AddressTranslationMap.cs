using System.Collections.Generic;
using com.obrotro.wing.types;

namespace com.obrotro.wing.config
{
	/// <summary>
	/// Clients reach the servers at translated addresses (through a firewall that maps
	/// addresses): each internal host and port has an external one.
	/// </summary>
	public class AddressTranslationMap : ConnectionRoute
	{
		private Dictionary<string, ServiceAddress> translations = new Dictionary<string, ServiceAddress>(System.StringComparer.OrdinalIgnoreCase);

		public virtual void addTranslation(ServiceAddress from, ServiceAddress to)
		{
			translations[from.getHost() + ":" + from.getPort()] = to;
		}

		/// <summary>
		/// The external address of address, whose port 0 stands for defaultPort; an address with
		/// no translation is given back as it is.
		/// </summary>
		public virtual ServiceAddress evaluate(ServiceAddress address, int defaultPort)
		{
			int port = address.getPort() == 0 ? defaultPort : address.getPort();
			ServiceAddress to;
			return translations.TryGetValue(address.getHost() + ":" + port, out to) ? to : address;
		}
	}
}
