using System;
using com.obrotro.xml.NFuseProtocol;
using AccessToken = com.obrotro.authentication.tokens.AccessToken;
using GuestToken = com.obrotro.authentication.tokens.GuestToken;
using AccessTokenConverter = com.obrotro.wing.core.xmlclient.util.AccessTokenConverter;
using ClientAddress = com.obrotro.xml.NFuseProtocol.ClientAddress;
using ClientCookie = com.obrotro.xml.NFuseProtocol.ClientCookie;
using CGPAddress = com.obrotro.xml.NFuseProtocol.CGPAddress;
using HostId = com.obrotro.xml.NFuseProtocol.HostId;
using InternalException = com.obrotro.wing.core.xmlclient.types.InternalException;
using MPSService = com.obrotro.wing.core.mpssource.MPSService;
using Name = com.obrotro.xml.NFuseProtocol.Name;
using NameValuePair = com.obrotro.wing.core.xmlclient.util.NameValuePair;
using ResponseAddress = com.obrotro.xml.NFuseProtocol.ResponseAddress;
using ServerAddress = com.obrotro.xml.NFuseProtocol.ServerAddress;
using SSLRelayAddress = com.obrotro.xml.NFuseProtocol.SSLRelayAddress;
using AddressType = com.obrotro.wing.core.xmlclient.types.AddressType;
using SessionName = com.obrotro.xml.NFuseProtocol.SessionName;
using TransactionStatusException = com.obrotro.wing.core.xmlclient.types.TransactionStatusException;
using WireException = com.obrotro.wing.core.xmlclient.types.WireException;
using StringImpl = com.ms.vjsharp.lang.StringImpl;
using HashMap = java.util.HashMap;
using ArrayList = java.util.ArrayList;
using Integer = java.lang.Integer;
using XmlMessage = com.obrotro.xml.rt.XmlMessage;

namespace com.obrotro.wing.core.xmlclient.transactions.nfuse
{
	
	/// <summary> This class implements the XML Service
	/// Address Transaction. NOTE: This class manually sets the "type" attribute
	/// in the "ServerAddress" element of the RequestAddress to "IP" rather than
	/// accepting the use of "IP" by default.  This seems like a bug in the XMLGEN
	/// tool.  Also NOTE: If the AddressTransaction is used with the
	/// requestedAddressType set to
	/// AddressType.DeterministicDisplay, the clientAddress field MUST
	/// be set to the IP address of the calling client.  Finally NOTE: The
	/// client threads MUST AT MINIMUM have the integrated-authentication
	/// secure/trust-level set or the AccessToken MUST be of the Guest
	/// variety.
	/// </summary>
	public class AddressTransaction:NFuseProtocolTransaction
	{
		
		/// <summary>Constructs an AddressTransaction with the given IOConfig and the given
		/// requestedAddressType.
		/// </summary>
		/// <param name="ioConfig">Contains configuration information for establishing
		/// a network connection.
		/// </param>
		/// <param name="mpsService">Service for answering queries that maintain consistency
		/// between clients in an MPS.
		/// </param>
		/// <param name="requestedAddressType">The requested address type, chosen from AddressTypes.
		/// </param>
		public AddressTransaction(IOConfig ioConfig, MPSService mpsService, System.String requestedAddressType)
            : base(ioConfig, mpsService)
		{
			// Output fields and optional session fields start as null so that a request built
			// without the session setters is sent as an application name request.
			this.cgpAddress = null;
			this.cgpAddressType = null;
			this.retryKey = null;
			this.hostId = null;
			this.hostIdType = null;
			this.sessionId = null;
			this.addressType = requestedAddressType;
		}
		/// <summary>Sets the server or resource name for the address resolution request.
		/// </summary>
		/// <param name="nameToResolve">Application or server name.
		/// </param>
		public virtual void  setNameToResolve(System.String nameToResolve)
		{
			this.nameToResolve = nameToResolve;
		}
		
		public virtual void  setResourceFriendlyName(System.String friendlyName)
		{
			resourceFriendlyName = friendlyName;
		}		/// <summary>Sets the access token of the user.
		/// </summary>
		public virtual void  setAccessToken(AccessToken newAccessToken)
		{
			accessToken = newAccessToken;
		}
		/// <summary>Sets the name of the client requesting the address for the resource.
		/// </summary>
		/// <param name="clientName">Name of the requesting client machine.
		/// </param>
		public virtual void  setClientName(System.String clientName)
		{
			this.clientName = clientName;
		}
		/// <summary>Sets a boolean specifying if the request is for an alternate server address.
		/// </summary>
		public virtual void  setAlternate(bool alternate)
		{
			this.alternate = alternate;
		}
		/// <summary>Sets a boolean specifying if the session should be load balanced.
		/// </summary>
		public virtual void  setNoLoadBiasFlag(bool noLoadBias)
		{
			this.noLoadBias = noLoadBias;
		}
		/// <summary>Sets the client address of the client requesting the address for the resource.
		/// </summary>
		/// <param name="clientAddress">The IP address of the requesting client machine, can be null.
		/// </param>
		public virtual void  setClientAddress(System.String clientAddress)
		{
			this.clientAddress = clientAddress;
		}
		/// <summary>Sets the client address type of the client requesting the address for the resource.
		/// </summary>
		/// <param name="clientAddressType">The IP address type of the requesting client machine, can be null.
		/// </param>
		public virtual void  setClientAddressType(System.String clientAddressType)
		{
			this.clientAddressType = clientAddressType;
		}
		/// <summary>Sets the host id of the session 
		/// </summary>
		/// <param name="hostId">The host id of the session.  Can be null.
		/// </param>
		public virtual void  setHostId(System.String hostId)
		{
			this.hostId = hostId;
		}
		/// <summary>Sets the host id type of the session
		/// </summary> 
		/// <param name="hostIdType">The host id type of the session.  Can be null.
		/// </param>
		public virtual void  setHostIdType(System.String hostIdType)
		{
			this.hostIdType = hostIdType;
		}
		/// <summary>Sets the sessionId
		/// </summary>
		/// <param name="sessionId">The id of the session</param>
		public virtual void  setSessionId(System.String sessionId)
		{
			this.sessionId = sessionId;
		}
		/// <summary>Sets the authentication/affiliate cookies of the client requesting the address for the resource.
		/// </summary>
		public virtual void  setClientCookies(NameValuePair[] clientCookies)
		{
			this.clientCookies = clientCookies;
		}
		/// <summary>Sets the client type of the client requesting the address for the resource.
		/// </summary>
		/// <param name="clientType">The client type of the requesting client machine, can be null.
		/// </param>
		public virtual void  setClientType(System.String clientType)
		{
			this.clientType = clientType;
		}
		/// <summary>Sets the retry key for the connection.  If the server requires a retry,
		/// this key will be passed in the WireException to the calling client code.
		/// The calling client code then can optionally use this class directly
		/// and pass back the retry key.
		/// </summary>
		/// <param name="retryKey">The retry key for the connection.
		/// </param>
		public virtual void  setRetryKey(System.String retryKey)
		{
			this.retryKey = retryKey;
		}
		
		/// <summary>Transaction execution method.  Creates a request object,
		/// communicates it to the server, and processes the response.
		/// </summary>
		/// <exception cref="WireException">Thrown if the Charlotte syntax of the response message is invalid.
		/// </exception>
		/// <exception cref="TransactionStatusException">Thrown if an error occurred as a result of the
		/// request message that is different from the value requested.
		/// </exception>
		public override void  TransactImpl()
		{
			
			// The token is checked before anything is built, so a token that cannot be used with
			// the configured authentication fails before any network traffic.
			checkIntegratedAuthCapability(accessToken);
			
			RequestAddress req = new RequestAddress();
			
			// If the nameToResolve is null, throw an exception.
			if (nameToResolve == null)
				throw new InternalException("InternalError");
			else
			{
				// Create a "Name" element,
				Name n = new Name();

				// if hostId, hostIdType and sessionId are set, this is a session name type request.
				if (hostId != null && hostIdType != null && sessionId != null)
				{
					// Create a "HostId" element
					HostId h = new HostId();
					h.type = hostIdType;
					h.Value = hostId;
					
					SessionName sess = new SessionName();
					
					// Populate the "SessionName" element
					sess.InName = nameToResolve;
					sess.HostId = h;
					sess.SessionId = sessionId;
					
					n.SessionName = sess;
				}
				else
				{
					n.AppName = nameToResolve;
				}

				req.Name = n;
			}
			
			// If the clientName is non-null, set it.
			if (clientName != null)
				req.ClientName = clientName;

			// If a client type is provided, put it in the request.
			if (clientType != null) req.ClientType = clientType;

			// If either the clientAddress or its type are null, then don't send the
			// client address
			if (clientAddress != null && clientAddressType != null)
			{
				// Create a client address element
				ClientAddress a = new ClientAddress();
				// Set the type of the element.
				a.addresstype = clientAddressType;
				// Set its value.
				a.content = clientAddress;
				// Specify the client address in the request.
				req.ClientAddress = a;
			}
			
			// Create a ServerAddress tag
			ServerAddress sa = new ServerAddress();
			// We set the "type" attribute manually rather than accepting
			// the default.
			sa.addresstype = addressType;
			// Add the ServerAddress tag to the request.
			req.ServerAddress = sa;
			
			// If the clientCookies tag is non-null, add it to the message.
			if (clientCookies != null)
			{
				// Cookies are copied in order, so position i in the request matches
				// clientCookies[i]; an empty array yields an empty cookie list.
				req.ClientCookie = new ClientCookie[clientCookies.Length];
				for (int i = 0; i < clientCookies.Length; i++)
				{
					ClientCookie cliCookie = new ClientCookie();
					cliCookie.name = clientCookies[i].getName();
					cliCookie.u = clientCookies[i].getValue();
					req.ClientCookie[i] = cliCookie;
				}
			}
			
			// If the alternate or no load bias flag are set, add them to the message.
			ArrayList flagList = new ArrayList(2);
			if (alternate)
				flagList.add("alt-addr");
			if (noLoadBias)
				flagList.add("no-load-bias");

			// Flags are attached only when at least one is set, so a request with neither option
			// carries no Flags element.
			if (flagList.size() > 0)
			{
				System.String[] flags = (System.String[]) flagList.toArray(new System.String[flagList.size()]);
				req.Flags = flags;
			}
			
			// Guest tokens and a null token send no credentials element; only other token kinds
			// are turned into credentials.
			if (accessToken != null && !(accessToken is GuestToken))
			{
				bool integratedAuthenticationConfigured = 
					getMPSService().getConnectionConfig().getIntegratedAuthentication();
				// Whether identifiers are included in the credentials depends on the token, as
				// decided by queryServiceRequiresSids.
				bool includeSids = queryServiceRequiresSids(accessToken);
				req.Credentials = AccessTokenConverter.accessTokenToNFuseCredentials(accessToken, integratedAuthenticationConfigured, includeSids);
			}
			
			if (retryKey != null)
			{
				req.RetryKey = retryKey;
			}
			
			// Perform the transaction.
			XmlMessage[] response = sendAndReceiveXmlMessage(req, accessToken);
			
			// Retrieve the message.
			XmlMessage xmlResponse = response[0];
					
			if (xmlResponse is ResponseAddress)
			{
				
				ResponseAddress resp = (ResponseAddress) xmlResponse;
				
				// Handle errors
				if (resp.ErrorId != null && StringImpl.equals(resp.ErrorId, "retry-required"))
				{
					// We have a "no response from any available server" error.
					
					// Prepare extra information about retry and encapsulate it in the ErroredXmlMessage
					HashMap thingsThatPerhapsWereChanged = new HashMap(3);
					Integer serverRetryDelayHint = new Integer(DEFAULT_RETRY_DELAY_HINT);
					
					// A zero or negative hint from the server is treated as absent and replaced by
					// the default of 5; for example a hint of 0 yields 5, while a hint of 12 is
					// kept as 12.
					if (resp.RetryDelayHint > 0)
						serverRetryDelayHint = new Integer(resp.RetryDelayHint);

					thingsThatPerhapsWereChanged.put("RetryDelayHint", serverRetryDelayHint);
					// RetryReason and RetryKey are stored as the server sent them, including null.
					thingsThatPerhapsWereChanged.put("RetryReason", resp.RetryReason);
					thingsThatPerhapsWereChanged.put("RetryKey", resp.RetryKey);
					
					handleResponseError(resp, thingsThatPerhapsWereChanged);
				}
				else if (resp.ErrorId != null && (
					StringImpl.equals(resp.ErrorId,"no-available-workstation") ||
					StringImpl.equals(resp.ErrorId,"connection-refused") ||
					StringImpl.equals(resp.ErrorId,"workstation-in-maintenance")))
				{
                    // The friendly name is optional; without it the error text shows the name that
                    // was sent for resolution.
                    String displayName = (resourceFriendlyName == null) ? nameToResolve : resourceFriendlyName;
                    // accessToken is read here without a null check, so these three error ids rely
                    // on a token having been set.
                    String[] extraArgs = new String[] { accessToken.getUserIdentity(), displayName};

					handleResponseError(resp, extraArgs);
				}
				else if (resp.ErrorId != null) // If the ErrorId element is set, throw an exception containing the error.
				{
					handleResponseError(resp);
				}
								
				// At this point we can assume the message is an address response with no ErrorId element.
				resp = (ResponseAddress) xmlResponse;
				ServerAddress serverAddress = resp.ServerAddress;
				SSLRelayAddress sslRelayAddressElement = resp.SSLRelayAddress;
				// With no relay element the relay address is cleared, but its type keeps whatever
				// value it had before.
				if (sslRelayAddressElement != null)
				{
					this.sslRelayAddress = sslRelayAddressElement.Text;
					this.sslRelayAddressType = AddressType.parse(sslRelayAddressElement.addresstype);
				}
				else
					this.sslRelayAddress = null;
				// ServerAddress is read without a null check, so a successful reply is expected to
				// always carry it.
				this.serverAddress = serverAddress.Value;
				this.serverAddressType = AddressType.parse(serverAddress.addresstype);
				this.ticketTag = resp.TicketTag;
				// The gateway address is optional; when absent, cgpAddress and its type stay null
				// as set in the constructor.
				if (resp.CGPAddress != null)
				{
					this.cgpAddress = resp.CGPAddress.content;
					this.cgpAddressType = AddressType.parse(resp.CGPAddress.addresstype);
				}
			}
			else if (xmlResponse is ResponseError)
				handleResponseError(xmlResponse);
			else
				throw new WireException("BadCharlotteSyntax");
		}
		
		public virtual System.String getServerAddress()
		{
			return serverAddress;
		}
		
		public virtual AddressType getServerAddressType()
		{
			return serverAddressType;
		}
		
		public virtual System.String getSSLRelayAddress()
		{
			return sslRelayAddress;
		}
		
		public virtual AddressType getSSLRelayAddressType()
		{
			return sslRelayAddressType;
		}
		
		public virtual System.String getTicketTag()
		{
			return ticketTag;
		}
		
		public virtual System.String getCGPAddress()
		{
			return cgpAddress;
		}
		
		public virtual AddressType getCGPAddressType()
		{
			return cgpAddressType;
		}

		private System.String nameToResolve;

		private System.String resourceFriendlyName;
		
		private System.String clientName;
		
		private System.String clientAddress;
		
		private System.String clientAddressType;
		
		private bool alternate;
		
		private bool noLoadBias;
		
		private AccessToken accessToken;
		
		private System.String serverAddress;
		
		private AddressType serverAddressType;
		
		private System.String sslRelayAddress;
		
		private AddressType sslRelayAddressType;
		
		private System.String ticketTag;
		
		private System.String addressType; // the requested address type
		
		private NameValuePair[] clientCookies; // the cookies for this client
		
		private System.String cgpAddress;

		private AddressType cgpAddressType;

		private System.String retryKey;

		private System.String hostId;

		private System.String hostIdType;

		private System.String sessionId;

		private System.String clientType;

		/// <summary>
		/// Fallback retry delay hint, used when the server gives no positive value.
		/// </summary>
		private const int DEFAULT_RETRY_DELAY_HINT = 5;
	}
}
