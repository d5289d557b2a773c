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
	/// Requests a launch reference for a ticket tag; the ticket tag setter must be called before
	/// the transaction runs, while the other setters are optional.
	/// </summary>
	public class LaunchReferenceTransaction : NFuseAccessConditionTransaction
	{
		/**
		 * Launch Reference to be stored and passed back to MPSService.
		 */
		private String launchReference;

		/**
		 * Client's access token if a access token is used.
		 */
		private com.obrotro.authentication.tokens.AccessToken accessToken;

		/**
		 * Device identifier from the requesting client.
		 */
		private String deviceIdentifier;

		/**
		 * Launch type from the Obrotro XML service.
		 */
		private String launchType;

		/**
		 * Ticket tag for the service identification..
		 */
		private String ticketTag;

		/**
		 * Time to live value for the launch reference.
		 */
		private String timeToLive;

		/**
		 * Constructor
		 * @param ioConfig.
		 * @param mpsService MPS service to be connected.
		 * @throws WireException In the case of a failure caused by a communication or translation error.
		 */
		public LaunchReferenceTransaction(IOConfig ioConfig, MPSService mpsService)
			: base(ioConfig, mpsService)
		{
		} // LaunchReferenceTransaction

		/**
		 * Sets the client's access token.
		 * 
		 * @param accessToken The client's access token.
		 */
		public virtual void  setAccessToken(com.obrotro.authentication.tokens.AccessToken accessToken)
		{
			this.accessToken = accessToken;
		} // setAccessToken

		/**
		 * Sets the device identifier
		 * @param deviceIdentifier The device identifier string.
		 */
		public virtual void  setDeviceIdentifier(String deviceIdentifier)
		{
			this.deviceIdentifier = deviceIdentifier;
		} // setDeviceIdentifier

		/**
		 * Sets the launch type
		 * @param launchType Either ICA or RADE.
		 */
		public virtual void  setLaunchType(String launchType)
		{
			this.launchType = launchType;
		} // setLaunchType

		/**
		 * Sets the ticket tag.
		 * 
		 * @param ticketTag The ticket tag.
		 */
		public virtual void  setTicketTag(String ticketTag)
		{
			this.ticketTag = ticketTag;
		} // setTickTag

		/**
		 * Sets the time to live.
		 * 
		 * @param timeToLive The time to live.
		 */
		public virtual void  setTimeToLive(String timeToLive)
		{
			this.timeToLive = timeToLive;
		} // setTimeToLive


		/**
		 * Implementation Interface for a Transaction
		 *
		 * @throws TransactionStatusException If the transaction failed.
		 * @throws WireException	If the transaction could not be completed due to
		 * some recoverable transaction error.
		 */
		public override void  TransactImpl()
		{

			// The cast changes nothing at runtime; the private credential helpers are called
			// through it.
			LaunchReferenceTransaction thisObject = (LaunchReferenceTransaction) this;
			RequestLaunchRef requestLaunchRef = new RequestLaunchRef();

			ResponseLaunchRef responseLaunchRef = new ResponseLaunchRef();

			// A null or empty ticket tag is rejected here, before any field is sent to the
			// service.
			if (ticketTag != null && ticketTag.Length > 0)
			{
				requestLaunchRef.TicketTag = ticketTag;
			}
			else
			{
				throw new InternalException("NoTicketTag");
			}

			// Launch type and device id are copied as given, even when null.
			requestLaunchRef.LaunchRefType = launchType;
			requestLaunchRef.DeviceId = deviceIdentifier;

			requestLaunchRef.SessionContext = AccessConditionsConverter.accessConditionsToNFuseSessionContext(accessConditions);

			// Time to live is sent only when set, so the service applies its own default
			// otherwise.
			if (timeToLive != null)
			{
				requestLaunchRef.TimetoLive = timeToLive;
			}

			// With no access token the request carries no credentials at all.
			if (accessToken != null)
			{
				Credentials creds;

				// Any launch type other than "ICA" (compared ignoring case), including null, takes
				// the RADE path.
				if (String.Equals("ICA", launchType, StringComparison.OrdinalIgnoreCase))
				{
					creds = thisObject.makeIcaCredentialsReference(accessToken);
				}
				else
				{
					creds = thisObject.makeRadeCredentialsReference(accessToken);
				}

				requestLaunchRef.Credentials = creds;
			}

			// Only the first message of the reply is examined.
			XmlMessage[] response = sendAndReceiveXmlMessage(requestLaunchRef);

			XmlMessage message = response[0];
			if (message is ResponseLaunchRef)
			{
				responseLaunchRef = (ResponseLaunchRef) message;

				// A typed reply can still carry an error id or MPS error, so it is checked before
				// the launch reference is read.
				if (responseLaunchRef.ErrorId != null || responseLaunchRef.MPSError != null)
				{
					handleResponseError(responseLaunchRef);
				}

				// Reached only when handleResponseError did not throw.
				launchReference = responseLaunchRef.LaunchRef;
			}
			else if (message is ResponseError)
			{
				// The ticket tag is passed so it can be substituted into the error text.
				thisObject.handleResponseError(message, new String[] { ticketTag });
			}
			else
			{
				throw new WireException("BadCharlotteSyntax");
			}
		} // Transact

		/**
		 * Gets the launch reference string.
		 * 
		 * @return The launch reference string.
		 */
		public virtual String getLaunchReference()
		{
			return launchReference;
		} // getLaunchReference

		/**
		 * Specify the result of a Protocol Fallback request as submitted by a calling transaction.
		 *
		 * @param versionMajor The maximum supported Charlotte protocol major digit.
		 * @param versionMinor The maximum supported Charlotte protocol minor digit.
		 * @exception WireException
		 */
		public virtual void  ProtocolFallBack(int versionMajor, int versionMinor)
		{
			// Any protocol fallback is refused, because a launch reference needs the current
			// protocol version.
			throw new WireException("NFuseServerLowerVersion");
		} // ProtocolFallBack



		/// <summary>
		/// Creates an XML RADE Credentials object from the input access token.
		/// </summary>
		/// <param name="token">The input access token.</param>
		/// <returns>The NFuse credentials object.</returns>
		private Credentials makeRadeCredentialsReference(com.obrotro.authentication.tokens.AccessToken token)
		{
			// Returns null for an all-user token or when no RADE account identity can be derived;
			// otherwise returns only user name and domain, with no password.
			Credentials creds = new Credentials();

			// Tests the accessToken field rather than the token parameter; the two are the same
			// object when called from TransactImpl.
			if (accessToken is com.obrotro.authentication.tokens.AllUserToken)
			{
				creds = null;
			}
			else
			{
				com.obrotro.authentication.AccountIdentity identity = AccessTokenConverter.getRadeAccountIdentity(accessToken);

				if (identity == null)
				{
					creds = null;
				}
				else
				{
					creds.UserName = identity.getAccount();
					creds.Domain = new Domain();
					creds.Domain.w = identity.getAuthority();
					creds.Domain.type = identity.getAuthorityType();
				}
			}

			return creds;
		} // makeRadeCredentialsReference(com.obrotro.authentication.tokens.AccessToken)

		/**
		 * Create the Credentials element from an Access token.
		 * 
		 * In the case of integrated authentication, the Credentials returned
		 * will not be null and will contain a name element, but no password.
		 * 
		 * On the other hand, if integrated authentication is not enabled,
		 * this function returns a Credentials element with a name element
		 * as well as a password element.
		 * 
		 * @param token An input access token.
		 * @return The NFuse credentials object.
		 * @throws TransactionStatusException
		 * @throws WireException
		 */
		private Credentials makeIcaCredentialsReference(com.obrotro.authentication.tokens.AccessToken token)
		{
			// Whether to use link (integrated) authentication comes from the connection config,
			// not from the token.
			bool useLinkAuthentication = getMPSService().getConnectionConfig().getIntegratedAuthentication();
			// May contact the service to discover capabilities when the token is a Windows token.
			bool includeSids = queryServiceRequiresSids(accessToken);

            Credentials rtn =
                AccessTokenConverter.accessTokenToNFuseCredentials(token, useLinkAuthentication, includeSids, 
                false);

			return rtn;
		} // makeIcaCredentialsReference(com.obrotro.authentication.tokens.AccessToken)
	} // class LaunchReferenceTransaction
} // namespace com.obrotro.wing.core.xmlclient.transactions.nfuse
