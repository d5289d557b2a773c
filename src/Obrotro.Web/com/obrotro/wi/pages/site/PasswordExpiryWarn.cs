using System;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;

namespace com.obrotro.wi.pages.site {
  /// <summary>
  /// Warns that the password is expiring, then sends the user to change it or on to the application
  /// list.
  /// </summary>
  public class PasswordExpiryWarn : StandardLayout {

    public PasswordExpiryWarnPageControl viewControl;

    public PasswordExpiryWarn(WIContext wiContext)
        : base(wiContext) {
      viewControl = new PasswordExpiryWarnPageControl();
      wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
    }

    public override bool performImp() {
      WebAbstraction webAbstraction = wiContext.getWebAbstraction();
      // A postback always redirects: "ok" goes to change password, and any other value, including
      // a missing one, goes to the app list.
      if (webAbstraction.isPostRequest()) {
        String formAction = webAbstraction.getFormParameter("submitMode");
        if (com.ms.vjsharp.lang.StringImpl.equals("ok", formAction)) {
          webAbstraction.clientRedirectToUrl(Constants.PAGE_CHANGE_PASSWD);
        } else {
          webAbstraction.clientRedirectToUrl(Constants.PAGE_APPLIST);
        }
        // don't let anything else cause the page to be performed
        return false;
      }else if(!PasswordExpiryWarningUtils.warnUser(wiContext)) {
        wiContext.getWebAbstraction().clientRedirectToUrl(Constants.PAGE_APPLIST);
        return false;
      } else {
        // We are not using map this time, so just set the values
        welcomeControl.setTitle(wiContext.getString("PwdExpWarn"));
        welcomeControl.setBody("");

        layoutControl.formAction = "postback";

        setupNavControl();
        // All navigation is hidden so the user has to answer the warning first.
        navControl.setShowAccount(false);
        navControl.setShowApplist(false);
        navControl.setShowDisconnect(false);
        navControl.setShowMessages(false);
        navControl.setShowReconnect(false);
        navControl.setShowSettings(false);
        navControl.setShowGraphicsMode(false);        
        //[#480858] 2.1 I don't consider users without the ability to change their password to be able to change their
        //pwd, so this nav link must not be available (Can always navigate directly to the page)
        navControl.setAllowChangePassword(false);        

        String expireDaysStr = PasswordExpiryWarningUtils.getExpiryDaysAsSentence(wiContext);
        expireDaysStr += " " + wiContext.getString("PwdExpWarnBodyPost");
        viewControl.expiryMessage = expireDaysStr;

        // The reconnect-at-login flag is cleared so reconnect does not run after this warning.
        wiContext.getWebAbstraction().setSessionAttribute("CTX_ReconnectAtLogin", null);
        return true;
      }
    }

    public override String getBrowserPageTitleKey() {
      return "PwdExpWarn";
    }
  }
}
