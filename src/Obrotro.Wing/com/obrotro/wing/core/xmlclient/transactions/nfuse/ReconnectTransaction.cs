using System;

using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.xml.NFuseProtocol;
using com.obrotro.xml.rt;
using IOConfig = com.obrotro.wing.core.xmlclient.IOConfig;

namespace com.obrotro.wing.core.xmlclient.transactions.nfuse
{
	/// <summary>
	/// Reconnect transaction
	/// </summary>
	public class ReconnectTransaction : NFuseAccessConditionTransaction
	{
		/// <summary>
		/// Session type values and the error id are sent and compared as literal protocol strings.
		/// </summary>
		private const String SESSION_TYPE_ACTIVE = "active";
		private const String SESSION_TYPE_DISCONNECTED = "disconnected";
		private const String ERROR_ID_WORKSPACE_RECONNECT_INCOMPLETE = "workspace-reconnect-incomplete";

		/// <summary>
		///Client Access Token.
		/// </summary>
		private com.obrotro.authentication.tokens.AccessToken accessToken;

		/// <summary>
		///Client identification.
		/// </summary>
		private String clientIdentifier;

		/// <summary>
		/// Client type
		/// </summary>
		private String clientType;

		/// <summary>
		/// Server type
		/// </summary>
		private String serverType;

		/// <summary>
		///should reconnect to active sessions too
		/// </summary>
		private bool bWithActiveSessions;

		/// <summary>
		/// Should send clientName or deviceId
		/// </summary>
		private bool bUseClientName;
	
		/// <summary>
		/// Append app data
		/// </summary>
		private java.util.Vector appDataList;

		/// <summary>
		/// True if the workspace control reconnect was only partially completed
		/// </summary>
		private bool workspaceControlPartialFailure;

		/// <summary>
		/// ReconnectTransaction
		/// </summary>
		/// <param name="ioConfig">The IO Configuration</param>
		/// <param name="mpsService">MPS service</param>
		/// <param name="accessToken">Client's access token</param>
		/// <param name="clientIdentifier">Client identification string</param>
		/// <param name="clientType">Client type</param>
		/// <param name="serverType">Server type</param>
		/// <param name="bWithActiveSessions">True if reconnect transaction should also include active sessions.</param>
		/// <param name="bUseClientName">True if Client's name should be used in the request otherwise DeviceID is used.</param>
		/// <exception cref="WireException">In the case of a failure caused by a communication or translation error.</exception>
		public ReconnectTransaction(IOConfig ioConfig,
			MPSService mpsService,
			com.obrotro.authentication.tokens.AccessToken accessToken,
			String clientIdentifier,
			String clientType,
			String serverType,
			bool bWithActiveSessions,
			bool bUseClientName)
			: base(ioConfig, mpsService)
		{

			// The list starts empty, so getReconnectAppData never returns null, even when no
			// sessions are found.
			appDataList = new java.util.Vector();
			workspaceControlPartialFailure = false;

			this.accessToken = accessToken;
			this.clientIdentifier = clientIdentifier;
			this.clientType = clientType;
			this.serverType = serverType;
			this.bWithActiveSessions = bWithActiveSessions;
			this.bUseClientName = bUseClientName;
		} // ReconnectTransaction

		/// <summary>
		/// Implementation Interface for a Transaction
		/// </summary>
		/// <exception cref="TransactionStatusException">If the transaction failed.</exception>
		///<exception cref="WireException">If the transaction could not be completed due to
		/// some recoverable transaction error.</exception>
		public override void TransactImpl()
		{
			// Checked before the request is built so an unsupported integrated-auth setup fails
			// early.
			checkIntegratedAuthCapability(this.accessToken);

			// create the request
			RequestReconnectSessionData request = constructRequestMessage();

			// send and receive the XML.
			XmlMessage[] response = sendAndReceiveXmlMessage(request, accessToken);

			// process the response message
			processResponseMessage(response);
		} // TransactImpl
		
		/// <summary>
		/// Create the message to be sent to the server.
		/// </summary>
		/// <exception cref="WireException"></exception>
		/// <exception cref="TransactionStatusException"></exception>
		/// <returns></returns>
		private RequestReconnectSessionData constructRequestMessage()
		{
			RequestReconnectSessionData requestReconnectSession = new RequestReconnectSessionData();

			if (serverType == null)
			{
				throw new InternalException("InternalError");
			}
			requestReconnectSession.ServerType = new String[]
			{
				serverType
			};

			if (clientType == null)
			{
				throw new InternalException("InternalError");
			}
			requestReconnectSession.ClientType = new String[]
			{
				clientType
			};

			// Update the Access Conditions

			requestReconnectSession.SessionContext = AccessConditionsConverter.accessConditionsToNFuseSessionContext(accessConditions);

			// When a device id is sent, ClientName is set to an empty string rather than left
			// unset.
			if (clientIdentifier != null)
			{
				if (bUseClientName)
					requestReconnectSession.ClientName = clientIdentifier;
				else
				{
					// use DeviceId
					requestReconnectSession.ClientName = "";
					requestReconnectSession.DeviceId = clientIdentifier;
				}
			}

			// Disconnected sessions are always requested; active ones are added only when asked
			// for.
			if (bWithActiveSessions == true)
			{
				requestReconnectSession.SessionType = new String[] {SESSION_TYPE_ACTIVE, SESSION_TYPE_DISCONNECTED};
			}
			else
			{
				requestReconnectSession.SessionType = new String[] {SESSION_TYPE_DISCONNECTED};
			}
			
			if (this.accessToken != null)
			{
				requestReconnectSession.Credentials = AccessTokenConverter.accessTokenToNFuseCredentials(accessToken, this.getMPSService().getConnectionConfig().getIntegratedAuthentication(), queryServiceRequiresSids(accessToken));
			}
			else
			{
				throw new InternalException("InternalError");
			}

			return requestReconnectSession;
		} // constructRequestMessage

		/// <summary>
		/// Given the response from the XML service,
		/// update the internal state of the ReconnectTransaction.
		/// </summary>
		/// <param name="xmlResponseArray">The response XML.</param>
		/// <exception cref="WireException"/>
		/// <exception cref="TransactionStatusException"/>
		private void processResponseMessage(XmlMessage[] xmlResponseArray)
		{
			// Stops at the first null entry, so the reply array must end with a null.
			for (int i = 0; xmlResponseArray[i] != null; i++)
			{
				XmlMessage reconnectResponse = xmlResponseArray[i];
				// A ResponseError is expected to make handleResponseError throw; otherwise the
				// cast below fails.
				if ((reconnectResponse is ResponseReconnectSessionData) == false)
				{
					if (reconnectResponse is ResponseError)
					{
						handleResponseError(reconnectResponse);
					}
					else
					{
						throw new WireException("BadCharlotteSyntax");
					}
				}

				ResponseReconnectSessionData response = (ResponseReconnectSessionData) reconnectResponse;
			
				// A workspace-reconnect-incomplete error is tolerated so that the sessions
				// returned with it can still be used.
				if (response.ErrorId != null || response.MPSError != null)
				{
					//
					// Don't throw an exception for WorkspaceReconnectIncomplete errors.  This will be
					// returned if the Workspace control is unreachable, e.g. due to permissions issues.
					//
					if (!String.Equals(response.ErrorId, ERROR_ID_WORKSPACE_RECONNECT_INCOMPLETE, StringComparison.OrdinalIgnoreCase))
					{
						handleResponseError(response);
					}
				}

				if (response.AppDataSet != null)
				{
					foreach (AppDataSet app in response.AppDataSet)
					{
						if (app != null && app.AppData != null)
						{
							foreach (AppData appData in app.AppData)
							{
								// Only entries of type "session" become reconnect targets; InName
								// fills both name arguments.
								if (appData != null && appData.type.Equals("session", StringComparison.OrdinalIgnoreCase))
								{
									com.obrotro.wing.core.xmlclient.types.App appEntry = new com.obrotro.wing.core.xmlclient.types.App(
										appData.InName,
										appData.InName,
										appData.HostId.Value,
										appData.HostId.type,
										appData.SessionId,
										appData.ServerType);

									appDataList.addElement(appEntry);
								}
							}
						}
					}

					//
					// If we got an error response, but still found appdata to reconnect to, then
					// set a flag to say that the Workspace Control failed
					//
					if (response.ErrorId != null)
					{
						// The partial-failure flag is set only when this reply also had an
						// AppDataSet.
						if (String.Equals(response.ErrorId, ERROR_ID_WORKSPACE_RECONNECT_INCOMPLETE, StringComparison.OrdinalIgnoreCase))
						{
							workspaceControlPartialFailure = true;
						}
					}
				}
			}
		} // processResponseMessage

		public virtual java.util.Vector getReconnectAppData()
		{
			return appDataList;
		}

		public virtual bool getWorkspaceControlPartialFailure()
		{
			return workspaceControlPartialFailure;
		}
	}
}
