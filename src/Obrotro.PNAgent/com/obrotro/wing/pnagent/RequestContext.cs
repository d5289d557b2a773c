/*
 * Context returned for each request: the set of active farms, the client device, and the access
 * preferences.
 */
namespace com.obrotro.wing.pnagent
{
	using com.ms.vjsharp.cor;

	[JavaInterface]
	public interface RequestContext
	{
		java.util.Set getActiveFarms();
		DeviceInfo getClientDevice();
		AccessPrefs getAccessPrefs();
	}
}
