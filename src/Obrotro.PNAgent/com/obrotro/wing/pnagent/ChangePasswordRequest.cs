/*
 * Represents a parsed change-password request. Callers run changePassword, read the response text,
 * and check whether the access token is present, expired or valid. Every token call can throw
 * SourceIOException.
 */
namespace com.obrotro.wing.pnagent
{
	using com.ms.vjsharp.cor;

	[JavaInterface]
	public interface ChangePasswordRequest
	{
		[JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
		com.obrotro.wing.types.ChangePasswordResult changePassword();
		string getChangePasswordResponse();
		[JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
		com.obrotro.authentication.tokens.AccessToken getAccessToken();
		[JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
		bool isAccessTokenExpired();
		[JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
		bool isAccessTokenValid();
	}
}
