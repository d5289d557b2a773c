using System;
using java.util;
using com.obrotro.wi.types;

namespace com.obrotro.wi.controls
{

    /// <summary>
    /// <p>Keeps track of the state of the resource <em>after</em> the user selected it to be launched and
    /// before the start form has been submitted. Here's the basic idea:</p>
    /// <ol><li>User selects Launch link for a resource.</li>
    /// <li>We call the WingNT command which will either ask the user to double-check they want to launch
    /// the resource (if it's a server desktop which someone else might still be using) or launch the
    /// resource right away (if it's a desktop that isn't being used or it's an app).</li>
    /// <li>If no one is logged onto the resource, we add it (or a command to re-determine state if we
    /// don't know) to the list of tasks in AppListEngine, show the browser the interim "launching resource"
    /// page, and wait for that thread to get the job done. If the thread reports the resource is in fact
    /// available, it creates the start form and submits it immediately and sends the output of the browser
    /// back into the AppListEngine for processing.</li>
    /// <li>If someone is actually already logged onto the resource, we instead compose the HTML for the
    /// "Is this OK?" confirmation page, send it to the browser (effectively a resend of the initial request)
    /// and do not add any new tasks to AppListEngine or disturb the wait thread. If the user chooses yes (Y),
    /// the HTML we generated to send back to the browser goes back into AppListEngine which will then write
    /// out the start form and submit it. If the user chooses No (N), we no longer need this instance of the
    /// DelayedLaunchResourceControl and can GC it, returning the browser to the normal app list page.
    /// <li> If the resource is powered off and delay launch is non-zero, we try powering on the resource
    /// and check whether the resource is available for launch. Until it's available for launch, we show a
    /// page that says the resource is still starting up and keeps updating the same page
    /// every REFRESH_PAGE_INTERVAL_SEC until the resource is already to launch.</li>
    /// </ol>
    /// </summary>
    public class DelayedLaunchResourceControl : ResourceControl
    {
        public String launchHtmlLink;
        public bool startInProgress;
        public RetryControl retryControl;
        // the delayed launch tab's entries: a ready resource's wording, why it waits, and the
        // links that stop its waiting or drop it from the history
        public bool showReadyToLaunchStr;
        public String delayReasonLocalizedStr;
        public String cancelHtmlLink;
        public String removeHtmlLink;

        /// <summary>
        /// Overrides this method in <code>ResourceControl</code> to get the content or serverdesktop
        /// image src based on the boolean value of the showProgressImage
        /// </summary>
        /// <value>The image source path</value>
        public override String getDelayedLaunchImgSrc()
        {
            // The spinner is shown while the resource is still starting; the ready image replaces
            // it once it can launch.
            return showProgressImage ? "../media/LaunchSpinner.gif" : "../media/LaunchReady.gif";
        }
    }
}
