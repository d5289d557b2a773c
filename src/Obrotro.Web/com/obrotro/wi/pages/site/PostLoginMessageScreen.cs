/*
 * Renders the post-login messages page: the constructor exposes the inherited messagesControl to
 * the view, and performImp fills the navigation, welcome text and browser title, commits and
 * destroys the user environment adaptor's state, records this page's URL and returns true.
 */
using System;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;

namespace com.obrotro.wi.pages.site {
  public class PostLoginMessageScreen: StandardLayout {

    public PostLoginMessageScreen(WIContext wiContext)
      : base(wiContext) {
      // The inherited messagesControl is published under the "viewControl" request attribute, the
      // same name the other pages use for their own view controls.
      wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", messagesControl);

    }

    public sealed override bool performImp() {
      this.setupNavControl();
      this.setupWelcomeControl();
      this.SetupBrowserTitle();
      // State is committed before the adaptor is destroyed.
      wiContext.getUserEnvironmentAdaptor().commitState();
      wiContext.getUserEnvironmentAdaptor().destroy();
      this.recordCurrentPageURL();
      return true;
    }

    public virtual void SetupBrowserTitle() {
      String customTitle = this.wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedMessagesNavLinkTitle(wiContext.getCurrentLocale());
      // With no localized title configured for the current locale, the layout's browser title is
      // left as it was.
      if (customTitle != null) {
        this.layoutControl.browserTitle = WIBrowserTitleBuilder.createCustomTitle(this.wiContext, customTitle);
      }
    }

    public override void setupNavControl() {
      base.setupNavControl();
      this.navControl.setShowMessagesPreview(false);
      this.navControl.setCurrentLink(NavLink.MESSAGES);
    }
    
    private void setupWelcomeControl() {
      this.welcomeControl.setTitle(LocalisedText.getMessagesNavLinkTitle(wiContext));
      String welcomeMessage = LocalisedText.getMessagesWelcomeMessage(wiContext);
      // A null welcome message leaves the welcome body unset.
      if (welcomeMessage != null) {
        this.welcomeControl.setBody(welcomeMessage);
      }
    }

    public override String getBrowserPageTitleKey() {
      String customTitleKey = "BrowserTitleMessages";
      return customTitleKey;
    }

  }
}
