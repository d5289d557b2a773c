/*
 * Supplies branding values for page rendering by reading the branding configuration and falling
 * back to fixed defaults. Each getter passes the configured value through getStringWithDefault, so
 * a null or whitespace-only setting yields the matching default constant. The branding, nav link
 * background and content background image getters first check a display flag and return an empty
 * string when it is off, whatever URL is configured. The default image paths are built when the
 * type is initialized, from UIConfiguration.WEB_BASE and the UIConstants path segments.
 */
using System;
using com.obrotro.wi.config;

namespace com.obrotro.wi.pageutils
{
    /// <summary>
    /// Holds only static members; every getter takes the site WIConfiguration and reads its
    /// branding configuration again on each call, caching nothing.
    /// </summary>
    public class Branding
    {
        /// <summary>
        /// Colours are hex strings, used when the configured colour is blank.
        /// </summary>
        public const String DEFAULT_BRANDING_COLOR = "#000000";

        /// <summary>
        /// Image defaults are assembled from UIConfiguration.WEB_BASE, a fixed segment, a
        /// UIConstants path and a file name.
        /// </summary>
        public static readonly String DEFAULT_BRANDING_IMAGE = 
            UIConfiguration.WEB_BASE + "1" + UIConstants.PATH_BRANDING + "citrixlogo.jpg";

        public static readonly String DEFAULT_HEADING_IMAGE = 
            UIConfiguration.WEB_BASE + "1" + UIConstants.PATH_BRANDING + "demodeeplink.gif";

        /// <summary>
        /// The compact header falls back to the same image file as the heading.
        /// </summary>
        public static readonly String DEFAULT_COMPACT_HEADER_IMAGE = 
            UIConfiguration.WEB_BASE + "1" + UIConstants.PATH_BRANDING + "demodeeplink.gif";


        public const String DEFAULT_NAV_CURRENT_LINK_FONT_COLOR = "#FFFFFF";
        public const String DEFAULT_NAV_CURRENT_LINK_BG_COLOR = "#52ACEE";

        public static readonly String DEFAULT_NAV_CURRENT_LINK_BG_IMAGE = 
            UIConfiguration.WEB_BASE + "1" + UIConstants.PATH_IMG + "navcurrentlinkbg.gif";

        public const String DEFAULT_NAV_LINK_FONT_COLOR = "#FFFFFF";
        public const String DEFAULT_NAV_LINK_BG_COLOR = "#3D3D3D";

        public static readonly String DEFAULT_NAV_LINK_BG_IMAGE = 
            UIConfiguration.WEB_BASE + "1" + UIConstants.PATH_IMG + "navlinkbg.gif";


        public static readonly String DEFAULT_CONTENT_BGIMAGE = 
            UIConfiguration.WEB_BASE + "1" + UIConstants.PATH_IMG + "contentaccessbg.gif";
        public const String DEFAULT_CONTENT_BGCOLOR = "#003C96";
        public const String DEFAULT_CONTENT_FONTCOLOR = "#FFFFFF";


        /// <summary>
        /// The configured flag is returned as it is, with no default applied.
        /// </summary>
        public static bool getShowHeader(com.obrotro.wi.config.WIConfiguration wiConfig) {
            bool show = wiConfig.getBrandingConfiguration().getDisplayHeader();
            return show;
        }

        public static String getBrandingColor(com.obrotro.wi.config.WIConfiguration wiConfig) {
            String brandingColor = getStringWithDefault(wiConfig.getBrandingConfiguration().getBrandingColor(), DEFAULT_BRANDING_COLOR);
            return brandingColor;
        }

        public static String getBrandingImageURL(com.obrotro.wi.config.WIConfiguration wiConfig) {
            String brandingImageURL = "";
            // When the display flag is off the result stays empty, so callers get '' rather than
            // the default image.
            if (wiConfig.getBrandingConfiguration().getDisplayBrandingImage()) {
                brandingImageURL = getStringWithDefault(wiConfig.getBrandingConfiguration().getBrandingImageURL(), DEFAULT_BRANDING_IMAGE);
            }

            return brandingImageURL;
        }

        public static String getHeadingImage(com.obrotro.wi.config.WIConfiguration wiConfig) {
            String headingImg = getStringWithDefault(wiConfig.getBrandingConfiguration().getHeadingImageURL(), DEFAULT_HEADING_IMAGE);
            return headingImg;
        }

        public static String getCompactHeaderImage(com.obrotro.wi.config.WIConfiguration wiConfig) {
            String compactHeaderImg = getStringWithDefault(wiConfig.getBrandingConfiguration().getCompactHeaderImageURL(), DEFAULT_COMPACT_HEADER_IMAGE);
            return compactHeaderImg;
        }

        public static String getHeadingHomePage(com.obrotro.wi.config.WIConfiguration wiConfig) {
            // With null as the default, a blank setting returns null instead of a URL.
            String headingUrl = getStringWithDefault(wiConfig.getBrandingConfiguration().getHeadingHomePageURL(), null);
            return headingUrl;
        }

        public static String getNavCurrentLinkFontColor(com.obrotro.wi.config.WIConfiguration wiConfig){
            String color = getStringWithDefault(wiConfig.getBrandingConfiguration().getNavCurrentLinkFontColor(), DEFAULT_NAV_CURRENT_LINK_FONT_COLOR);
            return color;
        }

        public static String getNavCurrentLinkBgColor(com.obrotro.wi.config.WIConfiguration wiConfig){
            String color = getStringWithDefault(wiConfig.getBrandingConfiguration().getNavCurrentLinkBgColor(), DEFAULT_NAV_CURRENT_LINK_BG_COLOR);
            return color;
        }

        public static String getNavCurrentLinkBgImage(com.obrotro.wi.config.WIConfiguration wiConfig){
            String img = "";

            // As with the branding image, a disabled flag returns '' even when an image is
            // configured.
            if (wiConfig.getBrandingConfiguration().getDisplayNavCurrentLinkBgImage()){
                img = getStringWithDefault(wiConfig.getBrandingConfiguration().getNavCurrentLinkBgImage(), DEFAULT_NAV_CURRENT_LINK_BG_IMAGE);
            }

            return img;
        }

        public static String getNavLinkFontColor(com.obrotro.wi.config.WIConfiguration wiConfig){
            String color = getStringWithDefault(wiConfig.getBrandingConfiguration().getNavLinkFontColor(), DEFAULT_NAV_LINK_FONT_COLOR);
            return color;
        }

        public static string getNavLinkBgColor(com.obrotro.wi.config.WIConfiguration wiConfig){
            string color = getStringWithDefault(wiConfig.getBrandingConfiguration().getNavLinkBgColor(), DEFAULT_NAV_LINK_BG_COLOR);
            return color;
        }

        public static String getNavLinkBgImage(com.obrotro.wi.config.WIConfiguration wiConfig){
            String img = "";

            // Returns '' when the nav link background image is switched off.
            if (wiConfig.getBrandingConfiguration().getDisplayNavLinkBgImage()){
                img = getStringWithDefault(wiConfig.getBrandingConfiguration().getNavLinkBgImage(), DEFAULT_NAV_LINK_BG_IMAGE);
            }

            return img;
        }

        public static String getContentBgImage(com.obrotro.wi.config.WIConfiguration wiConfig){
            String img = "";

            // Returns '' when the content background image is switched off.
            if (wiConfig.getBrandingConfiguration().getDisplayContentBgImage()){
                img = getStringWithDefault(wiConfig.getBrandingConfiguration().getContentBgImage(), DEFAULT_CONTENT_BGIMAGE);
            }

            return img;
        }

        public static String getContentBgColor(com.obrotro.wi.config.WIConfiguration wiConfig){
            String color = getStringWithDefault(wiConfig.getBrandingConfiguration().getContentBgColor(), DEFAULT_CONTENT_BGCOLOR);
            return color;
        }

        public static String getContentFontColor(com.obrotro.wi.config.WIConfiguration wiConfig){
            String color = getStringWithDefault(wiConfig.getBrandingConfiguration().getContentFontColor(), DEFAULT_CONTENT_FONTCOLOR);
            return color;
        }

        /// <summary>
        /// Null, '' and whitespace-only values give defaultStr, and any other value is returned
        /// untrimmed; e.g. ' #FF0000 ' keeps its spaces, while '   ' for the branding colour gives
        /// '#000000'.
        /// </summary>
        private static String getStringWithDefault(String str, String defaultStr) {
            String result = (str == null || str.Trim().Length == 0) ? defaultStr : str;
            return result;
        }
    }

}
