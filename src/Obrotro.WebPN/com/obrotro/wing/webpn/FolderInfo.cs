/*
 * A resource that is a folder and reports whether it holds a desktop.
 */
namespace com.obrotro.wing.webpn
{
	public interface FolderInfo : ResourceInfo
	{
		bool getFolderHasDesktop();
	}
}
