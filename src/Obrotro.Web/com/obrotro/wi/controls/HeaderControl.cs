/*
 * Holds header settings: whether the header shows, the full and compact heading image paths, and
 * the heading's home page link. The header starts shown, the images start at Branding's defaults,
 * and the home page starts as an empty string. Setters store any value without checks.
 */
using System;

using com.obrotro.wi.pageutils;

namespace com.obrotro.wi.controls
{
    public class HeaderControl
    {
        private bool showHeader;
        private String headingImage;
        private String compactHeaderImage;
        private String headingHomePage;

        public virtual bool getShowHeader()
        {
            return showHeader;
        }
        public virtual void setShowHeader(bool value)
        {
            showHeader = value;
        }

        public virtual String getHeadingImage()
        {
            return headingImage;
        }
        public virtual void setHeadingImage(String value)
        {
            headingImage = value;
        }

        public virtual String getCompactHeaderImage()
        {
            return compactHeaderImage;
        }
        public virtual void setCompactHeaderImage(String value)
        {
            compactHeaderImage = value;
        }

        public virtual String getHeadingHomePage()
        {
            return headingHomePage;
        }
        public virtual void setHeadingHomePage(String value)
        {
            headingHomePage = value;
        }

        public HeaderControl()
        {
            showHeader = true;
            // Both images take the Branding defaults, so a page that never calls the setters still
            // has an image path.
            headingImage = Branding.DEFAULT_HEADING_IMAGE;
            compactHeaderImage = Branding.DEFAULT_COMPACT_HEADER_IMAGE;
            headingHomePage = "";
        }
    }
}
