/*
 * Adds the validator that judged the token and the result it gave to the token and source name
 * kept by the base; only the result can be read here.
 */
using com.obrotro.authentication.tokens;
using com.obrotro.wing.types;

namespace com.obrotro.wing
{
	/// <summary>
	/// The source rejected the access token; the reason says why.
	/// </summary>
	public class AccessTokenInvalidException : AccessTokenException
	{
		private AccessTokenValidator validator;
		private AccessTokenValidationResult reason;

		public AccessTokenInvalidException(string message, AccessToken token, string sourceName, AccessTokenValidator validator, AccessTokenValidationResult reason) : base(message, token, sourceName)
		{
			this.validator = validator;
			this.reason = reason;
		}

		/// <summary>
		/// Returns the reason as it was given, null included.
		/// </summary>
		public virtual AccessTokenValidationResult getReason()
		{
			return reason;
		}
	}
}
