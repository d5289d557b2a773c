using com.obrotro.authentication.tokens;
using com.obrotro.wing.types;

namespace com.obrotro.wing.core
{
	/// <summary>
	/// The user a query or launch runs for: tokens per source, device, preferences and caches
	/// of several lifetimes.
	/// </summary>
	public interface Context
	{
		/// <summary>
		/// The user's token for the named source, or null when there is none.
		/// </summary>
		AccessToken getAccessToken(string sourceName);

		AccessConditions getAccessConditions();

		DeviceInfo getClientDeviceInfo();

		AccessPrefs getAccessPrefs();

		UserEnvironmentAdaptor getUserEnvironment();

		/// <summary>
		/// The cache map of the given lifetime.
		/// </summary>
		java.util.Map getCache(CacheType type);

		java.util.Map getScreenCache();
	}
}
