/*
 * Page control that carries the URL a dialog posts to; the URL starts as an empty string.
 */
using System;

using java.lang;

namespace com.obrotro.wi.controls
{
    public class DialogPageControl : PageControl
    {
        private String postURL;

        public virtual String getPostURL()
        {
            return postURL;
        }
        public virtual void setPostURL(String postURL)
        {
            // Null is rejected, so getPostURL never returns null, but an empty string is still
            // accepted.
            if (postURL == null)
            {
                throw new IllegalArgumentException("POST URL must be non-null");
            }

            this.postURL = postURL;
        }

        public DialogPageControl()
        {
            postURL = "";
        }
    }
}
