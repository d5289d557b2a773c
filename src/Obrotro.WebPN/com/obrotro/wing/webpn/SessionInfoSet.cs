/*
 * Pairs a search status with an array of session infos.
 */
namespace com.obrotro.wing.webpn
{
	public interface SessionInfoSet
	{
		SearchStatus getStatus();

		SessionInfo[] getSessions();
	}
}
