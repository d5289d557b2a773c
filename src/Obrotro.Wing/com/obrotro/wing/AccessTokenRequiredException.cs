using com.obrotro.wing.core;

namespace com.obrotro.wing
{
	/// <summary>
	/// The operation needs an access token for the source and the context has none.
	/// </summary>
	public class AccessTokenRequiredException : AccessTokenException
	{
		private Source source;

		public AccessTokenRequiredException(string message, string sourceName, Source source) : base(message, null, sourceName)
		{
			this.source = source;
		}
	}
}
