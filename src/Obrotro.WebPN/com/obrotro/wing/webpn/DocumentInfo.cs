/*
 * A published document with its URL, its internal name and the application that launches it.
 */
namespace com.obrotro.wing.webpn
{
	public interface DocumentInfo : PublishedItemInfo
	{
		string getDocumentURL();

		string getInternalDocName();

		ApplicationInfo getLaunchingAppInfo();
	}
}
