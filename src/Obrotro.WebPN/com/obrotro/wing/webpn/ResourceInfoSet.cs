/*
 * Pairs a search status with an array of resource infos.
 */
namespace com.obrotro.wing.webpn
{
	public interface ResourceInfoSet
	{
		SearchStatus getStatus();

		ResourceInfo[] getResources();
	}
}
