using com.obrotro.authentication.tokens;

namespace com.obrotro.wing
{
	/// <summary>
	/// A source refused the user's access token, or needed one it was not given.
	/// </summary>
	public class AccessTokenException : java.lang.Exception
	{
		private AccessToken token;
		private string sourceName;

		public AccessTokenException(string message, AccessToken token, string sourceName) : base(message)
		{
			this.token = token;
			this.sourceName = sourceName;
		}
	}
}
