using System;
using java.util;

using com.obrotro.authentication.tokens;
using com.obrotro.wing;
using com.obrotro.wing.config;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.xmlclient;
using com.obrotro.wing.core.xmlclient.transactions;
using com.obrotro.wing.core.xmlclient.transactions.admin;
using com.obrotro.wing.core.xmlclient.transactions.nfuse;
using com.obrotro.wing.core.xmlclient.transactions.machinecontrol;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.wing.types;
using com.obrotro.wing.util;
using com.obrotro.wing.util.serviceselector;
using com.obrotro.wi.util;
using AddressType = com.obrotro.wing.core.xmlclient.types.AddressType;

namespace com.obrotro.wing.core.mpssourceimpl {
	/// <summary>
	/// The <code>MPSFarmFacade</code> provides an interface used by the
	/// <code>MPSFarmSource</code> of to represent a farm of MetaFrame XP
	/// servers.
	/// </summary>
	public class MPSFarmFacade
	{					
		private MPSFarmConfig            farmConfig;
		private GlobalConfiguration      globalConfig;
		private ServicePool              servicePool;
		private StaticEnvironmentAdaptor env;
		private IOConfig                 ioConfig;
		private Logger                   logger;
		private string[]                 clientTypeStrings;
		private bool                     allowSessionTransactions;
		private bool                     streaming;
		
		public const string RESBUNDLE = "mpssourceimpl_strings";
							public const string MSGKEY_XMLSERVICEFAILED              = "MPSFarmFacade.XMLService.Log.XmlServiceFailed";
							public const string MSGKEY_XMLSERVICETRIED               = "MPSFarmFacade.XMLService.Log.XmlServiceTried";
							public const string MSGKEY_ALLXMLSERVICESFAILED          = "MPSFarmFacade.XMLService.Log.AllXMLServicesFailed";
							public const string MSGKEY_PARTIALENUMERATION            = "MPSFarmFacade.XMLService.Log.PartialEnumeration";
							public const string MSGKEY_INVALIDFARMCONFIG             = "MPSFarmFacade.Config.Log.InvalidFarmConfig";
							public const string MSGKEY_CONVERSIONFAILED              = "MPSFarmFacade.XMLService.Log.AccessStatusCodeConversionFailed";
							public const string MSGKEY_LOGINLICENSEFAILED            = "MPSFarmFacade.XMLService.Log.LogInLicenseError";
							
							public const int MAX_APPNAMES_PER_REQUEST = 10;

		private static readonly bool LAUNCH_TRACING_ENABLED = Trace.enabled("Launch");

		/// <summary>
		/// The farm's XML services, tried in the order farmConfig lists them, asked for the
		/// published items of the given client types (ClientType objects) and documents.
		/// </summary>
		public MPSFarmFacade(MPSFarmConfig farmConfig, GlobalConfiguration globalConfig, StaticEnvironmentAdaptor env, List clientTypeList) {
			this.farmConfig = farmConfig;
			this.globalConfig = globalConfig;
			this.env = env;
			logger = env.getDiagnosticLogger();
			ioConfig = new IOConfig(globalConfig.getNetworkTimeoutMillis(), globalConfig.getNetworkRetries(),
									globalConfig.getSocketPooling(), globalConfig.getNumberOfPooledSockets(), env);
			List services = new ArrayList();
			Iterator configs = farmConfig.getMPSConnectionConfigs().iterator();
			while (configs.hasNext()) {
				services.add(new MPSServiceImpl((MPSConnectionConfig) configs.next()));
			}
			servicePool = new ServicePool(services);
			clientTypeStrings = new string[clientTypeList.size() + 1];
			for (int i = 0; i < clientTypeList.size(); i++) {
				clientTypeStrings[i] = clientTypeList.get(i).ToString();
			}
			clientTypeStrings[clientTypeList.size()] = "content";
			streaming = clientTypeList.contains(ClientType.RADE);
			allowSessionTransactions = farmConfig.getAllowSessionTransactions();
		}


		
	
		/// <summary>
		/// Checks access tokens.  If autoLogApps is set and implicit credentials are being used, this call will auto-authenticate and log the user in.
		/// </summary>
		/// <param name="accessToken">an access token</param>
		/// <returns>validity information for those credentials</returns>
		/// <exception cref="com.obrotro.wing.SourceIOException">if communication with the farm fails</exception>
		public virtual AccessTokenValidity checkAccessTokenWithExpiry(AccessToken accessToken) {
			  // Checks use the expiry-aware checker, so services that support separate credential
			  // validation also report days until expiry; others fall back to an application list
			  // query.
			  return this.checkAccessTokenImpl(new MPSAccessTokenCheckWithExpiry(this, "checkAccessTokenWithExpiry", accessToken ));
		}
		/// <summary>
		/// Executes a portion of <code>checkAccessToken()</code> and
		/// <code>checkAccessTokenWithExpiry()</code>. All error handling in
		/// common between the two is here. The actual checking is done in an 
		/// implementation of <code>MPsAccessTokenChecker</code>.
		/// </summary>
		/// <param name="checker">contains logic to check access token</param>
		/// <exception cref="com.obrotro.wing.SourceIOException">
		/// if communications with the server fails
		/// </exception>
		private  AccessTokenValidity checkAccessTokenImpl(MPSAccessTokenChecker checker)  {
			
			AccessTokenValidity ret = null;
			java.lang.Exception lastGoodException = null;
			MPSServiceSelector serviceSelector = getServiceSelector();
			MPSService service = null;
			
			// Loops until a checker returns a result or the selector runs out of services. A wire
			// failure marks the service failed and "CharlotteErrorUnspecified" marks it tried, so
			// each pass asks the selector for another service.
			while ( ret == null ) {
				try {
					service = serviceSelector.getService();
					if ( service != null ) {
						ret = checker.checkAccess( service );
					} else { 		
						  // The selector returning null means every service has been marked failed
						  // or tried; the last recorded exception becomes the cause so the root
						  // failure is not lost.
						  logAllXmlServicesFailed(farmConfig.getName());  
						throw new SourceIOException("No XML services available", lastGoodException);
					} // end if		
				} catch (WireException we) {
					trace( checker.getMethodName() + " - WireException: " + we.getMessage(), we);
					lastGoodException = we;
					serviceSelector.markFailed( service );
					logException(service.getConnectionConfig(), we, MSGKEY_XMLSERVICEFAILED, env);
				} catch (TransactionStatusException tse) {
					trace( checker.getMethodName() + " - TransactionStatusException: " + tse.getMessage(), tse);
					// "CharlotteErrorUnspecified" is the only status treated as retryable on
					// another service; every other status is handed to the checker, which either
					// maps it to a validity result or throws.
					if ( tse.isEqual( "CharlotteErrorUnspecified" ) ) { // tried but still may succeed
						lastGoodException = tse;
						serviceSelector.markTried( service );
						logException(service.getConnectionConfig(), tse, MSGKEY_XMLSERVICETRIED, env);
					} else {
						ret = checker.catchTransactionStatusException(tse);
					} // end if
				}  // end try/catch
			} //end while
			// Tried marks are cleared only after success, so the next request can use services
			// that gave an unspecified error this time. Failed marks are left in place.
			serviceSelector.clearTriedServices();
			return ret;
		} // checkAccessToken
		

		/// <summary>
		/// Method changePassword
		/// </summary>
		/// <param name="token">token</param>
		/// <param name="oldPassword">oldPassword</param>
		/// <param name="newPassword">newPassword</param>
		/// <returns>ChangePasswordResult</returns>
		/// <exception cref="com.obrotro.wing.SourceIOException">if communications with the server fail</exception>
		public virtual ChangePasswordResult changePassword(AccessToken token, String oldPassword, String newPassword) {
			
			// Stays UNKNOWN_FAILURE unless the transaction succeeds or the server returns one of
			// the three recognised password statuses.
			ChangePasswordResult result = ChangePasswordResult.UNKNOWN_FAILURE; // undecided changepassword result
			MPSServiceSelector serviceSelector = getServiceSelector();
			MPSService service = null;
			try {
				// Only password-based tokens can change a password. Other token types are reported
				// as an invalid old password without contacting the farm.
				if ( !(token is PasswordBasedToken) ) {
					return ChangePasswordResult.USER_OR_OLD_INVALID;
				} // end if				
				// The old password is checked locally against the token first, so a mismatch never
				// reaches the server. A token whose password is null would throw here rather than
				// returning a result.
				if ( !((PasswordBasedToken)token).getPassword().Equals(oldPassword) )  {
					return ChangePasswordResult.USER_OR_OLD_INVALID;
				} // end if
				
				// Unlike the other operations, a password change makes a single attempt on one
				// service with no failover.
				service = serviceSelector.getService();
				if (service != null) {
					ChangePasswordTransaction tran = new ChangePasswordTransaction(getIOConfig(), 
																							  token, 
																							  oldPassword, 
																							  newPassword,
																							  service.getConnectionConfig()
																							  );
					tran.Transact();
					result = ChangePasswordResult.SUCCESS;
					// Keeps the token's stored secret in step with the server after a successful
					// change, so later transactions authenticate with the new password.
					if (token is ChangeableSecretToken) {
						((ChangeableSecretToken) token).setSecret(newPassword);
					} // end if
				
				}
				else {
					// Throwing here skips the wire catch below, which would otherwise dereference
					// a null service.
					throw new SourceIOException();
				} // end if
			} catch (WireException we) {
				we.logException(service.getConnectionConfig().getFormattedAddress(), env);
				trace( "changePassword - WireException: " + we.getMessage(), we);
				throw new SourceIOException(we);
			} catch (TransactionStatusException tse) {
				trace( "changePassword - TransactionStatusException: " + tse.getMessage(), tse);				
				if ( tse.isEqual( "ChangePasswordOldInvalid" ) ) { 
					result = ChangePasswordResult.USER_OR_OLD_INVALID;
				} else if ( tse.isEqual( "ChangePasswordNewInvalid" ) ) { 
					result = ChangePasswordResult.NEW_INVALID;
				} else if ( tse.isEqual( "ChangePasswordConsistencyCheck" ) ) { 
					result = ChangePasswordResult.FAILED_CONSISTENCY_CHECK;
				} else {
					result = ChangePasswordResult.UNKNOWN_FAILURE;
					// Unrecognised statuses are logged but still return UNKNOWN_FAILURE instead of
					// throwing.
					tse.logException(service.getConnectionConfig().getFormattedAddress(), env);
				} // end if
			}
			return result;
		} //end changePassword
		
		
		/// <summary>
		/// Method getReconnectApps
		/// </summary>
		/// <param name="ctxt">ctxt</param>
		/// <param name="accessToken">accessToken</param>
		/// <param name="bWithActive">bWithActive</param>
		/// <param name="bUseClientName">bUseClientName</param>
		/// <returns>AppSet</returns>
		/// <exception cref="com.obrotro.wing.SourceIOException">if communications with the server fails</exception>
		/// <exception cref="com.obrotro.wing.core.xmlclient.types.TransactionStatusException">if access tokens are invalid</exception>
		public virtual AppSet getReconnectApps(Context ctxt, AccessToken accessToken, bool bWithActive, bool bUseClientName)  {
			
			bool foundActive = false;
			bool bContinue = false;
			java.lang.Exception lastGoodException = null;
			ReconnectTransaction transaction = null;
			// assume success
			MPSServiceSelector serviceSelector = getServiceSelector();
			QueryStatus qs = QueryStatus.FULL;

			if (accessToken == null) {
				throw new java.lang.IllegalArgumentException("AccessToken must be non-null to reconnect apps");
			} // end if
			// Guest tokens and farms with session transactions disabled both get an empty,
			// full-status set without any server round trip.
			if (accessToken is GuestToken) {
				return new AppSet(new Vector(), QueryStatus.FULL);
			} // end if
			if (!allowSessionTransactions)
			{
				return new AppSet(new Vector(), QueryStatus.FULL);
			}

			do {
				MPSService service = null;
				try {
					service = serviceSelector.getService();
					if ( service != null ) {
						string clientName = ctxt.getClientDeviceInfo().getClientName();
						CapabilitiesDiscoverer.discoverCapabilities(service, getIOConfig());
						// The last argument is true unless the service supports launch references
						// and the caller did not ask for client-name matching. In other words, the
						// client name is used unless launch references make it unnecessary.
						transaction = new ReconnectTransaction( getIOConfig(), 
																		service, 
																		accessToken, 
																		clientName, 
																		"ica30", 
																		"all", 
																		bWithActive,
																		!(!bUseClientName && service.hasCapability(MPSServiceCapabilityType.LAUNCH_REFERENCE)));
						
						AccessConditions conds = ctxt.getAccessConditions();
						if ( conds != null ) {
							transaction.setAccessConditions( conds );
						}
						transaction.Transact();
						foundActive = true;
						bContinue = true;
					} else { 
						  logAllXmlServicesFailed(farmConfig.getName());  
						throw new SourceIOException("No XML services available", lastGoodException);
					}
				} catch (WireException we) {
					trace("getReconnectApps - WireException: " + we.getMessage(), we);
					// An HTTP 405 or bad-request reply is taken to mean the service does not
					// support reconnect. The loop ends with an empty, PARTIAL_PERSISTENT result
					// instead of failing over.
					if (we.isEqual("HttpErrorPacket405") || we.isEqual("CharlotteErrorBadRequest"))
					{
						// ignore the error and return an empty list of applications,
						// but log this as a partial query
						bContinue = true;
						qs = QueryStatus.PARTIAL_PERSISTENT;			
						we.logException(service.getConnectionConfig().getFormattedAddress(), env);
					}
					else
					{
						lastGoodException = we;
						serviceSelector.markFailed( service );
						logException(service.getConnectionConfig(), we, MSGKEY_XMLSERVICEFAILED, env);
					}
				} catch (TransactionStatusException tse) {
					trace("getReconnectApps - TransactionStatusException: " + tse.getMessage(), tse);
					// Workspace control not being licensed or trusted is also treated as a lasting
					// partial result, not as a service failure.
					if (tse.isEqual("WorkspaceControlNotLicensed") || tse.isEqual("WorkspaceControlNotTrusted") )
					{
						// ignore the error and return an empty list of applications,
						// but log this as a partial query
						bContinue = true;
						qs = QueryStatus.PARTIAL_PERSISTENT;			
						tse.logException(service.getConnectionConfig().getFormattedAddress(), env);
					}
					else if (tse.isEqual("CharlotteErrorUnspecified")) { // tried but still may succeed
						lastGoodException = tse;
						serviceSelector.markTried( service );
						logException(service.getConnectionConfig(), tse, MSGKEY_XMLSERVICETRIED, env);
					} else if (tse.isEqual("CharlotteErrorCredentialsMustChange")) {
						setPasswordExpired(accessToken);
						throw;
					} else {
						tse.logException(service.getConnectionConfig().getFormattedAddress(), env);
						throw;
					}  // end if
					
				} // end try/catch
			} while(!bContinue);
			
			serviceSelector.clearTriedServices();
			// foundActive guards the transaction dereference: on the 405 and unlicensed paths no
			// completed transaction exists.
			if (foundActive && transaction.getWorkspaceControlPartialFailure())
			{
				// Got a GOOD response, but the devices and workspaces operations
				// failed.  Set the return value accordingly.
				qs = QueryStatus.PARTIAL_TEMPORARY;
			}

			if (foundActive)
				return new AppSet(transaction.getReconnectAppData(), qs);
			
			return new AppSet(new Vector(), qs);
		} // end getReconnectApps
		
		/// <summary>
		/// Method getAddress
		/// </summary>
		/// <param name="ctxt">ctxt</param>
		/// <param name="accessToken">accessToken</param>
		/// <param name="appName">appName</param>
		/// <param name="clientName">clientName</param>
		/// <param name="alternate">alternate</param>
		/// <param name="requestedAddressType">requestedAddressType</param>
		/// <param name="friendlyName">friendlyName</param>
		/// <param name="hostId">hostId</param>
		/// <param name="hostIdType">hostIdType</param>
		/// <param name="sessionId">sessionId</param>
		/// <param name="cookies">cookies</param>
		/// <param name="clientType">clientType</param>
		/// <param name="retryKey">retryKey</param>
		/// <returns>AddressInfoAndMPSService</returns>
		/// <exception cref="SourceIOException">SourceIOException</exception>
		/// <exception cref="TransactionStatusException">TransactionStatusException</exception>
		public virtual AddressInfoAndMPSService getAddress(Context ctxt, AccessToken accessToken, String appName, 
														   String clientName, bool alternate, MPSAddressingType requestedAddressType, 
														   String friendlyName, String hostId, String hostIdType, String sessionId, 
														   NameValuePair [] cookies, String clientType, String retryKey) 
		{
					
			if (accessToken == null) {
				throw new java.lang.IllegalArgumentException("Access token required to launch get application launch server");
			} // end if
			String ticketTag  = null;
			String cgpAddress = null;
			AddressType cgpAddressType = null;
			String sslHost    = null;
			AddressType sslHostType = null;
			MPSServiceSelector serviceSelector = getServiceSelector();
			String serverAddress = null;
			AddressType serverType = null;
			bool bContinue = false;
			java.lang.Exception lastGoodException = null;
			MPSService service = null;

			
			// Fails over between services in the same way as the token check. Address resolution
			// results are captured only from the attempt that succeeds.
			while (!bContinue) {
				try {
					service = serviceSelector.getService();
					if (service != null) {
						// now with correct service-based connection configuration

						AddressTransaction tran = new AddressTransaction(getIOConfig(), service, requestedAddressType.ToString());

						tran.setAccessToken( accessToken );
						tran.setNameToResolve( appName );
						tran.setResourceFriendlyName(friendlyName);
						tran.setClientName( clientName );
						tran.setAlternate( alternate );
						// Passes the farm-wide no-load-bias setting with each request.
						tran.setNoLoadBiasFlag( globalConfig.isNoLoadBias() );
						// On an internal network, forwarding the Address Resolution 
						// Request using the client-supplied settings may lead to a 
						// very undesirable topology, where the Address Resolution 
						// Response contains addresses that are only valid on the 
						// internal network. To prevent this, the 
						// trustclientsuppliedaddresses element should be defaulted 
						// to false in the production web.xml.
						bool trusted = globalConfig.getTrustClientSuppliedAddresses();
						Address clientAddress = ctxt.getClientDeviceInfo().getAddress( trusted );
						// The client address is sent only when it is present and its type maps to
						// a known AddressType; otherwise the server resolves without it.
						if (clientAddress != null && AddressType.convert(clientAddress.getType()) != null) {
							tran.setClientAddress( clientAddress.ToString() );
							tran.setClientAddressType( AddressType.convert(clientAddress.getType()).ToString() );
						} // end if
						tran.setHostId( hostId );
						tran.setHostIdType( hostIdType );
						tran.setSessionId( sessionId );
						tran.setClientCookies( cookies );
						tran.setClientType( clientType );
						tran.setRetryKey( retryKey );
						tran.Transact();

						ticketTag     = tran.getTicketTag();
						sslHost       = tran.getSSLRelayAddress();
						sslHostType   = tran.getSSLRelayAddressType();
						serverAddress = tran.getServerAddress();
						serverType    = tran.getServerAddressType();
						cgpAddress    = tran.getCGPAddress();
						cgpAddressType = tran.getCGPAddressType();
						bContinue = true;
						
					} else { 
						  logAllXmlServicesFailed(farmConfig.getName());  
						throw new SourceIOException("No XML services available", lastGoodException);
					} // end if
				} catch (WireException we) {
					trace("getAddress - WireException: " + we.getMessage(), we);
					lastGoodException = we;
					serviceSelector.markFailed( service );
					logException(service.getConnectionConfig(), we, MSGKEY_XMLSERVICEFAILED, env);
				} catch (TransactionStatusException tse) {
					trace("getAddress - TransactionStatusException: " + tse.getMessage(), tse);
					if (tse.isEqual("CharlotteErrorUnspecified")) { // tried but still may succeed
						lastGoodException = tse;
						serviceSelector.markTried( service );
						logException(service.getConnectionConfig(), tse, MSGKEY_XMLSERVICETRIED, env);
					} else if ( tse.isEqual( "CharlotteErrorCredentialsMustChange" ) ) {
						setPasswordExpired(accessToken);
						throw;
					} else if ( tse.isEqual( "Disallowed" ) ) {
						throw;
					} else if ( tse.isEqual( "RetryRequired" ) ) {
						RetryRequiredException rre = new RetryRequiredException( tse );
						java.lang.Integer hint = (java.lang.Integer) tse.getProperty( "RetryDelayHint" );
						if ( null != hint ) {
							rre.setRetryDelayHint( hint.intValue() );
						}
						rre.setRetryReason( (String) tse.getProperty( "RetryReason" ) );
						rre.setRetryKey( (String) tse.getProperty( "RetryKey" ) );
						throw rre;
					} else {
						tse.logException(service.getConnectionConfig().getFormattedAddress(), env);
						throw;
					} // end if
				} // end of try-catch
			} // end while

			serviceSelector.clearTriedServices();
			// service here is the one that answered, so the returned connection config, and the
			// service paired with it, let later ticket and launch-reference calls go to the same
			// XML service.
			AddressInfo ret = new AddressInfo( serverAddress, serverType, sslHost, sslHostType,
														 ticketTag,
														 cgpAddress, cgpAddressType,
														 service.getConnectionConfig()
														 );
			return new AddressInfoAndMPSService(ret, service);
		} // end getAddress
		
		/// <summary>
		/// Runs against the service passed in, usually the one getAddress returned, with no
		/// failover. Returns null when that service lacks the launch-reference capability.
		/// </summary>
		public virtual String getLaunchRef(Context ctxt, String launchType, String ticketTag, int timeToLive, String deviceIdentifier, 
										   AccessToken accessToken, MPSService mpsService )
		{		
			String ret = null;

			try {
				if (mpsService != null) {
					CapabilitiesDiscoverer.discoverCapabilities(mpsService, getIOConfig());
					if (mpsService.hasCapability(MPSServiceCapabilityType.LAUNCH_REFERENCE))
					{
						LaunchReferenceTransaction tran = new LaunchReferenceTransaction(getIOConfig(), mpsService);
						tran.setLaunchType( launchType );
						tran.setTicketTag(ticketTag);
						// The time to live is sent as a decimal string, for example 200 becomes
						// "200".
						tran.setTimeToLive( String.Concat(timeToLive) );
						tran.setDeviceIdentifier( deviceIdentifier );
						tran.setAccessToken( accessToken );
						AccessConditions conds = ctxt.getAccessConditions();
						if ( conds != null ) {
							tran.setAccessConditions( conds );
						}
						tran.Transact();
						ret = tran.getLaunchReference();
					}
				} else {
					throw new SourceIOException();
				}
			} catch (WireException we) {
				trace("getLaunchRef - WireException: " + we.getMessage(), we);
				// Marks the service failed so the next selector created from the shared pool
				// avoids it, then surfaces the error as SourceIOException.
				getServiceSelector().markFailed( mpsService );
				logException(mpsService.getConnectionConfig(), we, MSGKEY_XMLSERVICEFAILED, env);
				throw new SourceIOException(we);
			} catch (TransactionStatusException tse) {
				trace("getLaunchRef - TransactionStatusException: " + tse.getMessage(), tse);
				if (tse.isEqual("CharlotteErrorCredentialsMustChange")) {
					setPasswordExpired(accessToken);
				} else {
					tse.logException(mpsService.getConnectionConfig().getFormattedAddress(), env);
				}// end if
				throw;
			}
			return ret;
		} // end getLaunchRef
		
		
		
		/// <summary>
		/// Tickets must come from the given service with no failover. The ticket tag ties the
		/// request to that service's earlier address resolution.
		/// </summary>
		public virtual MPSAuthTicket getTicket(Context ctxt, AccessToken accessToken, String ticketType, String ticketTag, 
												   int timeToLive, String launchReference, MPSService mpsService )
		{
			java.lang.Exception lastGoodException = null;
			MPSAuthTicket ret = null;
			if (accessToken == null) {
				throw new java.lang.IllegalArgumentException("Access token required to get a ticket");
			} // end if
			
			try {
				if ( mpsService != null ) {
					TicketTransaction tran = new TicketTransaction( getIOConfig(), mpsService );
					tran.setAccessToken( accessToken );
					tran.setTicketTag( ticketTag );
					tran.setTicketType( ticketType );
					tran.setTimeToLive( String.Concat(timeToLive) );
					tran.setLaunchReference( launchReference );
					AccessConditions conds = ctxt.getAccessConditions();
					if ( conds != null ) {
						tran.setAccessConditions( conds );
					}
					tran.Transact();
					ret = tran.getTicket();
				} else {
					  logAllXmlServicesFailed(farmConfig.getName());  
					throw new SourceIOException("No XML services available", lastGoodException);
				} // end if	
			} catch (WireException we) {
				trace("getTicket - WireException: " + we.getMessage(), we);
				getServiceSelector().markFailed( mpsService );
				logException(mpsService.getConnectionConfig(), we, MSGKEY_XMLSERVICEFAILED, env);
				throw new SourceIOException(we);
			} catch (TransactionStatusException tse) {
				trace("getTicket - TransactionStatusException: " + tse.getMessage(), tse);

				if (tse.isEqual( "CharlotteErrorCredentialsMustChange" )) {
					setPasswordExpired(accessToken);
				} else if (tse.isEqual( "CharlotteErrorUnspecified" )) {
					lastGoodException = tse;
					logException(mpsService.getConnectionConfig(), tse, MSGKEY_XMLSERVICETRIED, env);
				} else {
					tse.logException(mpsService.getConnectionConfig().getFormattedAddress(), env);
				} // end if
				throw;
			}// end of try-catch
			return ret;
		} // end getTicket
		
		public virtual bool disconnectSessions(Context ctxt, AccessToken accessToken, bool bUseClientName)
		{
			bool foundActive = false;
			bool bContinue = false;
			java.lang.Exception lastGoodException = null;
			// assume success
			MPSServiceSelector serviceSelector = getServiceSelector();
			MPSService service = null;

			// Do some checks before connecting/disconnecting
			// - Make sure current access token is valid
			if (accessToken == null) {
				throw new java.lang.IllegalArgumentException("Access token required to disconnect sessions");
			} // end if
			
			if (!allowSessionTransactions)
			{
				return (false);
			}

			do {
				try {
					service = serviceSelector.getService();
					// Disconnect from first hit in service pool
					if (service != null) {
						// now with correct service-based connection configuration
						
						String clientName = "";
						CapabilitiesDiscoverer.discoverCapabilities(service, getIOConfig());
						// The client name is sent only when name matching is requested or the
						// service supports launch references; otherwise an empty name is sent.
						if (bUseClientName || service.hasCapability(MPSServiceCapabilityType.LAUNCH_REFERENCE))
						{
							clientName = ctxt.getClientDeviceInfo().getClientName();
						}
							
						DisconnectTransaction tran = new DisconnectTransaction(	getIOConfig(), 
																					service,
																					accessToken,
																					clientName,
																					"ica30", 
																					"all",
																					bUseClientName);
						AccessConditions conds = ctxt.getAccessConditions();
						if ( conds != null ) {
							tran.setAccessConditions( conds );
						}

						// Tickets cached for this user and farm are sent for invalidation, so
						// tickets issued before the disconnect cannot be used afterwards.
						TicketCache cache = TicketCache.getTicketCache(ctxt.getUserEnvironment(), farmConfig.getName(), accessToken);
						if (cache != null)
						{
							tran.setTicketsAndTagsToInvalidate(cache.getTicketsAndTags());
						}
						tran.Transact();
						foundActive = true;
						bContinue = true;
					} else { 
						  logAllXmlServicesFailed(farmConfig.getName());  
						throw new SourceIOException("No XML services available", lastGoodException);
					}
				} catch (WireException we) {
					trace("disconnectSessions - WireException: " + we.getMessage(), we);
					if (we.isEqual( "HttpErrorPacket405") || we.isEqual( "CharlotteErrorBadRequest" )){
						bContinue = true;
						we.logException(service.getConnectionConfig().getFormattedAddress(), env);
					}
					else
					{
						lastGoodException = we;
						serviceSelector.markFailed( service );
						logException(service.getConnectionConfig(), we, MSGKEY_XMLSERVICEFAILED, env);
					}
				} catch (TransactionStatusException tse) {
					trace("disconnectSessions - TransactionStatusException: " + tse.getMessage(), tse);
					if (tse.isEqual("WorkspaceControlNotLicensed") || tse.isEqual("WorkspaceControlNotTrusted") )
					{
						bContinue = true;
						tse.logException(service.getConnectionConfig().getFormattedAddress(), env);
					}
					else if (tse.isEqual("CharlotteErrorUnspecified")) { // tried but still may succeed
						lastGoodException = tse;
						serviceSelector.markTried( service );
						logException(service.getConnectionConfig(), tse, MSGKEY_XMLSERVICETRIED, env);
					} else if (tse.isEqual("CharlotteErrorCredentialsMustChange")) {
						setPasswordExpired(accessToken);
						bContinue = true;
					} else {
						tse.logException(service.getConnectionConfig().getFormattedAddress(), env);
						throw;
					}  // end if
				} // end try/catch
			} while(bContinue != true);
			
			serviceSelector.clearTriedServices();

			return foundActive;
		}//end disconnectSessions
		
		
		
		public virtual bool logoffSessions(Context ctxt, AccessToken accessToken, bool bUseClientName) {
			bool foundActive = false;
			bool bContinue = false;
			java.lang.Exception lastGoodException = null;
			// assume success
			MPSServiceSelector serviceSelector = getServiceSelector();
			// This reads the client device info before the null-token check, so ctxt must be
			// non-null even when the call would be rejected.
			String clientName = ctxt.getClientDeviceInfo().getClientName();
			trace("logoffApplications: clientName=" + clientName);

			// Do some checks before connecting/disconnecting
			// - Make sure current access token is valid
			if (accessToken == null) {
				throw new java.lang.IllegalArgumentException("Access token required to logoff sessions");
			} // end if
			
			if (!allowSessionTransactions)
			{
				return( false );
			}

			do {
				  MPSService service = null;
				try {
					service = serviceSelector.getService();
					// This trace may print a null service just before the all-services-failed
					// path.
					trace("logoffApplications: server=" + service);
					// Log off from first hit in service pool
					if (service != null) {
						CapabilitiesDiscoverer.discoverCapabilities(service, getIOConfig());
						// now with correct service-based connection configuration
						LogoffTransaction tran = new LogoffTransaction(getIOConfig(), 	
																		service,
																		accessToken,
																		clientName,
																		"ica30", 
																		"all",
																		!(!bUseClientName && service.hasCapability(MPSServiceCapabilityType.LAUNCH_REFERENCE))
																		);
						AccessConditions conds = ctxt.getAccessConditions();
						if ( conds != null ) {
							tran.setAccessConditions( conds );
						}
						// As with disconnect, cached tickets are invalidated along with the
						// logoff.
						TicketCache cache = TicketCache.getTicketCache(ctxt.getUserEnvironment(), farmConfig.getName(), accessToken);
						if (cache != null)
						{
							tran.setTicketsAndTagsToInvalidate(cache.getTicketsAndTags());
						}					
						tran.Transact();
						foundActive = true;
						bContinue = true;
						
					} else { 
						  logAllXmlServicesFailed(farmConfig.getName());  
						throw new SourceIOException("No XML services available", lastGoodException);
					}
				} catch (WireException we) {
					trace("logoffSessions - WireException: " + we.getMessage(), we);
					if ( we.isEqual( "HttpErrorPacket405" ) || we.isEqual( "CharlotteErrorBadRequest" ) ) {
						bContinue = true;
						we.logException(service.getConnectionConfig().getFormattedAddress(), env);
					} else {
						lastGoodException = we;
						serviceSelector.markFailed( service );
						logException(service.getConnectionConfig(), we, MSGKEY_XMLSERVICEFAILED, env);
					}					
				} catch (TransactionStatusException tse) {
					trace("logoffSessions - TransactionStatusException: " + tse.getMessage(), tse);
					if (tse.isEqual("WorkspaceControlNotLicensed") || tse.isEqual("WorkspaceControlNotTrusted") )
					{
						bContinue = true;
						tse.logException(service.getConnectionConfig().getFormattedAddress(), env);
					}
					else if (tse.isEqual("CharlotteErrorUnspecified")) { // tried but still may succeed
						lastGoodException = tse;
						serviceSelector.markTried( service );
						logException(service.getConnectionConfig(), tse, MSGKEY_XMLSERVICETRIED, env);
					} else if (tse.isEqual("CharlotteErrorCredentialsMustChange")) {
						setPasswordExpired(accessToken);
						bContinue = true;
					} else {
						tse.logException(service.getConnectionConfig().getFormattedAddress(), env);
						throw;
					} // end if		
				} // end try/catch
			} while(bContinue != true);
			
			serviceSelector.clearTriedServices();
			
			return foundActive;
		} // end logoffSessions	
		
		public virtual void powerOffDesktop(Context ctxt, AccessToken accessToken, String internalName, String displayName) {
			bool bContinue = false;
			java.lang.Exception lastGoodException = null;
			MPSServiceSelector serviceSelector = getServiceSelector();
			
			if ( accessToken == null ) {
				throw new java.lang.IllegalArgumentException( "AccessToken is required to power off desktop");
			}
			
			do { 
				MPSService service = null;
				try {
					service = serviceSelector.getService();
					if (service != null) {
						// Power-off has no workspace-control or password-expiry handling; every
						// status except unspecified is rethrown.
						MachinePowerOffTransaction tran = new MachinePowerOffTransaction(getIOConfig(), accessToken, service);
						AccessConditions conds = ctxt.getAccessConditions();
						if ( conds != null ) {
							tran.setAccessConditions( conds );
						}
						tran.setMachineName( internalName );
						tran.setDesktopDisplayName( displayName );
						tran.Transact();
						bContinue = true;
					} else { 
						  logAllXmlServicesFailed(farmConfig.getName());  
						throw new SourceIOException("No XML services available", lastGoodException);
					}
				} catch (WireException we) {
					trace("powerOffDesktop - WireException: " + we.getMessage(), we);
					lastGoodException = we;
					serviceSelector.markFailed( service );
					logException(service.getConnectionConfig(), we, MSGKEY_XMLSERVICEFAILED, env);
				} catch (TransactionStatusException tse) {
					trace("powerOffDesktop - TransactionStatusException: " + tse.getMessage(), tse);
					if (tse.isEqual("CharlotteErrorUnspecified")) { // tried but still may succeed
						lastGoodException = tse;
						serviceSelector.markTried( service );
						logException(service.getConnectionConfig(), tse, MSGKEY_XMLSERVICETRIED, env);
					} else {
						tse.logException(service.getConnectionConfig().getFormattedAddress(), env);
						throw;
					}  // end if
				} // end try/catch
			} while(!bContinue);
			
			serviceSelector.clearTriedServices();
			
		} // end powerOffDesktop
		
		/// <summary>
		/// Get the published apps, this method includes the names only, it does
		/// not include details.
		/// </summary>
		/// <param name="devInfo"></param>
		/// <param name="accessToken"></param>
		/// <param name="accessConditions"></param>
		/// <returns>A vector of "light" com.obrotro.wing.core.xmlclient.types.App objects (just name and id).</returns>
		/// <exception cref="com.obrotro.wing.SourceIOException">if communications with the server fail</exception>
		/// <exception cref="com.obrotro.wing.core.xmlclient.types.TransactionStatusException">if token fails validation</exception>
		public virtual Vector findPublishedItemsNoDetails( DeviceInfo devInfo,
														   AccessToken accessToken, 
														   AccessConditions accessConditions) {
				
			ApplistTransaction tran = null;
			bool bContinue = false;
			 java.lang.Exception lastGoodException = null;
			Vector appVect = null;

			MPSServiceSelector serviceSelector = getServiceSelector();
						
			if (accessToken == null) {
				throw new java.lang.IllegalArgumentException("Access token required to find published resources");
			} // end if

			MPSService service = null;

			while (!bContinue) {
				try { 
					service = serviceSelector.getService();
					if (service != null) {
						tran = new ApplistTransaction( getIOConfig(), accessToken, service );

						tran.setClientTypes( clientTypeStrings );
						tran.setServerType ( "all" );
						// The offline-mode attribute is requested only when streaming is enabled
						// for this farm.
						if ( streaming ) {
							tran.addDesiredAttribute( "rade-offline-mode" );
						}
						if  ( accessConditions != null ) {
							tran.setAccessConditions ( accessConditions );
						}

						tran.addDesiredAttribute( "permissions" );
						bool trusted = globalConfig.getTrustClientSuppliedAddresses();
						Address clientAddress = devInfo.getAddress( trusted );
						tran.setClientName( devInfo.getClientName() );
						if (clientAddress != null && AddressType.convert(clientAddress.getType()) != null) {
							tran.setClientAddress( clientAddress.ToString() );
							tran.setClientAddressType( AddressType.convert(clientAddress.getType()).ToString() );
						} // end if

						tran.Transact();
						bContinue = true;
					} else { 
						  logAllXmlServicesFailed(farmConfig.getName());  
						throw new SourceIOException("No XML services available", lastGoodException);
					}
				} catch (WireException we) {
					trace("findPublishedItemsNoDetails - WireException: " + we.getMessage(), we);
					lastGoodException = we;
					serviceSelector.markFailed( service );
					logException(service.getConnectionConfig(), we, MSGKEY_XMLSERVICEFAILED, env);
				} catch (TransactionStatusException tse) {
					trace("findPublishedItemsNoDetails - TransactionStatusException: " + tse.getMessage(), tse);
					if (tse.isEqual("CharlotteErrorUnspecified")) { // tried but still may succeed
						lastGoodException = tse;
						serviceSelector.markTried( service );
						logException(service.getConnectionConfig(), tse, MSGKEY_XMLSERVICETRIED, env);
					} else if ( tse.isEqual( "CharlotteErrorCredentialsMustChange" ) ) {
						setPasswordExpired(accessToken);
						throw;
					} else {
						tse.logException(service.getConnectionConfig().getFormattedAddress(), env);
						throw;
					} // end if
				} // end try/catch
			} // end while
			
			serviceSelector.clearTriedServices();
			appVect = tran.getAppData();
			int numBadApps = tran.getNumBadApps();
			// Some entries could not be parsed. The names that did parse are still returned, and
			// the count is logged. For example, 8 good and 2 bad apps log "2" of "10".
			if (appVect != null && numBadApps > 0) {
				logPartialEnumeration(appVect.size(), numBadApps);
			}
			
			return appVect;
		} // end findPublishedItemsNoDetails
		
		/// <summary>
		/// Method findPublishedItemDetails
		/// </summary>
		/// <param name="appNames">appNames</param>
		/// <returns>Map</returns>
		/// <exception cref="com.obrotro.wing.SourceIOException">if communications with the server fail</exception>
		/// <exception cref="com.obrotro.wing.core.xmlclient.types.TransactionStatusException">if cannot map between access tokens</exception>        
		public virtual Map findPublishedItemDetails(String[] appNames)
		{

			// As of MPS 3.0, we need to query details differently.  For
			// instance, you want to publish an app called FOO, you need to
			// find an app where the BROWSER NAME = FOO, NOT the APP NAME = FOO
			if (appNames == null) {
				throw new java.lang.IllegalArgumentException("application name list must be non-null");
			} // end if

			Map dest = new HashMap();
			// Names are sent in batches of MAX_APPNAMES_PER_REQUEST, because each response repeats
			// app data per requested name. For example, 25 names make requests of 10, 10 and 5.
			foreach (String[] currChunk in CtxArrays.chunk( appNames, MAX_APPNAMES_PER_REQUEST ))
			{
				// Skips chunks that are empty or start with a null name. Results from every chunk
				// are merged into one map keyed by app name.
				if (currChunk != null && currChunk.Length > 0 && currChunk[0] != null) { // min test

				    findPublishedItemDetails( dest, currChunk );
				}
			} // end for
			return dest;
		} // end findPublishedItemDetails
		
		/// <summary>
		/// Method findPublishedItemDetails
		/// </summary>
		/// <param name="dest">dest</param>
		/// <param name="appNames">appNames</param>
		/// <exception cref="SourceIOException">SourceIOException</exception>
		/// <exception cref="TransactionStatusException">TransactionStatusException</exception>
		private void findPublishedItemDetails(Map dest, String[] appNames) {
			ApplistTransaction tran = null;
			bool bContinue = false;
			java.lang.Exception lastGoodException = null;
			Vector appVect = null;

			MPSServiceSelector serviceSelector = getServiceSelector();
			MPSService service = null;
			while(!bContinue) {
				try {
					service = serviceSelector.getService();
					if (service != null) {
					
						java.util.List caps = CapabilitiesDiscoverer.discoverCapabilities(service, getIOConfig());
						bool hasMultiIcon = caps.contains(MPSServiceCapabilityType.MULTI_IMAGE_ICONS);

						// Details are queried with an all-user token, so they are not filtered by
						// the caller's rights; the caller's access has to be checked elsewhere.
						tran = new ApplistTransaction( getIOConfig(), 
																 new AllUserToken(),
																 service );
						tran.setClientTypes( clientTypeStrings );
						tran.setServerType( "all" );
						tran.addDesiredAttribute( "defaults" );  
						tran.addDesiredAttribute( "file-type" ); // need this to determine launch behavior
						// Services with multi-image icons get a fixed 32-pixel 4-bit icon plus any
						// high-colour sizes chosen by the config bit mask: 1 for 16, 2 for 32, 4
						// for 48 pixels. For example, a mask of 5 requests 16 and 48.
						if ( hasMultiIcon ) {
							  tran.addDesiredIconData("32", "4", "raw" );
							HighColorIcons hci = globalConfig.getRequestedHighColorIconSizes();
							int sizes = hci.getSizes();
							if ( (sizes & 1) != 0 ) {
								tran.addDesiredIconData("16", "32", "raw" );
							}
							if ( (sizes & 2) != 0 ) {
								tran.addDesiredIconData("32", "32", "raw" );
							}
							if ( (sizes & 4) != 0 ) {
								tran.addDesiredIconData("48", "32", "raw" );
							}
						} else { // for backwards compatibility, require just normal thirty two pixel colors.
							tran.addDesiredAttribute("icon");
						}
						// We've got valid names so we send them exactly, not as a regex.
						// This also makes a performance difference, since the server is only
						// serving up the requested apps, not every app that matches.
						
						// Multiple names can be queried at once to decrease the load further.
						// The app list must be kept relatively small though, since we get N copies
						// of the app info.
						tran.setAppNames(appNames); 
						tran.Transact();
						bContinue = true;
					} else { 
						  logAllXmlServicesFailed(farmConfig.getName());  
						throw new SourceIOException("No XML services available", lastGoodException);
					}
				} catch (WireException we) {
					trace("findPublishedItemDetails - WireException: " + we.getMessage(), we);
					lastGoodException = we;
					serviceSelector.markFailed( service );
					logException(service.getConnectionConfig(), we, MSGKEY_XMLSERVICEFAILED, env);
				} catch (TransactionStatusException tse) {
					trace("findPublishedItemDetails - TransactionStatusException: " + tse.getMessage(), tse);
					if (tse.isEqual("CharlotteErrorUnspecified")) { // tried but still may succeed
						lastGoodException = tse;
						serviceSelector.markTried( service );
						logException(service.getConnectionConfig(), tse, MSGKEY_XMLSERVICETRIED, env);
					} else {
						tse.logException(service.getConnectionConfig().getFormattedAddress(), env);
						throw;
					} // end if
				} // end try/catch
			} // end while
			serviceSelector.clearTriedServices();
			appVect = tran.getAppData();
			int numBadApps = tran.getNumBadApps();
			if (appVect != null && numBadApps > 0) {
				logPartialEnumeration(appVect.size(), numBadApps);
			}
			
			// if we found matching applications then place each into the destination collection
			Enumeration apps = appVect.elements();
			while ( apps.hasMoreElements() ) {
				App curr = (App) apps.nextElement();
				// A later app with the same name overwrites an earlier one in dest.
				dest.put(curr.getAppName(), curr);
			} 
		} // end findPublishedItemDetails
		
		private MPSServiceSelector getServiceSelector() {
			// A new selector is built on every call, so tried marks live only for that call.
			// Failed marks persist only as far as the shared pool keeps them.
			return new MPSServiceSelector(servicePool, logger);
		} // end getServiceSelector
	
		private IOConfig getIOConfig() {
			return ioConfig;
		} //end getIOConfig
						
		/// <summary>
		/// After dispose, ioConfig is null and every transaction built afterwards receives null.
		/// </summary>
		public virtual void dispose() {
			if (ioConfig != null) {
				ioConfig.dispose();
				ioConfig = null;
			} 
		} // end dispose
		
		private String getFormattedAddressWithPath(MPSConnectionConfig config) {
			// With integrated authentication the logged address uses the integrated path; a null
			// path adds nothing.
			String pnPath = config.getIntegratedAuthentication() ? config.getIntegratedPNPath() : config.getPNPath();
			return config.getFormattedAddress() + ((pnPath == null) ? "" : pnPath);
		}

		private void logException(MPSConnectionConfig config, WireException e, String xmlServiceStatusKey, StaticEnvironmentAdaptor envAdaptor) {
			e.logException(getFormattedAddressWithPath(config), new LocalizableString(envAdaptor.getResourceBundleFactory(RESBUNDLE), xmlServiceStatusKey), envAdaptor);
		}
		
		private void logException(MPSConnectionConfig config, TransactionStatusException e, String xmlServiceStatusKey, StaticEnvironmentAdaptor envAdaptor) {
			e.logException(getFormattedAddressWithPath(config), new LocalizableString(envAdaptor.getResourceBundleFactory(RESBUNDLE), xmlServiceStatusKey), envAdaptor);
		}

		
		/// <summary>
		/// Method trace
		/// </summary>
		/// <param name="message">message</param>
		private void trace(String message) {
			Trace.traceIf(LAUNCH_TRACING_ENABLED, this, message);
		} // end trace

		private void trace(String message, Object extra) {
			Trace.traceIf(LAUNCH_TRACING_ENABLED, this, message, extra);
		} // end trace

	   /// <summary>
	   /// Log a failure to connect
	   /// </summary>
	   /// <param name="farmName">farmName</param>
	   private void logAllXmlServicesFailed(String farmName)
	   {
			LocalizableString lsError = new LocalizableString(env.getResourceBundleFactory(RESBUNDLE),
															  MSGKEY_ALLXMLSERVICESFAILED,
															  farmName);

			 env.getDiagnosticLogger().log(MessageType.ERROR, lsError);
	   }

		private void logLicenseFailedAtLogin(String userName)
		{
			LocalizableString lsWarning = new LocalizableString(env.getResourceBundleFactory(RESBUNDLE),
															  MSGKEY_LOGINLICENSEFAILED,
															  userName);
			
			env.getDiagnosticLogger().log(MessageType.ERROR, lsWarning);
		}

	    /// <summary>
	    /// Log revelation of bad data when application enumeration is in effect.
	    /// </summary>
	    /// <param name="numGoodApps"></param>
	    /// <param name="numBadApps"></param>
	    private void logPartialEnumeration(int numGoodApps, int numBadApps)
	    {
		     LocalizableString lsWarning = new LocalizableString(env.getResourceBundleFactory(RESBUNDLE),
															  MSGKEY_PARTIALENUMERATION,
															  Convert.ToString(numBadApps),
															  Convert.ToString(numBadApps+numGoodApps));

			env.getDiagnosticLogger().log(MessageType.WARNING, lsWarning);
	    } //end logPartialEnumeration

		private void setPasswordExpired(AccessToken ac) {
			if ((ac != null) && (ac is PasswordBasedToken)) {
				PasswordBasedToken password = (PasswordBasedToken)ac;
				password.expirePassword();
			}
		}
		// nested classes
		/// <summary>
		/// Internal class used to generalize the access token checking
		/// duplicated in the checkAccessToken methods. The method
		/// <code>checkAccess</code> checks the validity of the access token
		/// with the given service. All <code>MPSService</code> configured to
		/// check the token are enumerated by the <code>MPSServiceSelector</code>,
		/// so we try checking all of them before declaring failure.
		/// </summary>
		private abstract class MPSAccessTokenChecker {

			protected MPSFarmFacade facade;
			private String methodName;
			private AccessToken token;
			
			public MPSAccessTokenChecker( MPSFarmFacade facade, String methodName, AccessToken token ) {
				this.facade     = facade;
				this.methodName = methodName;
				this.token      = token;
			}
			
			public virtual String getMethodName() {
				return methodName;
			}
			
			public virtual AccessToken getAccessToken() {
				return token;
			}
			// This performs the access check using the specified service. The
			// actual check may vary, so we leave this abstract.
			public abstract AccessTokenValidity checkAccess( MPSService service );
							
			// If the given transaction status exception is actually valid credentials
			// for this particular case, returns a valid <code>AccessTokenValidity</code>
			// object to return to the client.  Otherwise, handles it and then
			// re-throws it.
			public abstract AccessTokenValidity catchTransactionStatusException( TransactionStatusException tse )
				 ;
			
		} // end MPSAccessTokenChecker
		
		/// <summary>
		/// Called by checkAccessToken. This class makes sure the server shouldn't
		/// do any special accounting on the token. We usually query the
		/// applications.
		/// </summary>
		private class MPSAccessTokenCheck : MPSAccessTokenChecker {
	
			 public MPSAccessTokenCheck( MPSFarmFacade facade, String methodName, AccessToken token ) : base( facade, methodName, token ) {
			} // end MPSAccessTokenCheck
			
			

			// Ask for our apps
			public override AccessTokenValidity checkAccess(MPSService service)  {
				 ApplistTransaction tran = new ApplistTransaction( facade.getIOConfig(), getAccessToken(), service );
				 tran.setClientTypes( facade.clientTypeStrings );
				 tran.setServerType( "all" );
				 tran.Transact();
				 return new AccessTokenValidity( AccessTokenValidationResult.SUCCESS );
			} // end checkAccess

			// See if we can convert the error into something meaningful.
			public override AccessTokenValidity  catchTransactionStatusException(TransactionStatusException tse) {
				
				// A null code means the status has no mapping; it is logged and turned into
				// SourceIOException instead of an invalid-token result.
				AccessTokenValidationResult status = AccessStatusConverter.convertToCode(tse);
				if (AccessTokenValidationResult.FAILED_SECRET_EXPIRED.Equals(status)) {
					facade.setPasswordExpired(getAccessToken());
				} // end if

				if (status == null) {
					LocalizableString lsWarning = new LocalizableString(facade.env.getResourceBundleFactory(RESBUNDLE),
																	  MSGKEY_CONVERSIONFAILED,
																	  tse.getMessage());

					facade.env.getDiagnosticLogger().log(MessageType.ERROR, lsWarning);
					// We should never get here unless something very wrong happened.
					throw new SourceIOException(tse);
				} // end if
				return new AccessTokenValidity( status );
			} // end catchTransactionStatusException

		}
		
		/// <summary>
		/// This uses a separate internal wing transaction to query token status if supported.
		/// </summary>
		private class MPSAccessTokenCheckWithExpiry : MPSAccessTokenCheck {

			 public MPSAccessTokenCheckWithExpiry( MPSFarmFacade facade, String methodName, AccessToken token ) : base( facade, methodName, token ) {
			} // end MPSAccessTokenCheckWithExpiry
			
			// Validate the credentials, falling back to asking for our apps
			public override AccessTokenValidity checkAccess( MPSService service )
			 {
				
				java.util.List caps = CapabilitiesDiscoverer.discoverCapabilities(service, facade.getIOConfig());
				// Services without separate credential validation are checked by listing
				// applications, which gives no expiry information.
				if ( !caps.contains( MPSServiceCapabilityType.SEPARATE_CREDENTIALS_VALIDATION ) ) {
					return base.checkAccess( service );
				} // end if 

				AccessTokenValidity ret = null;
				ValidateCredentialsTransaction tran = new ValidateCredentialsTransaction( facade.getIOConfig(), getAccessToken(), service );
				try {
					tran.Transact();
					bool showWarning = tran.getShowPasswordExpiryWarning();
					ret = new AccessTokenValidity( showWarning ? AccessTokenValidationResult.SUCCESS_IN_EXPIRY_PERIOD : AccessTokenValidationResult.SUCCESS);
					ret.setPasswordWarningRequired( showWarning );
					ret.setDaysUntilPasswordExpiry( tran.getDaysUntilPasswordExpiry() );
				} catch (TransactionStatusException tse) {
					// An unlicensed result still counts as a definite answer, FAILED_NOT_LICENSED,
					// so no other service is tried. It is logged against the user's identity.
					if ( tse.isEqual( "WorkspaceControlNotLicensed" ) ) {
						facade.logLicenseFailedAtLogin(getAccessToken().getUserIdentity());
						ret = new AccessTokenValidity( AccessTokenValidationResult.FAILED_NOT_LICENSED );
					} else {
						throw;
					} // end if
				} // end trycatch
				return ret;
			} // end checkAccess

		}
					
	} // end MPSFarmFacade
	
} // end namespace
