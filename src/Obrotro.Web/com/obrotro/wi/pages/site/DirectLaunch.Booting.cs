using System;
using com.obrotro.wing.webpn;

namespace com.obrotro.wi.pages.site
{
    public partial class DirectLaunch
    {
        /// <summary>
        /// A desktop that the session already waits for, because the farm asked for the launch
        /// to be retried while it starts, still has to boot.
        /// </summary>
        private bool resourceNeedsBootingInternal(String appId, ResourceInfo resource)
        {
            return (resource is DesktopInfo) && hasAwaitingDesktop(appId);
        }
    }
}
