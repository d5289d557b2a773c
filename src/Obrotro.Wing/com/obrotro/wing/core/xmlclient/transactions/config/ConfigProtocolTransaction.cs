using System;

using com.obrotro.xml.rt;
using com.obrotro.xml.ConfigProtocol;

namespace com.obrotro.wing.core.xmlclient.transactions.config
{
	/// <summary>
	/// Base class for the Config protocol request/response transactions, sent to the
	/// Configuration Service that keeps the configuration of registered components (sites).
	/// </summary>
	public abstract class ConfigProtocolTransaction : ParsedTransaction
	{
		public const String CONFIG_PROTOCOL_PATH = "/scripts/ctxconfig.dll";

		/// <summary>
		/// The relay server is given with the service, as the Configuration Service comes from a
		/// site's bootstrap.conf and not from an MPS service.
		/// </summary>
		public ConfigProtocolTransaction(IOConfig ioConfig, String transport, String obrotroServer, int obrotroServerPort, String relayServer, int relayServerPort) :
			base(ioConfig, transport, obrotroServer, obrotroServerPort, CONFIG_PROTOCOL_PATH, relayServer, relayServerPort)
		{
		}

		public override XmlMarshall getProtocolMarshaller()
		{
			return new ConfigProtocolMarshaller(new java.lang.Integer(1), new java.lang.Integer(0));
		}
	}
}
