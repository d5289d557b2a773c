/*
 * Public fields for a launcher page: a launch tag, decoded title, favicon link, redirect URL and
 * passthrough settings. All start as null or false.
 */
using System;

namespace com.obrotro.wi.controls
{
    public class LauncherControl
    {
        public String launchTag;

        public String decodedTitle;
        public String faviconLink;
        public String redirectUrl;
        public bool isPassthroughEnabled;
        public String passthroughErrorUrl;

        public LauncherControl()
        {
            launchTag = null;

            decodedTitle = null;
            faviconLink = null;
            redirectUrl = null;
            isPassthroughEnabled = false;
            passthroughErrorUrl = null;
        }
    }
}
