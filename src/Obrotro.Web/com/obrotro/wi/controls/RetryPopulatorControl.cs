using System;

namespace com.obrotro.wi.controls
{
    /// <summary> <code>RetryPopulatorControl</code> provides the control variables required to run 
    /// any dynamic content on <code>retryIframesHtmlPopulator.jsp</code>.
    /// 
    /// </summary>
    public class RetryPopulatorControl
    {
        // The HTML for the location of any hidden iframes to launch clients
        // via script to avoid IE7 reload bug
        public System.String retryIframesHtml;
        // A URL to redirect to after the content has been loaded.
        public System.String redirectUrl;

        /// <summary>
        /// The default constructor.
        /// </summary>
        public RetryPopulatorControl()
        {
            // default content to load in
            retryIframesHtml = "";
        }

        /// <summary>
        /// Sets the value of the retryIframesHtml field.
        /// </summary>
        /// <param name="value"> the value to set the field to</param>
        public virtual void setRetryIframesHtml(System.String value)
        {
            // No null check is made, so null replaces the empty default given by the constructor.
            retryIframesHtml = value;
        }


        /// <summary>
        /// Gets the value of the retryIframesHtml field.
        /// </summary>
        /// <returns> the value of the retryIframesHtml field</returns>
        public virtual System.String getRetryIframesHtml()
        {
            // Returns the stored reference, which is empty until a setter changes it.
            return retryIframesHtml;
        }

    }
}
