/*
 * A folder's contents: its leaf resources, subfolders, child count and the folder itself, together
 * with a search status.
 */
namespace com.obrotro.wing.webpn
{
	public interface FolderContentInfo
	{
		SearchStatus getStatus();

		ResourceInfo[] getLeafResources();

		FolderInfo[] getSubFolders();

		int getNumChildren();

		FolderInfo getSelf();
	}
}
