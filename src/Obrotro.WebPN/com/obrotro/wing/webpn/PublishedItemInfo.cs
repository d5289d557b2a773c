/*
 * A published resource with desktop and Start menu placement, a remote access flag, a sequence
 * number and a server type.
 */
namespace com.obrotro.wing.webpn
{
	public interface PublishedItemInfo : ResourceInfo
	{
		bool getShowOnDesktop();

		bool getShowOnStartMenu();

		string getStartMenuRoot();

		string getStartMenuPath();

		bool getRemoteAccessEnabled();

		int getSequenceNumber();

		string getServerType();
	}
}
