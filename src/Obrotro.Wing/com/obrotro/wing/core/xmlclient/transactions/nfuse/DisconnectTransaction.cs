using System;
using com.obrotro.authentication.tokens;
using com.obrotro.xml.NFuseProtocol;
using com.obrotro.xml.rt;

using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.xmlclient;
using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.core.xmlclient.transactions.nfuse;

namespace com.obrotro.wing.core.xmlclient.transactions.nfuse
{
	
	public class DisconnectTransaction : NFuseAccessConditionTransaction
	{
		/// <summary> The access token for this transaction</summary>
		private AccessToken accessToken = null;
		/// <summary> The client name or device ID for this transaction</summary>
		private System.String clientIdentifier = null;
		/// <summary> The client type for this transaction</summary>
		private System.String clientType = null;
		/// <summary> The server type for this transaction</summary>
		private System.String serverType = null;
		/// <summary> Whether to use client name or client device ID in XML</summary>
		private bool bUseClientName = false;
		/// <summary> List of tickets (strings) and their corresponding tags, as returned by a previous
		/// call to Logon.  These tickets will be disconnected.
		/// </summary>
		private java.util.List ticketsAndTagsToInvalidate = null;

        /// <exception cref="WireException"/>
        public DisconnectTransaction(IOConfig ioConfig, MPSService mpsService, AccessToken accessToken, System.String clientIdentifier, System.String clientType, System.String serverType, bool bUseClientName) : base(ioConfig, mpsService)
		{
			this.accessToken = accessToken;
			this.clientIdentifier = clientIdentifier;
			this.clientType = clientType;
			this.serverType = serverType;
			this.bUseClientName = bUseClientName;
		}

		public virtual void setTicketsAndTagsToInvalidate(java.util.List ticketsAndTags)
		{
			ticketsAndTagsToInvalidate = ticketsAndTags;
		}

        /// <exception cref="TransactionStatusException"/>
        /// <exception cref="WireException"/>
        public override void TransactImpl()
		{
			// Unlike ApplistTransaction, the check runs for every token type, and it runs before
			// accessToken is tested for null.
			checkIntegratedAuthCapability(accessToken);
			
			com.obrotro.xml.NFuseProtocol.RequestDisconnectUserSessions requestXMLMessage = constructRequestMessage();
			com.obrotro.xml.rt.XmlMessage[] responseXMLArray = sendAndReceiveXmlMessage(requestXMLMessage, accessToken);
			processResponseMessage(responseXMLArray);
		}
		
		/// <returns> message to send to BA
		/// 
		/// </returns>
		/// <exception cref="TransactionStatusException" />
		private com.obrotro.xml.NFuseProtocol.RequestDisconnectUserSessions constructRequestMessage()
		{
			com.obrotro.xml.NFuseProtocol.RequestDisconnectUserSessions xmlRequestMessage = new com.obrotro.xml.NFuseProtocol.RequestDisconnectUserSessions();
			
			// server type
			if (serverType == null)
				throw new InternalException("InternalError");
			xmlRequestMessage.ServerType = new System.String[]{serverType};

			// client type
			if (clientType == null)
				throw new InternalException("InternalError");
			xmlRequestMessage.ClientType = new System.String[]{clientType};

			// client name or device ID
			if (clientIdentifier != null)
			{
				if (bUseClientName)
				{
					xmlRequestMessage.ClientName = clientIdentifier;
				}
				else
				{
					// When the device ID is used, ClientName is sent as an empty string rather
					// than left out.
					xmlRequestMessage.ClientName = "";
					xmlRequestMessage.DeviceId = clientIdentifier;
				}
			}
			// Tickets are converted even if setTicketsAndTagsToInvalidate was never called, so the
			// list passed in may be null.
			xmlRequestMessage.Tickets = Utilities.ticketsAndTagsFromList(ticketsAndTagsToInvalidate);

			// session context
			xmlRequestMessage.SessionContext = AccessConditionsConverter.accessConditionsToNFuseSessionContext(accessConditions);

			// credentials
			if (accessToken != null)
			{
				bool bUseIntegratedAuthentication = getMPSService().getConnectionConfig().getIntegratedAuthentication();
				bool bQueryServiceRequiresSids = queryServiceRequiresSids(accessToken);
				xmlRequestMessage.Credentials = AccessTokenConverter.accessTokenToNFuseCredentials(accessToken, bUseIntegratedAuthentication, bQueryServiceRequiresSids);
			}
			else
    			throw new InternalException("InternalError");

			return xmlRequestMessage;
		}
		
		
		/// <summary> Analyses the XML response and throws the exceptions.
		/// 
		/// </summary>
		/// <exception cref="TransactionStatusException" />
		/// <exception cref="WireException" />
		private void  processResponseMessage(com.obrotro.xml.rt.XmlMessage[] xmlResponseArray)
		{
			
			com.obrotro.xml.rt.XmlMessage xmlResponse = xmlResponseArray[0];
			// If handleResponseError returns without throwing for a ResponseError, the cast below
			// throws InvalidCastException.
			if (!(xmlResponse is com.obrotro.xml.NFuseProtocol.ResponseDisconnectUserSessions))
			{
				if (xmlResponse is com.obrotro.xml.NFuseProtocol.ResponseError)
				{
					handleResponseError(xmlResponse);
				}
				else
				{
					throw new WireException("BadCharlotteSyntax");
				}
			}
			com.obrotro.xml.NFuseProtocol.ResponseDisconnectUserSessions response = (com.obrotro.xml.NFuseProtocol.ResponseDisconnectUserSessions) xmlResponse;
			// A ResponseDisconnectUserSessions can still carry an error, so it goes through the
			// same error handling as a ResponseError.
			if (response.ErrorId != null || response.MPSError != null)
			{
				// Handle all errors in common way: includes Z-2 Z-3 Z-4, A-90.1 
				handleResponseError(response);
			}
		}
	}
}
