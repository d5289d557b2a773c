/*
 * Fills a footer control with the localised footer text for the current context. populate is the
 * only step and no state is kept.
 */
using System;
using com.ms.vjsharp;
namespace com.obrotro.wi.controlutils
{
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
public class Footer {
    public static void  populate(WIContext wiContext, FooterControl viewControl) {
        viewControl.setFooterText(LocalisedText.getFooterText(wiContext));
    }
    new public virtual System.Object MemberwiseClone() {
        return base.MemberwiseClone();
    }
    override public System.String ToString() {
        return base.ToString();
    }
}
}
