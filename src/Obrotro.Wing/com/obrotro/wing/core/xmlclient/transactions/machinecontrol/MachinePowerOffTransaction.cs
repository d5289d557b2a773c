using System;
using com.obrotro.xml.MachineControlProtocol;
using RequestPowerOffMachine = com.obrotro.xml.MachineControlProtocol.RequestPowerOffMachine;
using ResponsePowerOffMachine = com.obrotro.xml.MachineControlProtocol.ResponsePowerOffMachine;
using AccessToken = com.obrotro.authentication.tokens.AccessToken;
using MPSService = com.obrotro.wing.core.mpssource.MPSService;
using AccessConditions = com.obrotro.wing.types.AccessConditions;
using TransactionStatusException = com.obrotro.wing.core.xmlclient.types.TransactionStatusException;
using WireException = com.obrotro.wing.core.xmlclient.types.WireException;
using InternalException = com.obrotro.wing.core.xmlclient.types.InternalException;
using AccessConditionsConverter = com.obrotro.wing.core.xmlclient.util.AccessConditionsConverter;
using AccessTokenConverter = com.obrotro.wing.core.xmlclient.util.AccessTokenConverter;
using StringImpl = com.ms.vjsharp.lang.StringImpl;
using XmlMessage = com.obrotro.xml.rt.XmlMessage;

namespace com.obrotro.wing.core.xmlclient.transactions.machinecontrol
{
	/// <summary> The MachinePowerOffTransaction enables the client to request a desktop
	/// machine to power off.  The transaction will be terminated with an exception if a
	/// response message anything other than an acknowledgement is received or if a time
	/// out occurs.
	/// </summary>
	public class MachinePowerOffTransaction : MachineControlProtocolTransaction, AccessConditionTransaction
	{
		/// <summary>Sets an access conditions object which specifies the required trust level of the
		/// response.
		/// </summary>
		public virtual void  setAccessConditions(AccessConditions accessConditions)
		{
			this.accessConditions = accessConditions;
		}
		/// <summary>Sets the name of the desktop machine being controlled.
		/// </summary>
		public virtual void  setMachineName(System.String machineName)
		{
			this.machineName = machineName;
		}
		/*
		* Instance variables.
		*/
		private AccessConditions accessConditions;
		private AccessToken accessToken;
		private System.String machineName;
		private System.String desktopDisplayName;
		
		/// <summary>Instantiates a MachinePowerOffTransaction transaction. NOTE:  This constructor may
		/// throw a WireException so all uses of it must be surrounded with a try-catch block that
		/// checks for this exception and handles it appropriately or declares it to be thrown to upper
		/// levels of the code.
		/// </summary>
		/// <param name="ioConfig">Contains configuration information for establishing a network connection.
		/// </param>
		/// <param name="accessToken">The authentication token of the user.
		/// </param>
		/// <param name="mpsService">Service for answering queries that maintain consistency between clients in an MPS.
		/// </param>
		public MachinePowerOffTransaction(IOConfig ioConfig, AccessToken accessToken, MPSService mpsService) : base(ioConfig, mpsService)
		{
			// A null token is rejected at once because TransactImpl sends it with the request and
			// the error path reads its user identity.
			if (accessToken != null)
				this.accessToken = accessToken;
			else
				throw new InternalException("InternalError");
		}
		
		public virtual void  setDesktopDisplayName(System.String displayName)
		{
			this.desktopDisplayName = displayName;
		}
		
		/// <summary>Performs the transaction.  If successful, the machine in question will have been
		/// instructed to power off.  The method will throw an exception if the transaction cannot be
		/// completed or a time out occurs.
		/// </summary>
		/// <exception cref="WireException">Thrown if the response message contains invalid syntax or is not a valid response.
		/// </exception>
		/// <exception cref="TransactionStatusException">Thrown if the transaction cannot be completed for some reason.
		/// </exception>		
		public override void  TransactImpl()
		{
			RequestPowerOffMachine rpom = getRequestMessage();
			XmlMessage[] resp = sendAndReceiveXmlMessage(rpom, accessToken);
			// Only the first message of the reply is examined; any further messages returned by
			// sendAndReceiveXmlMessage are ignored.
			processResponseMessage(resp[0]);
		}
		
		/// <summary>
		/// Builds the request from the token, the access conditions and the machine name;
		/// setMachineName should be called before TransactImpl.
		/// </summary>
		private RequestPowerOffMachine getRequestMessage()
		{
			RequestPowerOffMachine rpom = new RequestPowerOffMachine();
			bool integratedAuthenticationConfigured = getMPSService().getConnectionConfig().getIntegratedAuthentication();
			// The last argument is always true here, so the credentials are built with that option
			// set on every power off request.
			rpom.Credentials = AccessTokenConverter.accessTokenToMachineControlCredentials(accessToken, integratedAuthenticationConfigured, true);
			// accessConditions may still be null if setAccessConditions was never called; it is
			// passed to the converter as it stands.
			rpom.SessionContext = AccessConditionsConverter.accessConditionsToMachineControlSessionContext(accessConditions);
			rpom.MachineName = machineName;
			return rpom;
		}
		
		private void  processResponseMessage(com.obrotro.xml.rt.XmlMessage xmlResponse)
		{
			if (xmlResponse is ResponsePowerOffMachine)
			{
				ResponsePowerOffMachine resp = (ResponsePowerOffMachine) xmlResponse;
				if (resp.ErrorId != null)
				{
					// MachineControl only allows one error to be specified in an "Error" message.
					// If an error is returned that is not supposed to be an exception, then
					// any extra field should be in a return parameter, not an error parameter.
					
					System.String[] extraArgs = null;
					// Only these two error ids get extra arguments, the user identity and a
					// display name, so the error text can name who asked and which machine; every
					// other ErrorId is passed on with null extra arguments.
					if (StringImpl.equals(resp.ErrorId, "timed-out") || StringImpl.equals(resp.ErrorId, "in-maintenance-mode"))
					{
						// The desktop display name is optional, so the raw machine name stands in
						// when it was never set.
						System.String displayName = (desktopDisplayName == null) ? machineName : desktopDisplayName;
						extraArgs = new System.String[]{accessToken.getUserIdentity(), displayName};
					}
					
					handleResponseError(xmlResponse, extraArgs);
				}
				else if (resp.ErrorValue != null)
				{
					// An ErrorValue with no ErrorId still ends the transaction through
					// handleResponseError; a reply carrying neither field counts as success.
					handleResponseError(xmlResponse);
				}
				// If we got here, then the transaction succeeded.
				// Otherwise, we would have aborted with an exception already. Therefore, there is nothing more
				// to do.
			}
			else if (xmlResponse is ResponseError)
				handleResponseError(xmlResponse);
			else
				throw new WireException("BadCharlotteSyntax");
		}
	}
}
