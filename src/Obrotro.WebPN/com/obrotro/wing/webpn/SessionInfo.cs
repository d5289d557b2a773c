/*
 * A session resource with its initial application, internal app name, host id and its type,
 * session id and server type.
 */
namespace com.obrotro.wing.webpn
{
	public interface SessionInfo : ResourceInfo
	{
		ApplicationInfo getInitialAppInfo();

		string getInternalAppName();

		string getHostId();

		string getHostIdType();

		string getSessionId();

		string getServerType();
	}
}
