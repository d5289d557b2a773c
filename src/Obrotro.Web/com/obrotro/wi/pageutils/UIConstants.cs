using System;

namespace com.obrotro.wi.pageutils
{
    /// <summary>
    /// The folders of the site's images, below the versioned web resource folder
    /// (UIConfiguration.WEB_BASE followed by the resource version).
    /// </summary>
    public class UIConstants
    {
        public const String PATH_BRANDING = "/branding/";
        public const String PATH_IMG = "/img/";
    }
}
