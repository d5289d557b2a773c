using System;

using com.obrotro.wing.config;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.xml.NFuseProtocol;
using com.obrotro.xml.rt;
using IOConfig = com.obrotro.wing.core.xmlclient.IOConfig;

namespace com.obrotro.wing.core.xmlclient.transactions.nfuse
{
	/**
	* Xml client transaction that supports the NFuse protocol.  
	* Named NFuse for legacy reasons, may see this name change in the future.
	* 
	* @version 1.0
	*/
	public abstract class NFuseProtocolTransaction : ParsedTransaction
	{
		/**
		* MPS service.
		* This is kept here so that to defer obtaining capability information
		* until a XML request transaction is configured as integrated
		* authentication is used.
		*/
		private MPSService mpsService = null;

		/** 
		*NFuse protocol path. 
		*/
		public const String NFUSE_PROTOCOL_PATH = "/scripts/wpnbr.dll";

		/// <summary>
		/// Field names looked up on the raw reply when building error information.
		/// </summary>
		private const String MPS_ERROR = "MPSError";
		private const String REMEDY_HINT = "RemedyHint";


		/** Create an Xml client transaction with the appropriate 
		*  parameters to parse a ticket.
		*  @throws WireException If an unacceptable configuration exists for the
		*  Xml configuration.
		*  @version 1.0
		*/
		public NFuseProtocolTransaction(IOConfig ioConfig, MPSService mpsService)
			: base(
					ioConfig,
					mpsService.getConnectionConfig().getTransport().ToString(),
					mpsService.getConnectionConfig().getAddress().getHost(),
					mpsService.getConnectionConfig().getAddress().getPort(),
					mpsService.getConnectionConfig().getPNPath(),
					mpsService.getConnectionConfig().getIntegratedPNPath(),
					mpsService.getConnectionConfig().getIntegratedAuthentication(),
					mpsService.getConnectionConfig().getAddress().getHost(),
					mpsService.getConnectionConfig().getSSLRelayPort()
			)
		{
			// Kept so capability discovery can run later, only when a transaction needs it.
			this.mpsService = mpsService;
		}

		/** 
		*Create an XML client transaction using the org.xml toolkit. 
		*  
		* @param ioConfig
		* @param transport The string representation of the transport, HTTP or HTST.
		* @param obrotroServer Either the IP address or name of the Obrotro server.
		* @param obrotroServerTcpPort The port name of the server to process the XML.
		* @param proxyServer Either the IP address or name of a proxy server.
		* @param proxyServerTcpPort The port of the proxy server to process the XML.
		* @throws WireException Any recoverable Exception.
		*/
		public NFuseProtocolTransaction(
			IOConfig ioConfig,
			String transport,
			String obrotroServer, 
			int obrotroServerTcpPort, 
			String proxyServer, 
			int proxyServerTcpPort
			)
			: base(
					ioConfig,
					transport, 
					obrotroServer,
					obrotroServerTcpPort,
					NFUSE_PROTOCOL_PATH,
					proxyServer,
					proxyServerTcpPort)
		{
			// With no MPS service, the capability and SID checks cannot be used.
			mpsService = null;
		} // NFuseProtocolTransaction

		/** 
		*Get the XML marshaller. 
		*
		* @return	The XmlMarshall instance.
		*/
		  public override XmlMarshall getProtocolMarshaller()
		  {
			 // The marshaller is built for protocol version 5.1.
			 return new NFuseProtocolMarshaller(new java.lang.Integer(5), new java.lang.Integer(1));
		  }

		  /** 
		  *Gets the MPS service. 
		  *
		  * @return com.obrotro.wing.core.mpssource.MPSService
		  */
		  public virtual MPSService getMPSService()
		  {
			return this.mpsService;
		  }



		/**
		 * Check if integrated authentication is enabled and
		 * that the MPS service supports it.  If so, continue, otherwise throw an
		 * exception.  The check is implemented based on defer - ie, the EXPLICIT
		 * XML capabilities transaction will be invoked here if the Xml service
		 * is not already available.
		 *
		 * @param accessToken The client's access token.
		 * @throws TransactionStatusException
		 * @throws WireException
		 */
		public virtual void checkIntegratedAuthCapability(com.obrotro.authentication.tokens.AccessToken accessToken)
		{
			MPSConnectionConfig config = mpsService.getConnectionConfig();

			// When integrated authentication is off, no capability discovery happens and the check
			// always passes.
			if (config.getIntegratedAuthentication())
			{
				CapabilitiesDiscoverer.discoverCapabilities(mpsService, ioConfig, accessToken);

				if (mpsService.hasCapability(MPSServiceCapabilityType.INTEGRATED_AUTHENTICATION) == false)
				{
					throw new WireException("CapabilityNotSupported", MPSServiceCapabilityType.INTEGRATED_AUTHENTICATION.ToString());
				}
			}
		} // checkIntegratedAuthCapability

		/**
		*Determines if SIDs must be included in the request. 
		* @param accessToken The access token.
		* @return True if the token is a Windows token and the service does not
		* support SID enumeration, false otherwise.
		*/
		public virtual bool queryServiceRequiresSids(com.obrotro.authentication.tokens.AccessToken accessToken)
		{
			  bool includeSids = true;

			  bool result = false;

			  if (accessToken is com.obrotro.authentication.tokens.WindowsToken)
			  {
				  // Query the service SID enumeration capability

				  CapabilitiesDiscoverer.discoverCapabilities(mpsService, ioConfig, accessToken);

				  // Because includeSids is true, the result is true exactly when the service lacks
				  // SID enumeration; non-Windows tokens always give false.
				  result = mpsService.hasCapability(MPSServiceCapabilityType.SID_ENUMERATION) != includeSids;
			  }

			  return result;
		} // queryServiceRequiresSids


		/**
		* Given an Xml ResponseError message, handle the error.
		* 
		* @param response	The Xml response from the service.
		* @param properties A properties table containing transaction-specific properties
		*  that may be substituted in place of key in the errorId.
		* @throws TransactionStatusException An Exception containing
		* information about a TransactionStatus failure.
		* @throws WireException For all other failures.
		*/
		public virtual void handleResponseError(XmlMessage response, java.util.Map properties)
		{
			XmlServiceErrorInfo errorInfo = createErrorInfoFromResponse(response);

			// The properties fill placeholders in the error id before it is turned into an
			// exception.
			errorInfo.setProperties(properties);

			ErrorResponsePacket.handleError(errorInfo);
		}

		/* (non-Javadoc)
		 * @see com.obrotro.wing.core.xmlclient.transactions.nfuse.ParsedTransaction#createErrorInfoFromResponse(com.obrotro.xml.rt.XmlMessage)
		 */
		public override XmlServiceErrorInfo createErrorInfoFromResponse(XmlMessage response)
		{
			XmlServiceErrorInfo errorInfo = base.createErrorInfoFromResponse(response);
			
			Object mpsErr = response.getObjectField(MPS_ERROR);
			// MPSError and RemedyHint are optional, so the type checks also skip fields that are
			// absent.
			if (mpsErr is MPSError)
			{
				MPSError mpsError = (MPSError) mpsErr;
				errorInfo.setInternalErrorType(mpsError.type);
				errorInfo.setInternalErrorValue(mpsError.Value);
			}
			
			Object reme = response.getObjectField(REMEDY_HINT);
			if (reme is String[])
			{
				String[] remedy = (String[]) reme;
				
				java.util.ArrayList rs = new java.util.ArrayList(5);
				for (int i = 0; i < remedy.Length; i++)
				{
					// Only "restart-desktop" is recognised; other hints are dropped, and an empty
					// result leaves the suggested resolutions unset.
					if (remedy[i].Equals("restart-desktop"))
					{
						rs.add(com.obrotro.wing.types.ErrorResolution.RESTART_DESKTOP);
					}
				}
				if (!rs.isEmpty())
				{
					errorInfo.setSuggestedResolutions((com.obrotro.wing.types.ErrorResolution[]) rs.toArray(new com.obrotro.wing.types.ErrorResolution[0]));
				}
			}
			
			return errorInfo;
		}
	} // class NFuseProtocolTransaction
} // namespace com.obrotro.wing.core.xmlclient.transactions.nfuse
