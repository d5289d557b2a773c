/*
 * The protocol front end. Parse methods turn request XML, mostly together with the caller's
 * AccessToken, into typed request objects. Generate methods turn resource, session or error data
 * back into response strings. setAccessTokenValidator accepts a validator, and getEngine exposes a
 * Component.
 */
namespace com.obrotro.wing.pnagent
{
	using com.ms.vjsharp.cor;

	[JavaInterface]
	public interface PNAgentService
	{
		[JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/pnagent/InvalidProtocolException;")]
		EnumerationRequest parseEnumerationRequest(string xml, com.obrotro.authentication.tokens.AccessToken token);
		[JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/pnagent/InvalidProtocolException;")]
		ReconnectRequest parseReconnectRequest(string xml, com.obrotro.authentication.tokens.AccessToken token);
		[JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/pnagent/InvalidProtocolException;")]
		LaunchRequest parseLaunchRequest(string xml, com.obrotro.authentication.tokens.AccessToken token);
		/// <summary>
		/// This is the only parse method without a token parameter, yet it still declares
		/// AccessTokenException.
		/// </summary>
		[JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/pnagent/InvalidProtocolException;")]
		ChangePasswordRequest parseChangePasswordRequest(string xml);
		[JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/pnagent/InvalidProtocolException;")]
		DesktopControlRequest parseDesktopControlRequest(string xml, com.obrotro.authentication.tokens.AccessToken token);
		/// <summary>
		/// Takes the same array type that EnumerationRequest.getAllResources returns.
		/// </summary>
		string generateEnumerationResponse(com.obrotro.wing.webpn.ResourceInfo[] resources);
		string generateReconnectResponse(com.obrotro.wing.webpn.SessionInfo[] sessions);
		string generateChangePasswordResponse(string error);
		void setAccessTokenValidator(AccessTokenValidator validator);
		Component getEngine();
	}
}
