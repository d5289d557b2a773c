using com.obrotro.wi.mvc;
using com.obrotro.wing.webpn;

namespace com.obrotro.wi.pages.site
{
    /// <summary>
    /// Class that represents a Desktop launch.
    /// </summary>
    public class LaunchDesktop : LaunchResource
    {
        /// <summary>
        /// Constrctor for an instance for this class
        /// </summary>
        /// <param name="wiContext">A <see cref="WIContext"/> object containing state and delegates used by WI</param>
        /// <param name="desktopInfo">A desktopInfo</param>
        /// <param name="appID">The ID of the launched desktop</param>
	    public LaunchDesktop(WIContext wiContext, DesktopInfo desktopInfo, string appID)
            : base(wiContext, desktopInfo, appID)
	    {
	    }
    }
}
