using System;

namespace com.obrotro.wi.controls
{
    /// <summary> <code>DelayLaunchTimerPageViewControl</code> provides the control variables required to run 
    /// any dynamic content on <code>delayLaunchTimer.jsp</code>.  The bean will contain the launch URL and
    /// the time to delay before forwarding to the launch URL.
    /// 
    /// </summary>
    public class DelayLaunchTimerPageViewControl
    {
        // The time to wait before forwarding to the launch URL
        private int retryTime;
        // The Launch URL to forward to after waiting for the specified time
        private System.String launchUrl;

        /// <summary>
        /// Sets the millisecond value to wait before launching the specified URL.
        /// </summary>
        /// <param name="value">the time to wait</param>
        public virtual void setRetryTime(int value)
        {
            // The value is in milliseconds and is not range checked, so zero or a negative value
            // is kept as given.
            retryTime = value;
        }


        /// <summary>
        /// Gets the millisecond value to wait before launching the specified URL.
        /// </summary>
        /// <returns> the value to wait</returns>
        public virtual int getRetryTime()
        {
            return retryTime;
        }


        /// <summary>
        /// Sets URL to forward to after waiting the specified time.
        /// </summary>
        /// <param name="value"> The URL to forward to</param>
        public virtual void setLaunchUrl(System.String value)
        {
            // Stored as given with no check; null is passed on to the timer page unchanged.
            launchUrl = value;
        }


        /// <summary>
        /// Gets URL to forward to after waiting the specified time.
        /// </summary>
        /// <returns> The URL to forward to</returns>
        public virtual System.String getLaunchUrl()
        {
            return launchUrl;
        }

    }
}
