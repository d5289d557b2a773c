namespace com.obrotro.wi.util
{
	public class BrowserTitleBuilder
	{
		/// <summary>* Create string that can be used to set the Browser Title *</summary>
		public static System.String buildBrowserTitle(System.String productName, System.String browserPageTitle)
		{
			// The empty-string test compares references, so only the interned literal "" falls
			// back to the bare product name.
			return (browserPageTitle != null && ((System.Object) browserPageTitle != ((System.Object) "")))?(productName + " - " + browserPageTitle):productName;
		}
	}
}
