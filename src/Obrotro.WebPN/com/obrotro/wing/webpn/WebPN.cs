using com.obrotro.wing;
using com.obrotro.wing.types;

namespace com.obrotro.wing.webpn
{
	/// <summary>
	/// Entry point for the farms, global filters and multi-farm authentication mode.
	/// </summary>
	public interface WebPN : PasswordChanger, AccessTokenValidator
	{
		MPSFarm[] getMPSFarms();

		MPSFarm getMPSFarm(string name);

		/// <summary>
		/// Global filters apply to every user's resource results.
		/// </summary>
		void  addGlobalFilter(Filter filter);

		Component getEngine();

		void  setMultiFarmAuthMode(MultiFarmAuthMode authMode);

		MultiFarmAuthMode getMultiFarmAuthMode();

		/// <summary>
		/// Fills in what the farms know of the user of a roaming user's token.
		/// </summary>
		/// <exception cref="SourceUnavailableException">if no farm answers for the token</exception>
		void  fillInUserIdentityInfo(com.obrotro.authentication.tokens.SIDBasedToken token);

		/// <summary>
		/// Checks the token as checkAccessTokenWithExpiry does, for a roaming user.
		/// </summary>
		AccessTokenValidity checkAccessTokenWithAccountInfo(com.obrotro.authentication.tokens.SIDBasedToken token);
	}
}
