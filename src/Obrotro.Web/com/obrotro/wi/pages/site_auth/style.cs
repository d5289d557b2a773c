/*
 * Serves the site stylesheet. It sends the response as CSS that can be cached for 12 hours instead
 * of the base no-caching policy. It also publishes a StyleControl whose selected variant
 * (embedded, low or full) the view renders.
 */
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
namespace com.obrotro.wi.pages.site_auth {
public class @Style : StandardPage
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public @Style(WIContext wiContext) : base(wiContext) {
        viewControl = new StyleControl();
        wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
    }
    
    public StyleControl viewControl;
    
    /// <summary>
    /// This override runs from the base constructor, so the no-caching header is never set for this
    /// page.
    /// </summary>
    override public void setResponseCaching() {
        JavaScript.setCacheControlFor12Hours(wiContext);
    }
    
    override public bool performImp() {
        WebAbstraction web = wiContext.getWebAbstraction();
        web.setResponseContentType("text/css");
        // Embedded mode is checked first, so a request that is both embedded and compact gets
        // EMBEDDED; LOW applies only to compact layouts outside embedded mode.
        if (AGEUtilities.isAGEEmbeddedMode(wiContext)) {
            viewControl.currentStyle = StyleControl.Style.EMBEDDED;
        }
        else if (Include.isCompactLayout(wiContext)) {
            viewControl.currentStyle = StyleControl.Style.LOW;
        }
        else {
            viewControl.currentStyle = StyleControl.Style.FULL;
        }
        return true;
    }
}
}
