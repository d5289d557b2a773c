using com.obrotro.authentication.tokens;

namespace com.obrotro.wing
{
	/// <summary>
	/// Checks an access token with the farm or farms behind it.
	/// </summary>
	public interface AccessTokenValidator
	{
		/// <exception cref="SourceIOException">if the farm cannot be reached</exception>
		AccessTokenValidity checkAccessTokenWithExpiry(AccessToken token);
	}
}
