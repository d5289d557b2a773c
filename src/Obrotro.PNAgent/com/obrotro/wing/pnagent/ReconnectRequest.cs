/*
 * Represents a reconnect request. It carries an include-active-sessions flag that can be set after
 * parsing, and returns reconnectable SessionInfo records in the array type that
 * generateReconnectResponse takes.
 */
namespace com.obrotro.wing.pnagent
{
	using com.ms.vjsharp.cor;

	[JavaInterface]
	[JavaInterfaces("1;com/obrotro/wing/pnagent/Request;")]
	public interface ReconnectRequest : Request
	{
		bool getIncludeActiveSessions();
		void setIncludeActiveSessions(bool value);
		[JavaThrownExceptions("2;com/obrotro/wing/AccessTokenException;com/obrotro/wing/ResourceUnavailableException;")]
		com.obrotro.wing.webpn.SessionInfo[] getReconnectableSessions();
	}
}
