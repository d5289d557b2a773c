/*
 * Copies header branding from the context's configuration onto a header control. Each value is
 * read through Branding and passed to the matching setter, and nothing is kept between calls.
 */
using System;
using com.ms.vjsharp;
namespace com.obrotro.wi.controlutils
{
using com.obrotro.wi.mvc;
using com.obrotro.wi.controls;
using com.obrotro.wi.pageutils;
public class Header {
    public static void  populate(WIContext wiContext, HeaderControl viewControl) {
         // The show flag is set alongside the images and home page, not instead of them, so the
         // control receives every value even when the header is hidden.
         viewControl.setShowHeader(Branding.getShowHeader(wiContext.getConfiguration()));
            viewControl.setHeadingImage(Branding.getHeadingImage(wiContext.getConfiguration()));
            viewControl.setCompactHeaderImage(Branding.getCompactHeaderImage(wiContext.getConfiguration()));
            viewControl.setHeadingHomePage(Branding.getHeadingHomePage(wiContext.getConfiguration()));
    }
    new public virtual System.Object MemberwiseClone() {
        return base.MemberwiseClone();
    }
    override public System.String ToString() {
        return base.ToString();
    }
}
}
