/*
 * Base class for RADE protocol transactions. It fixes the service path to the RADE script and
 * supplies a marshaller tagged with the RadeDtd version.
 */
using System;

using com.obrotro.xml.rt;
using com.obrotro.xml.RadeProtocol;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wi.util;
namespace com.obrotro.wing.core.xmlclient.transactions.rade {

	public abstract class RadeProtocolTransaction : ParsedTransaction {

		public const String RADE_PROTOCOL_PATH = "/scripts/radexml.dll";

		/// <summary>
		/// Takes transport, host and port from the service's connection config; the same host
		/// serves as SSL server, with the SSL relay port. The seven-argument base constructor
		/// leaves the integrated flag off.
		/// </summary>
		public RadeProtocolTransaction ( IOConfig ioConfig , MPSService mpsService ) 
			: base  ( ioConfig ,
				    mpsService.getConnectionConfig().getTransport().ToString(),
				    mpsService.getConnectionConfig().getAddress().getHost(),
				    mpsService.getConnectionConfig().getAddress().getPort(), RADE_PROTOCOL_PATH,
					mpsService.getConnectionConfig().getAddress().getHost(),
				    mpsService.getConnectionConfig().getSSLRelayPort()
				  )
		{
		}

		/// <summary>
		/// Same as above, with the server and proxy values passed in directly.
		/// </summary>
		public RadeProtocolTransaction ( IOConfig ioConfig, String transport, String obrotroServer , int obrotroServerTcpPort , String proxyServer, int proxyServerTcpPort )
			: base ( ioConfig , transport , obrotroServer , obrotroServerTcpPort , 
				  RADE_PROTOCOL_PATH , proxyServer, proxyServerTcpPort )
		{
		}

		 
		/// <summary>
		/// Builds a new marshaller on each call, so each retry in sendAndReceiveXmlMessage gets a
		/// fresh one.
		/// </summary>
		public override XmlMarshall getProtocolMarshaller() {
			XmlMarshall marshall = new RadeProtocolMarshaller(
				new java.lang.Integer ( RadeDtd.currentRadeVersionMajor ),
				new java.lang.Integer ( RadeDtd.currentRadeVersionMinor )
			);
			return marshall;
		}
		 
	} //RadeProtocolTransaction

}
