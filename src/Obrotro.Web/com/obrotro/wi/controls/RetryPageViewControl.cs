using System;

namespace com.obrotro.wi.controls
{
    /// <summary> <code>RetryPageViewControl</code> provides the control variables required to run 
    /// any dynamic content on <code>ssertLaunchRetry.jsp</code>.
    /// 
    /// </summary>
    public class RetryPageViewControl
    {
        // The redirect URL for the application
        public System.String redirectUrl;
        // If the content should be redirected in the main window or a new one
        public bool redirectMainWindow;
        //tag used by the "IsRetrySuccessful" JS function
        public System.String retrySuccessfulTag;
        // the display name of the desktop to be displayed on the "finished" retry page
        public System.String desktopDisplayName;
        // flag to determine that we should initiate script based launching in the page
        public bool canScriptLaunch;

        /// <summary>
        /// The default constructor. 
        /// </summary>
        public RetryPageViewControl()
        {
            // by default we don't want to determine a successful retry
            retrySuccessfulTag = null;
            // Empty instead of null, so the finished page can print the name without checking for
            // null; redirectUrl has no default and stays null.
            desktopDisplayName = "";
            // Script launching stays off unless a caller turns it on.
            canScriptLaunch = false;
        }
    }
}
