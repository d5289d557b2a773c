/*
 * Switches the stored layout between normal and compact, then sends the browser back to the
 * current page. Only a LayoutType query value of NORMAL or COMPACT changes the preferences; any
 * other value just redirects.
 */
using java.io;
using java.lang;
using java.util;
using com.obrotro.wi.pageutils;

using SessionUtils = com.obrotro.wi.pageutils.SessionUtils;
using PageHistory = com.obrotro.wi.pageutils.PageHistory;
using Include = com.obrotro.wi.pageutils.Include;
using LayoutType = com.obrotro.wi.types.LayoutType;
using MessageType = com.obrotro.wing.MessageType;
using UserContext = com.obrotro.wing.webpn.UserContext;
using WIContext = com.obrotro.wi.mvc.WIContext;
using WebAbstraction = com.obrotro.wi.mvc.WebAbstraction;
using UIUtils = com.obrotro.wi.pageutils.UIUtils;
namespace com.obrotro.wi.pages.site_auth {
///<summary>
///  Change session Compact mode
///</summary>
public class ChangeMode : StandardPage
{
    public ChangeMode(WIContext wiContext) : base(wiContext)
    {}
    
    public override bool performImp() {
        var web = wiContext.getWebAbstraction();
        LayoutType viewMode = LayoutType.fromString(web.getQueryStringParameter("LayoutType"));
        // Logged-in users' preferences are saved through a checked-out user context. Before login
        // they are saved as pre-login preferences, and the user environment adaptor is then
        // committed and destroyed.
        if ((viewMode == LayoutType.NORMAL) || (viewMode == LayoutType.COMPACT)) {
           UserPreferences rawPrefs = Include.getRawUserPrefs(wiContext.getUserEnvironmentAdaptor());
           rawPrefs.setLayoutType(viewMode);
           if (Include.isLoggedIn(web)) {
               var userContext = SessionUtils.checkOutUserContext(wiContext);
               Include.saveUserPrefs(rawPrefs, wiContext, userContext);
               SessionUtils.returnUserContext(userContext);
           }
           else {
               Include.saveUserPrefsPreLogin(rawPrefs, wiContext);
               wiContext.getUserEnvironmentAdaptor().commitState();
               wiContext.getUserEnvironmentAdaptor().destroy();
           }
        }
        string currentUrl = PageHistory.getCurrentPageURL(web);
        // Direct-launch information is carried into the return URL. performImp returns false
        // because the response is a client redirect.
        currentUrl = site.DirectLaunch.propagateDirectLaunchInfo(web, currentUrl);
        web.clientRedirectToUrl(currentUrl);
        return false;
    }
}
}
