/*
 * Adapts a generated SOAP authentication proxy to the ASClient interface. The constructor
 * validates the URL and points the one proxy instance at it, and both operations then share that
 * proxy. Each operation fails in two stages: any exception from the remote call becomes an
 * ASCommunicationException carrying the URL and message, and a nonzero reply status becomes an
 * ASOperationFailedException carrying the status text and code.
 */
using System;

using com.obrotro.wi.util;

namespace com.obrotro.wi.authservice.aspnetproxy {
	internal class ASPNetASClient: ASClient {
		#region Instance Fields
		private com.obrotro.wi.authservice.aspnetproxy.generated.AuthenticationServiceSoap asProxy
			= new com.obrotro.wi.authservice.aspnetproxy.generated.AuthenticationServiceSoap();
		#endregion

		#region Constructors
		public ASPNetASClient(string url) {
			// Check URL argument.
			if(url == null) {
				throw new ArgumentNullException("Cannot have null URL");
			}

			try {
				// The parsed Uri is discarded, so this only rejects strings that Uri cannot parse
				// as absolute, such as "abc", before the proxy URL is set.
				new Uri(url);
			} catch(UriFormatException) {
				string errorMsg = "AuthSvcBadURL";
				object[] args = new object[] { url };
				throw new ASCommunicationException(errorMsg, args);
			}

			asProxy.Url = url;
		}
		#endregion

		#region ASClient Implementation
		public AccessInfo getAccessInfo(string sessionID, string username, string domain) {
			com.obrotro.wi.authservice.aspnetproxy.generated.GetAccessInformationResult result = null;
			try {
				result
					= asProxy.GetAccessInformation(sessionID, username, domain);
			} catch(Exception e) {
				string errorMsg = "AuthSvcUnknownAccessInfoError";
				object[] msgArgs = new object[] { asProxy.Url, e.Message };
				throw new ASCommunicationException(errorMsg, msgArgs);
			}

			// Zero means success; any other code, for example 5, is raised together with the
			// service's own status text.
			if(result.StatusCode != 0) {
				string errorMsg = "AuthSvcAccessInfoFailed";
				object[] args = new object[] { result.StatusString,
							       result.StatusCode };
				throw new ASOperationFailedException(errorMsg, args);
			}

			AccessInfo accessInfo = new AccessInfo(result.ClientAddress,
							       result.MpsClientName,
							       result.FarmName,
                                                               result.FarmId,
							       result.MpsAccessMode,
							       result.SmartAccessConditions);
			return accessInfo;
		}

		public void logoutSession(string sessionID, string username, string domain) {
			com.obrotro.wi.authservice.aspnetproxy.generated.LogoutResult result = null;
			try {
				result = asProxy.Logout(sessionID, username, domain);
			} catch(Exception e) {
				string errorMsg = "AuthSvcUnknownLogoutError";
				object[] msgArgs = new object[] { asProxy.Url, e.Message };
				throw new ASCommunicationException(errorMsg, msgArgs);
			}

			// Same status rule as getAccessInfo; on success nothing is returned.
			if(result.StatusCode != 0) {
				string errorMsg = "AuthSvcLogoutFailed";
				object[] args = new object[] { result.StatusString,
							       result.StatusCode };
				throw new ASOperationFailedException(errorMsg, args);
			}
		}
		#endregion
	}
}
