using System;
using java.io;
using java.lang;
using java.util;

namespace com.obrotro.wing.core.xmlclient.util{
		using com.obrotro.wing.util;
		using com.obrotro.xml.NFuseProtocol;
		using com.obrotro.xml.MachineControlProtocol;
		using com.obrotro.xml.AdminProtocol;
		using com.obrotro.authentication.tokens;
		
		/// <summary> This class serves two purposes: to convert from access tokens to credentials
		/// objects of the appropriate type to use in an XmlService and to get a useful
		/// string out of the username specified in password based tokens.
		/// 
		/// </summary>
		public class AccessTokenConverter
		{
			private AccessTokenConverter()
			{
			}
			
			/// <summary> Return a credentials object containing the same credentials as the
			/// given access token.
			/// 
			/// </summary>
			/// <param name="token">	The access token to adapt.
			/// </param>
			/// <returns>		A credentials object containing the same credentials 
			/// 				as the given token or null if no credentials should 
			/// 				be sent along with a request.
			/// 
			/// </returns>
			public static com.obrotro.xml.NFuseProtocol.Credentials accessTokenToNFuseCredentials(AccessToken token)
			{
				return accessTokenToNFuseCredentials(token, false, true, true);
			}
			
			/// <summary> A convenience method identical to:
			/// accessTokenToNFuseCredentials(token, integrated, includeSids, true)
			/// 
			/// </summary>
			/// <param name="token">	See above.
			/// </param>
			/// <param name="integrated">	See below.
			/// </param>
			/// <param name="includeSids">	See below.
			/// 
			/// </param>
			/// <returns>	See below.
			/// </returns>
			public static com.obrotro.xml.NFuseProtocol.Credentials accessTokenToNFuseCredentials(AccessToken token, bool integrated, bool includeSids)
			{
				return accessTokenToNFuseCredentials(token, integrated, includeSids, true);
			}
			
			/// <summary> Same as accessTokenToNFuseCredentials(AccessToken) with two exceptions.
			/// First, if the token is a WindowsToken then it will be encoded as a username/domain pair
			/// rather than an ID unless includeSids is set to true.
			/// </summary>
			/// <param name="token">	See accessTokenToNFuseCredentials(AccessToken).
			/// </param>
			/// <param name="integrated">	If the access token is a WindowsToken, should it be
			/// returned as a credentials object containing integrated authentication
			/// credentials?  Any Sids or SAM account names will be discarded.  
			/// 
			/// </param>
			/// <param name="includeSids">	This parameter only applies if the token is a 
			/// WindowsToken and integrated is false.  When true, any sid and sam account
			/// ids in the WindowsToken will be added to the Credentials object.  When
			/// false, the SID and SAM names will not be returned with the Credentials
			/// object.
			/// 
			/// </param>
			/// <param name="includePassword">	This determines whether the password will be included within the credentials object.
			/// If false, just the username/domain will be included. 
			/// 
			/// </param>
			/// <returns>	The credentials object.  See accessTokenToNFuseCredentials(AccessToken)
			/// for more details.
			/// </returns>
			public static com.obrotro.xml.NFuseProtocol.Credentials accessTokenToNFuseCredentials(AccessToken token, bool integrated, bool includeSids, bool includePassword)
			{
				CredentialsAdaptor credentials = accessTokenToCredentials(token, integrated, includeSids, includePassword);
				if (credentials == null)
				{
					return null;
				}
				return credentials.getNFuseCredentials();
			}
			
			/// <summary> This creates CharlotteLogonCredentials from an accessToken.
			/// 
			/// </summary>
			/// <param name="token">      The credentials to send.
			/// </param>
			/// <param name="integrated"> Windows integrated authentication (pass
			/// through using SSPI as credentials).
			/// </param>
			/// <param name="includeSids"> Iff SIDs should be included when sending
			/// Windowstokens.
			/// 
			/// </param>
			/// <returns>     Credentials object. 
			/// </returns>
			public static com.obrotro.xml.MachineControlProtocol.Credentials accessTokenToMachineControlCredentials(AccessToken token, bool integrated, bool includeSids)
			{
				CredentialsAdaptor credentials = accessTokenToCredentials(token, integrated, includeSids, true);
				if (credentials == null)
				{
					return null;
				}
				return credentials.getMachineControlCredentials();
			}
			
			/// <summary>
			/// Order of checks matters: all-user tokens send no credentials, guest and NDS tokens
			/// ignore integrated, and integrated overrides UPN, user/domain and Windows tokens. A
			/// token matching no branch gets an empty adaptor.
			/// </summary>
			private static CredentialsAdaptor accessTokenToCredentials(AccessToken token, bool integrated, bool includeSids, bool includePassword)
			{
				
				CredentialsAdaptor credentials = new CredentialsAdaptor();
				System.String password = null;
				
				if (token is AllUserToken)
				{
					return null;
				}
				else if (token is GuestToken)
				{
					// Guest becomes an anonymous user element with empty content.
					credentials.setAnonymousUser("");
				}
				else if (token is NDSCredentials)
				{
					NDSCredentials ndsCreds = (NDSCredentials) token;
					credentials.setUsername(ndsCreds.getName());
					credentials.setDomainType("NDS");
					credentials.setDomain(ndsCreds.getTree());
					password = ((ChangeablePasswordBasedAccessToken) ndsCreds).getPassword();	
				}
				else if (integrated)
				{
					credentials.setLinkAuthenticated("");
				}
				else if (token is UPNCredentials)
				{
					UPNCredentials upnCreds = (UPNCredentials) token;
					credentials.setUsername(upnCreds.getUPN());
					credentials.setDomainType("NT");
					credentials.setDomain("");
					password = ((ChangeablePasswordBasedAccessToken) upnCreds).getPassword();
				}
				else if (token is UserDomainPasswordCredentials)
				{
					UserDomainPasswordCredentials uCreds = (UserDomainPasswordCredentials) token;
					credentials.setUsername(uCreds.getUser());
					credentials.setDomainType("NT");
					credentials.setDomain(uCreds.getDomain());
					password = ((ChangeablePasswordBasedAccessToken) uCreds).getPassword();	
				}
				else if (token is WindowsToken)
				{
					// Windows tokens send IDs only, never a password.
					addIDElements(credentials, (WindowsToken) token, includeSids);
				}
				// Add the password only if it is available.
				if (includePassword && password != null)
				{
					credentials.setPasswordEncoding("ctx1");
					credentials.setPassword(ctx1ScramblePassword(password));
				}
				return credentials;
			}
			
			// Convenience method to add ID elements from the given 
			// windowsToken to the given credentials block.
			private static void  addIDElements(CredentialsAdaptor creds, WindowsToken windowsToken, bool includeSids)
			{
				// Add the SAM username
				creds.addId("SAM", windowsToken.getUserIdentity());
				// Add the user and group SIDs
				if (includeSids)
				{
					creds.addId("SID", windowsToken.getUserSid());
					System.String[] groupSids = windowsToken.getGroupSids();
					for (int i = 0; i < groupSids.Length; i++)
					{
						// One "SID" entry per group, after the user SID.
						creds.addId("SID", groupSids[i]);
					}
				}
			}
			
			/// <summary> Gets a Windows access token from a NFuse credentials block.
			/// 
			/// </summary>
			/// <param name="creds">	The NFuse credentials block from which to extract the token.
			/// 
			/// </param>
			/// <returns>	The access token. 
			/// </returns>
			public static AccessToken credentialsToAccessToken(com.obrotro.xml.NFuseProtocol.Credentials creds)
			{
				CredentialsAdaptor wsCreds = new CredentialsAdaptor(creds);
				return credentialsToAccessToken(wsCreds);
			}
			
			/// <summary> Gets a Windows access token from a PNAgent credentials block.
			/// 
			/// </summary>
			/// <param name="creds">	The PNAgent credentials block from which to extract the token.
			/// 
			/// </param>
			/// <returns>	The access token. 
			/// </returns>
			public static AccessToken credentialsToAccessToken(com.obrotro.xml.PNAgentProtocol.Credentials creds)
			{
				CredentialsAdaptor wsCreds = new CredentialsAdaptor(creds);
				return credentialsToAccessToken(wsCreds);
			}
			
			/// <summary> Gets a Windows access token from a Charlotte credentials block.
			/// 
			/// </summary>
			/// <param name="creds">	The Charlotte credentials block from which to extract the token.
			/// 
			/// </param>
			/// <returns>	The access token. 
			/// </returns>
			public static AccessToken credentialsToAccessToken(com.obrotro.xml.MachineControlProtocol.Credentials creds)
			{
				CredentialsAdaptor wsCreds = new CredentialsAdaptor(creds);
				return credentialsToAccessToken(wsCreds);
			}
			
			private static AccessToken credentialsToAccessToken(CredentialsAdaptor creds)
			{
				AccessToken token = null;
				// An anonymous element wins over any other fields present.
				if (creds.getAnonymousUser() != null)
				{
					token = new GuestToken();
				}
				else if (creds.getUsername() == null && creds.getPassword() == null && creds.getDomain() == null)
				{
					token = new GuestToken();
				}
				else
				{
					System.String domain = "";
					System.String domainType = null;
					// The domain type is kept only when a domain is present; otherwise the domain
					// is "" and the type is null.
					if (creds.getDomain() != null)
					{
						domain = creds.getDomain();
						domainType = creds.getDomainType();
					}
					System.String password = "";
					if (creds.getPassword() != null)
					{
						// Any other or missing encoding is taken as plain text.
						if ("ctx1".Equals(creds.getPasswordEncoding()))
						{
							password = ctx1UnscramblePassword(creds.getPassword());
						}
						else
						{
							password = creds.getPassword();
						}
					}
					token = credentialsToAccessToken(creds.getUsername(), domain, password, domainType);
				}
				return token;
			}
			
			/// <summary> Creates an access token from given credentials.
			/// 
			/// </summary>
			/// <param name="userName">	The user name. Can be null.
			/// </param>
			/// <param name="domain">	The domain name. Can be null.
			/// </param>
			/// <param name="password">	The password. Can be null.
			/// 
			/// </param>
			/// <returns>	The access token.
			/// </returns>
			public static AccessToken credentialsToAccessToken(System.String userName, System.String domain, System.String password, System.String domainType)
			{
				if (userName == null)
				{
					userName = "";
				}
				int domainIndex = Strings.indexOf(userName, '\\');
				if (domainIndex > 0)
				{
					domain = Strings.trim(Strings.substring(userName, 0, domainIndex));
					userName = Strings.trim(Strings.substring(userName, domainIndex + 1));
					// A split that leaves either side empty is rejected.
					if (userName.Length == 0 || domain.Length == 0)
					{
						return null;
					}
				}
				// Any name with '@' becomes a UPN before the NDS check, so its domain and domain
				// type are ignored.
				if (Strings.indexOf(userName, '@') != - 1)
				{
					if (Strings.startsWith(userName, "@") || Strings.endsWith(userName, "@"))
					{
						return null;
					}
					return new UPNCredentials(userName, password);
				}
				// Compared case-insensitively; a null domainType does not match. An NDS token is
				// built even for an empty username.
				if ("NDS".Equals(domainType, StringComparison.OrdinalIgnoreCase))
				{
					return new NDSCredentials(userName, domain, password);
				}
				else if (userName.Length == 0)
				{
					return null;
				}
				else
				{
					return new UserDomainPasswordCredentials(userName, domain, password);
				}
			}
			
			/// <summary> Fills in the given change password request object with credentials and
			/// old password info.
			/// 
			/// </summary>
			/// <param name="token">	The token to use.
			/// </param>
			/// <param name="req">	The request object to fill in with credentials and existing
			/// password info.
			/// 
			/// </param>
			/// <returns>	True if we successfully converted the token, false otherwise.
			/// </returns>
			public static bool fillChangePasswordReq(AccessToken token, RequestChangePassword req)
			{
				// Only password-based tokens can fill a change request; others return false with
				// req untouched.
				if (!(token is PasswordBasedToken))
				{
					return false;
				}
				com.obrotro.xml.NFuseProtocol.Credentials creds = accessTokenToNFuseCredentials(token);

                // Cleared first so a reused request does not keep an earlier domain.
                req.Domain = null;

                if (creds.Domain != null)
                {
                    req.Domain = new com.obrotro.xml.AdminProtocol.Domain();
                    req.Domain.content = creds.Domain.w;
                    req.Domain.type = creds.Domain.type;
                }

                req.UserName = creds.UserName;
                // The old password is taken in plain form from the token, not the scrambled form
                // in creds.
                req.OldPassword = ((PasswordBasedToken)token).getPassword();
                return true;
			}
			
			/// <summary>
			/// UTF-8 bytes are XORed with a fixed byte and then turned into text by encodeAtoP. A
			/// missing UTF-8 encoding becomes an unchecked exception.
			/// </summary>
			private static System.String ctx1ScramblePassword(System.String password)
			{
				sbyte[] bytes = null;
				try
				{
					bytes = Strings.getBytes(password, "UTF8");
				}
				catch (java.io.UnsupportedEncodingException e)
				{
					throw new java.lang.RuntimeException("Unsupported UTF8 encoding");
				}
				bytes = ObrotroCodec.encodeXOR(bytes, unchecked((sbyte) (0xA5)));
				return ObrotroCodec.encodeAtoP(bytes);
			}
			
			private static System.String ctx1UnscramblePassword(System.String password)
			{
				sbyte[] bytes = ObrotroCodec.decodeAtoP(password);
				bytes = ObrotroCodec.decodeXOR(bytes, unchecked((sbyte) (0xA5)));
				return Strings.fromUTF16LEBytes(bytes);
			}		
			
			/// <summary>  Retrieve the account identity from the token to be sent to RADE.
			/// 
			/// </summary>
			/// <param name="token">		Access token that was passed by Caller.
			/// </param>
			/// <returns>		An AccountIdentity object populated with account name and authority from the token.
			/// </returns>
			public static com.obrotro.authentication.AccountIdentity getRadeAccountIdentity(AccessToken token)
			{
				com.obrotro.authentication.AccountIdentity radeAccountIdentity = null;
				// A null token gives a null identity.
				if (token != null) 
                {
					if (token is GuestToken) 
                    {
						// Guests are reported as "Anonymous" with no authority or authority type.
						radeAccountIdentity = new com.obrotro.authentication.AccountIdentity("Anonymous", null, null);
					}
                    else 
                    {
						radeAccountIdentity = token.getAccountIdentity();
						if (radeAccountIdentity != null) 
                        {
							System.String author_type = radeAccountIdentity.getAuthorityType();
							// A missing or empty authority type defaults to "NT".
							if (author_type == null || "".Equals(author_type))
                            {
								author_type = "NT";
							}
							radeAccountIdentity = new com.obrotro.authentication.AccountIdentity(
								radeAccountIdentity.getAccount(""),
								radeAccountIdentity.getAuthority(""),
								author_type);
						}
					}
				}
				return radeAccountIdentity;
			}
		}
}
