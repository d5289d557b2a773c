using com.obrotro.authentication.tokens;

namespace com.obrotro.wing
{
	/// <summary>
	/// The password behind the access token has expired and must be changed first.
	/// </summary>
	public class PasswordExpiredException : AccessTokenException
	{
		private AccessTokenValidator validator;
		private PasswordChanger changer;

		public PasswordExpiredException(string message, AccessToken token, string sourceName, AccessTokenValidator validator, PasswordChanger changer) : base(message, token, sourceName)
		{
			this.validator = validator;
			this.changer = changer;
		}
	}
}
