using System;
using com.obrotro.wing;
using com.obrotro.wing.types;

namespace com.obrotro.wi.controls
{
    ///<summary> <code>RetryControl</code> provides the control variables required to run 
    /// any dynamic content on <code>sessionLaunchRetry.jsp</code>.
    ///</summary>
    public class RetryControl
    {
        // temp variable to hold info required to see whether or not we should 
        //update the retry delay hint
        private long time;
        // the appId of this app being launched
        private String appId;
        // the ClientType of the client that is being retried
        private ClientType client;
        // the retry required exception to determine if we should retry
        private RetryRequiredException retryRequiredException;
        // whether or not the retry required was due to a powered off state
        private bool powerOff;

        /// <summary>
        /// The default constructor.
        /// </summary>
        /// <param name="appId">the appId of the API that we are calling</param>
        /// <param name="client">the type of the client calling the API</param>
        /// <param name="value">the <code>RetryRequiredException</code> object from the Java API call</param>
        /// <param name="powerOff">if the retry is due to a powered off state</param>
        public RetryControl(String appId, ClientType client, RetryRequiredException value, bool powerOff)
        {
            // The exception may be null; the getters below check for it and give null or zero
            // instead of failing.
            this.appId = appId;
            this.client = client;
            retryRequiredException = value;
            this.powerOff = powerOff;
            // initialize the last time that this was called to the current time
            time = new java.util.Date().getTime();
        }

        /// <summary>
        /// Counts the stored delay hint down by the whole seconds that passed since the last call,
        /// and keeps it from going below zero.
        /// </summary>
        private void updateTimer()
        {
            long newTime = new java.util.Date().getTime();

            // Time from java.util.Date is wall clock time, so a clock moved back gives a negative
            // difference and makes the hint go up instead of down.
            long difference = newTime - time;
            // Converting a long into an int truncates, so a gap longer than about 24.8 days comes
            // out wrong.
            java.lang.Long differenceLong = new java.lang.Long(difference);
            // convert to seconds from milliseconds and truncate the result
            int differenceInt = differenceLong.intValue() / 1000;

            // Example: a hint of 30 with 12 seconds passed gives 18.
            int retryDelayHintCurrent = retryRequiredException.getRetryDelayHint() - differenceInt;
            // if it is less than 0 we don't want to display a negative number
            retryDelayHintCurrent = (retryDelayHintCurrent <= 0) ? 0 : retryDelayHintCurrent;

            // This writes back into the shared exception, so each call removes time from the same
            // stored hint instead of working it out again from the start.
            retryRequiredException.setRetryDelayHint(retryDelayHintCurrent);
            // Moving the start time forward means seconds are not counted twice, but the fraction
            // of a second dropped above is lost on every call.
            time = newTime;
        }

        /// <summary>
        /// Gets the retry key from <code>RetryRequiredException</code> to be displayed to the user.
        /// Returns parameter of <code>RetryRequiredException</code> if value is not null.
        /// </summary>
        /// <returns> the retry key</returns>
        public virtual System.String getRetryKey()
        {
            // Null when no exception was given, so pages have to cope with a null key.
            System.String retryKeyDisplay = retryRequiredException != null ? retryRequiredException.getRetryKey() : null;
            return retryKeyDisplay;
        }


        /// <summary>
        /// Gets the retry reason from <code>RetryRequiredException</code> to be displayed to the user.
        /// Returns parameter of <code>RetryRequiredException</code> if value is not null.
        /// </summary>
        /// <returns> the retry reason</returns>
        public virtual System.String getRetryReason()
        {
            System.String retryReasonDisplay = retryRequiredException != null ? retryRequiredException.getRetryReason() : null;
            return retryReasonDisplay;
        }


        /// <summary>
        /// Gets the retry delay hint from <code>RetryRequiredException</code> to be displayed to the user.
        /// Returns parameter of <code>RetryRequiredException</code> if value is not null.
        /// </summary>
        /// <returns> the delay hint</returns>
        public virtual System.Int32 getRetryDelayHint()
        {
            // Zero is returned when there is no exception, which matches the floor that
            // updateTimer applies.
            int retryDelayHintCurrent = 0;

            if (retryRequiredException != null)
            {
                // Reading the hint changes it, so two reads close together can give different
                // values.
                updateTimer();
                retryDelayHintCurrent = retryRequiredException.getRetryDelayHint();
            }

            return retryDelayHintCurrent;
        }


        /// <summary>
        /// Returns the application id that has set.
        /// </summary>
        /// <returns> the name of the application</returns>
        public virtual System.String getAppId()
        {
            return appId;
        }


        /// <summary>
        /// Returns the client type that was defined.
        /// </summary>
        /// <returns> the <code>ClientType</code></returns>
        public virtual ClientType getClientType()
        {
            return client;
        }


        /// <summary>
        /// Returns the value of the power off parameter.
        /// </summary>
        /// <returns> true if the retry is because the resource is in a powered off state</returns>
        public virtual bool getPowerOff()
        {
            return powerOff;
        }


        /// <summary>
        /// Sets the value of the power off parameter.
        /// </summary>
        /// <param name="val"> whether we should force the retry for a powered off state</param>
        public virtual void setPowerOff(bool val)
        {
            // Only the flag changes; the exception and the timer stay as they are.
            powerOff = val;
        }

    }
}
