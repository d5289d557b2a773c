using System;

namespace com.obrotro.wi.controls
{
    /**
	* <code>ReconnectViewControl</code> provides the control variables required to run 
	* any dynamic content on <code>sessionReconnect.jsp</code>.
	*/

    public class ReconnectViewControl
    {
        // the default content of the script location
        private string bufferedJavascript;
        // the default content of the frameset location
        private string bufferedFrameset;
        // the url to redirect to
        private string redirectUrl;

        /**
        * The default constructor.
        */

        public ReconnectViewControl()
        {
            // set the default values
            bufferedJavascript = "";
            // Starts empty rather than null, so a page that writes the frameset out before
            // anything is set emits nothing.
            bufferedFrameset = "";
            // Null means no redirect is wanted; callers test for null, not for an empty string.
            redirectUrl = null;
        }

        /**
        * Get the buffered html.
        *
        * @return the buffered html
        */

        public virtual System.String getBufferedFrameset()
        {
            // Returns the stored reference; whatever the setter was given, null included, comes
            // back unchanged.
            return bufferedFrameset;
        }


        /**
        * Set the buffered html.
        *
        * @param bufferedFrameset the html
        */

        public virtual void setBufferedFrameset(System.String bufferedFrameset)
        {
            // No null check is made, so a null passed here replaces the empty default and reaches
            // the page as null.
            this.bufferedFrameset = bufferedFrameset;
        }


        /**
        * Get the buffered javascript.
        *
        * @return the buffered javascript
        */

        public virtual System.String getBufferedJavascript()
        {
            return bufferedJavascript;
        }


        /**
        * Set the buffered javascript.
        *
        * @param bufferedJavascript the javascript
        */

        public virtual void setBufferedJavascript(System.String bufferedJavascript)
        {
            // Same rule as the frameset: null is stored as given and replaces the empty default.
            this.bufferedJavascript = bufferedJavascript;
        }


        /**
        * Get the redirect url.
        *
        * @return the redirect url
        */

        public virtual System.String getRedirectUrl()
        {
            return redirectUrl;
        }


        /**
        * Set the redirect url.
        *
        * @param url the url
        */

        public virtual void setRedirectUrl(System.String url)
        {
            // Stored as given; passing null turns the redirect back off.
            redirectUrl = url;
        }

    }
}
