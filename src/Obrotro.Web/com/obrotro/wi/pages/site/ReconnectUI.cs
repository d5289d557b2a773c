using WIContext = com.obrotro.wi.mvc.WIContext;
using StandardLayout = com.obrotro.wi.pages.StandardLayout;

namespace com.obrotro.wi.pages.site
{
	/// <summary> This is a UI class that is used to return the user to the applist displaying a message
	/// about the application they last attempted to launch.
	/// </summary>
	public class ReconnectUI:StandardLayout
    {
        public ReconnectUI(WIContext wiContext)
            : base(wiContext)
        {
        }

        /// <summary>
        /// Only retitles the welcome control; always returns true.
        /// </summary>
        public override bool performImp()
	    {
	        welcomeControl.setTitle(wiContext.getString("ReturnToApplistTitle"));
	        return true;
	    }

        public override string getBrowserPageTitleKey()
        {
            return "BrowserTitleReconnectPage";
        }
	}
}
