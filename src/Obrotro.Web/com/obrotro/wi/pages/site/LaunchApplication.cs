using com.obrotro.wi.mvc;
using com.obrotro.wing.webpn;

namespace com.obrotro.wi.pages.site
{
    /// <summary>
    /// Class that represents a Application launch.
    /// </summary>
    public class LaunchApplication : LaunchResource
    {
        /// <summary>
        /// Constrctor for an instance for this class
        /// </summary>
        /// <param name="wiContext">A <see cref="WIContext"/> object containing state and delegates used by WI</param>
        /// <param name="appInfo">An appInfo</param>
        /// <param name="appID">The ID of the launched application</param>
	    public LaunchApplication(WIContext wiContext, ApplicationInfo appInfo, string appID)
            : base(wiContext, appInfo, appID)
	    {
	    }
    }
}
