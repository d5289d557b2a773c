using System;

namespace com.obrotro.wi.controls
{
    /// <summary>
    /// Model class containing all the required data for the desktop restart confirmation page.
    /// It is independent of resource widgets.
    /// </summary>
    public class ConfirmRestartDesktopPageControl
    {
        /// <summary>
        /// The defaults are false and empty strings, not null, so a page can render the fields
        /// before they are set.
        /// </summary>
        public System.Boolean retryInProgress;
        public System.String appId;
        public System.String desktopDisplayName;

        public ConfirmRestartDesktopPageControl()
        {
            retryInProgress = false;
            appId = "";
            desktopDisplayName = "";
        }
    }
}
