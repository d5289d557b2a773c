/*
 * Pairs a search status with an array of application infos.
 */
namespace com.obrotro.wing.webpn
{
	public interface ApplicationInfoSet
	{
		SearchStatus getStatus();

		ApplicationInfo[] getApps();
	}
}
