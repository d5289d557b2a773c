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
	}
}
