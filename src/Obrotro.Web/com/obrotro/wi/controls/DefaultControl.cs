/*
 * Public string fields for a default page: an onLoad value, the current page's URL and name, and
 * URL and name pairs for the reconnect, launch and timeout frames. All start empty except the
 * three frame URLs, which start at ../html/dummy.html.
 */
using System;

namespace com.obrotro.wi.controls
{
    public class DefaultControl
    {
        public String onLoad;
        public String currentPageURL;
        public String currentPageName;
        public String reconnectFrameURL;
        public String reconnectFrameName;
        public String launchFrameURL;
        public String launchFrameName;
        public String timeoutFrameURL;
        public String timeoutFrameName;

        public DefaultControl()
        {
            onLoad = "";
            currentPageURL = "";
            currentPageName = "";
            reconnectFrameURL = "../html/dummy.html";
            reconnectFrameName = "";
            launchFrameURL = "../html/dummy.html";
            launchFrameName = "";
            timeoutFrameURL = "../html/dummy.html";
            timeoutFrameName = "";
        }
    }
}
