using System;
using com.obrotro.wi.clientdetect;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.pageutils.clientdetection;
using com.obrotro.wi.types;
using com.obrotro.wing;
using com.obrotro.wing.webpn;

namespace com.obrotro.wi.pages.site
{
    /// <summary>
    /// Class that represents a Document launch.
    /// </summary>
    public class LaunchDocument : LaunchResource
    {
        public readonly DocumentInfo docInfo;

        /// <summary>
        /// Constrctor for an instance for this class
        /// </summary>
        /// <param name="wiContext">A <see cref="WIContext"/> object containing state and delegates used by WI</param>
        /// <param name="docInfo">A docInfo</param>
        /// <param name="appID">The ID of the launched document</param>
        public LaunchDocument(WIContext wiContext, DocumentInfo docInfo, string appID)
            : base(wiContext, docInfo, appID)
        {
            this.docInfo = docInfo;
        }

        /// <summary>
        /// performs launch of document
        /// </summary>
        /// <returns>a LaunchResult object</returns>
        public override LaunchResult launch(bool isDirectLaunch, UserContext userContext, String sitePath, long EUEMlaunchTime)
        {
            // The normal launch is used only when a streaming or remote display client can open
            // the document; otherwise the document opens in the browser.
            if (isClientAvailableForDocument())
                return base.launch(isDirectLaunch, userContext, sitePath, EUEMlaunchTime);
            else
            {
                //clear session launch data before launching the document, as we wont be logged out now, but ending application launch.
                LaunchUtilities.clearSessionLaunchData(this.wiContext);
                LaunchResult result = new LaunchResult();
                result.resultCode = 1;
                // If window.open throws, for example because a popup is blocked, the parent page
                // goes to the app list with an error and this window closes.
                result.launchTag = "try { window.open('"
                    + Utils.documentURLForBrowser(this.docInfo)
                    + "');"
                    + "} catch (e) {"
                    + "parent.document.location.replace('"
                    + UIUtils.getMessageRedirectUrl(this.wiContext, Constants.PAGE_APPLIST, MessageType.ERROR, "AppRemoved")
                    + "');"
                    + " window.close(); }";
                return result;
            }
        }

        private bool isClientAvailableForDocument()
        {
            bool isStreamingClientAvail = false;
            // If document is streamable, and a streaming client is available
            if (docInfo.isAccessMethodAvailable(AccessMethod.STREAM)
                && Include.getWizardState(wiContext).isRADEClientAvailable())
            {
                isStreamingClientAvail = true;
            }
            // Check for an ICA connection type client on the device for apps published with that access method.
            bool isICAClientAvail = false;
            if (docInfo.isAccessMethodAvailable(AccessMethod.DISPLAY)
                && (DetectionUtils.createRemoteClientList(wiContext, Mode.AUTO).size() > 0)
                && !MPSClientType.EMBEDDED_RDP.Equals(Include.getSelectedRemoteClient(wiContext)))
            {
                isICAClientAvail = true;
            }
            bool isClientAvailableForDocument = (isStreamingClientAvail || isICAClientAvail);
            return isClientAvailableForDocument;
        }
    }
}
