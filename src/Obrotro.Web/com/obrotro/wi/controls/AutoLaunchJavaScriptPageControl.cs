/*
 * Holds the reconnect and auto-launch JavaScript snippets, each starting as an empty string rather
 * than null.
 */
using System;

using Markup = com.obrotro.wi.pageutils.Markup;

namespace com.obrotro.wi.controls
{
    public class AutoLaunchJavaScriptPageControl
    {
        public String reconnectJavaScript;
        public String autoLaunchJavaScript;

        public AutoLaunchJavaScriptPageControl()
        {
            reconnectJavaScript = "";
            autoLaunchJavaScript = "";
        }
    }
}
