using System;

namespace com.obrotro.wi.config.auth
{
	/// <summary>
	/// SafeWord tokens.
	/// </summary>
	public class SafeWordAuth : TwoFactorAuthMethod
	{
		public SafeWordAuth() : base("SafeWord")
		{
		}
	}
}
