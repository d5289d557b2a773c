using System;
using com.obrotro.wing.util;

namespace com.obrotro.wi.controls
{
    /**
	* <code>ResourceControl</code> contains information about a Program or
	* Desktop that is used in running scripts when a resource is launched.
	*/

    public class ResourceControl
    {
        // the Launch href for the resource
        public System.String launchHref;
        // the Icon source for the resource
        public System.String iconImg;
        // the URL that points to the application in the application folder
        public System.String pathUrl;
        // the text displayed as the application folder path in Program Neighborhood
        public System.String pathText;
        // the Name for the resource
        public System.String name;
        // the AppId for the resource
        public System.String appId;
        // Program or Desktop Description
        public System.String description;
        // specifies if the resource can be restarted
        public bool isRestartable;
        // specifies if the launch process is delayed
        public bool isDelayedLaunch;
        // specifies if the progress image should be visible in resource.shells
        public bool showProgressImage;

        /**
        * The default constructor.
        */

        public ResourceControl()
        {
            // The progress image stays hidden unless a caller sets this on; the other flags rely
            // on the bool default of false.
            showProgressImage = false;
        }

        /**
        * Gets the delayed launch image path.
        * @return the path to the transparent "no-op" image
        */

        public virtual System.String getDelayedLaunchImgSrc()
        {
            System.String delayImgSrc;
            // This is a fixed relative path, resolved against the page that uses it, so it only
            // works from pages one folder below the media folder.
            delayImgSrc = "../media/Transparent16.gif";
            return delayImgSrc;
        }


        /**
        * Get the application ID encoded for use as a DOM ID.
        *
        * @return the encoded appID
        */

        public virtual System.String getEncodedAppId()
        {
            // encode the application ID
            System.String appIdEncoded = WebUtilities.encodeForId(appId);
            // Null or duplicate IDs are not checked here; whatever encodeForId does with them is
            // passed straight on, so two resources with the same appId give the same DOM ID.
            return appIdEncoded;
        }

    }
}
