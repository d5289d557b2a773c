using System;

using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.xml.NFuseProtocol;
using com.obrotro.xml.rt;
using IOConfig = com.obrotro.wing.core.xmlclient.IOConfig;

namespace com.obrotro.wing.core.xmlclient.transactions.nfuse
{
	/** 
	*Xml call to logoff sessions transaction. 
	*
	* @version 1.0
	*/
	public class LogoffTransaction : NFuseAccessConditionTransaction
	{
		/**
		*Client Access Token. 
		*/
		private com.obrotro.authentication.tokens.AccessToken accessToken;

		/**
		*Client identification. 
		*/
		private String clientIdentifier;

		/**
		*Client type. 
		*/
		private String clientType;

		/**
		*Server type. 
		*/
		private String serverType;

	   /* Should send clientName or deviceId */
		private bool bUseClientName;


		/**
		* List of tickets to invalidate.
		*/
		private java.util.List ticketsAndTagsToInvalidate;

		/**
		* Constructor.
		* @param ioConfig Transaction io config.
		* @param mpsService	Handle to an MPS Service.
		* @param accessToken Clients's access token.
		* @param clientIdentifier The client identification string.
		* @param clientType The client type string.
		* @param serverType The server broker type.
		* @param bUseClientName:if true, use clientName
		* @throws WireException In the case of a failure caused by a communication or translation error.
		*/
		public LogoffTransaction(IOConfig ioConfig, 
										 MPSService mpsService,
										 com.obrotro.authentication.tokens.AccessToken accessToken, 
										 String clientIdentifier, 
										 String clientType, 
										 String serverType,
										 bool bUseClientName)
			: base(ioConfig, mpsService)
		{
			this.accessToken = accessToken;
			this.clientIdentifier = clientIdentifier;
			this.clientType = clientType;
			this.serverType = serverType;
			this.bUseClientName = bUseClientName;
		} // LogoffTransaction


		/**
		*Sets the tickets to be invalidated. 
		* @param ticketsAndTags List of WindowsSourceTicketAndTag.
		*/
		public virtual void setTicketsAndTagsToInvalidate(java.util.List ticketsAndTags)
		{
		  ticketsAndTagsToInvalidate = ticketsAndTags;	  
		} // setTicketsAndTagsToInvalidate

		/*Implementation Interface for a Transaction
		*@throws TransactionStatusException If the transaction failed.
		*@throws WireException	If the transaction could not be completed due to
		* some recoverable transaction error.
		*/
		public override void TransactImpl()
		{

			// Runs before the request is built, so an unsupported integrated-auth setup fails
			// without sending a logoff.
			checkIntegratedAuthCapability(this.accessToken);

			// create the request
			RequestLogoffUserSessions request = constructRequestMessage();

			// send and receive the XML.
			XmlMessage[] response = sendAndReceiveXmlMessage(request, accessToken);

			// process the response message
			processResponseMessage(response);
		} // TransactImpl
		
		/** 
		*Create the message to be sent to the server.  
		*
		* @throws WireException
		* @throws TransactionStatusException
		* @return RequestLogoffUserSessions
		*/
		private RequestLogoffUserSessions constructRequestMessage()
		{
			RequestLogoffUserSessions requestLogoffUserSessions = new RequestLogoffUserSessions();

			// Server type, client type and access token are all required; a missing one raises
			// InternalError instead of sending an incomplete request.
			if (serverType == null)
			{
				throw new InternalException("InternalError");
			}
			requestLogoffUserSessions.ServerType = new String[]
			{
				serverType
			};

			if (clientType == null)
			{
				throw new InternalException("InternalError");
			}
			requestLogoffUserSessions.ClientType = new String[]
			{
				clientType
			};

			// The tickets named here are invalidated together with the logoff.
			requestLogoffUserSessions.Tickets = Utilities.ticketsAndTagsFromList(ticketsAndTagsToInvalidate);

			if (clientIdentifier != null)
			{
	         // When a device id is sent, ClientName is set to an empty string rather than left
	         // unset.
	         if (bUseClientName)
	            requestLogoffUserSessions.ClientName = clientIdentifier;
	         else
	         {
	            // use DeviceId
	            requestLogoffUserSessions.ClientName = "";
	            requestLogoffUserSessions.DeviceId = clientIdentifier;
	         }
			}

			requestLogoffUserSessions.SessionContext = AccessConditionsConverter.accessConditionsToNFuseSessionContext(accessConditions);

			if (this.accessToken != null)
			{
				bool useLinkAuthentication = this.getMPSService().getConnectionConfig().getIntegratedAuthentication();

				bool includeSids = queryServiceRequiresSids(accessToken);

				requestLogoffUserSessions.Credentials = 
					AccessTokenConverter.accessTokenToNFuseCredentials(accessToken, useLinkAuthentication, includeSids);
			}
			else
			{
				throw new InternalException("InternalError");
			}

			return requestLogoffUserSessions;
		} // constructRequestMessage

		/**
		* Given the response from the XML service,
		* check it for errors.
		*
		* @param xmlResponseArray The response XML.
		* @throws WireException
		* @throws TransactionStatusException
		*/
		  private void processResponseMessage(XmlMessage[] xmlResponseArray)
		{

			XmlMessage logoffResponse = xmlResponseArray[0];
			// A ResponseError is expected to make handleResponseError throw; otherwise the cast
			// below fails.
			if( !(logoffResponse is ResponseLogoffUserSessions))
			{

				if (logoffResponse is ResponseError)
				{
					handleResponseError(logoffResponse);
				}
				else
				{
					throw new WireException("BadCharlotteSyntax");
				}
			}

			ResponseLogoffUserSessions response = (ResponseLogoffUserSessions)logoffResponse;
			
			// A successful reply carries no data; only its error fields matter.
			if (response.ErrorId != null || response.MPSError != null)
			{
				handleResponseError(response);
			}

				// nothing to do here for success case

		} // processResponseMessage
	} // class LogoffTransaction
} // namespace com.obrotro.wing.core.xmlclient.transactions.nfuse
