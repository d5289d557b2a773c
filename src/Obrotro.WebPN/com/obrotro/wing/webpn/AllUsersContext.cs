/*
 * Declares lookups for one resource's info by id and for every visible resource.
 */
namespace com.obrotro.wing.webpn
{
	public interface AllUsersContext
	{
		ResourceInfo getResourceInfo(string id);

		ResourceInfo[] getInfoForAllVisibleResources();
	}
}
