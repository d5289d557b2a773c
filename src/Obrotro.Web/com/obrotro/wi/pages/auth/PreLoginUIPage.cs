/*
 * Base class for pages shown before login. performImp sends a logged-in user to the application
 * list. A user who still needs silent detection, with no feedback set, goes to the silent
 * detection page after the current URL is recorded. Everyone else reaches the subclass's
 * performInternal.
 */
using System.Web;

using com.obrotro;
using com.obrotro.authenticators;
using com.obrotro.wi;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.util;

namespace com.obrotro.wi.pages.auth
{
    public abstract class PreLoginUIPage : StandardLayout
    {
        public PreLoginUIPage(WIContext wiContext)
            : base(wiContext)
        {
        }

        public override bool performImp()
        {
            if (Include.isLoggedIn(this.wiContext.getWebAbstraction()))
            {
                this.wiContext.getWebAbstraction().clientRedirectToUrl("../site/" + Constants.PAGE_APPLIST);
                return false;
            }
            else if (SilentDetection.isDetectionRequired(wiContext) && !isFeedbackSet())
            {
                recordCurrentPageURL();
                this.getWebAbstraction().clientRedirectToContextUrl("/" + PageLocation.AUTH + "/" + Constants.PAGE_SILENT_DETECTION);
                return false;
            }

            return performInternal();
        }

        /// <summary>
        /// Implementations return true to render the page and false after they have issued a
        /// redirect.
        /// </summary>
        public abstract bool performInternal();

        public override bool performGuard()
        {
            return true;
        }
    }
}
