/*
 * Renders the pre-login messages screen, using the inherited messagesControl as its view control.
 * performInternal first calls canAccess, which redirects to login with an error when
 * Settings.showPreLoginMessageScreen is false. Otherwise it sets up the navigation bar, the
 * welcome text and the browser title. It then commits and destroys the user environment state and
 * records the page URL.
 */
using System;

using com.obrotro;
using com.obrotro.authenticators;
using com.obrotro.wi;
using com.obrotro.wi.config;
using com.obrotro.wi.localization;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;

namespace com.obrotro.wi.pages.auth
{
    public class PreLoginMessageScreen : PreLoginUIPage
    {
        public PreLoginMessageScreen(WIContext wiContext)
            : base(wiContext)
        {
			// Exposes the base class's messagesControl to the view instead of a control created by
			// this page.
			wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", this.messagesControl);
        }
        
        /// <summary>
        /// When it returns false it has already issued the redirect, so callers only need to stop.
        /// </summary>
        public virtual bool canAccess()
        {
            if (!Settings.showPreLoginMessageScreen(this.wiContext))
            {
                this.wiContext.getWebAbstraction().clientRedirectToUrl(Constants.PAGE_LOGIN + UIUtils.getMessageQueryStr(MessageType.ERROR, "CustomSettingsNotAllowed"));
                return false;
            }

            return true;
        }        

        public override bool performInternal()
        {
            if (!this.canAccess())
            {
                return false;
            }
            else
            {
                this.setupNavControl();
                this.setupWelcomeControl();

                SetupBrowserTitle();

                this.wiContext.getUserEnvironmentAdaptor().commitState();
                this.wiContext.getUserEnvironmentAdaptor().destroy();
                this.recordCurrentPageURL();

                return true;
            }
        }

        //Set title, use custom navTitle if provided.
        public virtual void SetupBrowserTitle()
        {
            // Uses the messages nav-link title; when none is configured for the current locale,
            // layoutControl.browserTitle is left unchanged.
            string customTitle = this.wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedMessagesNavLinkTitle(this.wiContext.getCurrentLocale());

            if (customTitle != null)
            {
                this.layoutControl.browserTitle = WIBrowserTitleBuilder.createCustomTitle(wiContext, customTitle);
            }
        }

        public override void setupNavControl()
        {
            base.setupNavControl();
            // Turns off the messages preview in the navigation bar for this page and marks the
            // messages link as current.
            this.navControl.setShowMessagesPreview(false);
            this.navControl.setCurrentLink(NavLink.MESSAGES);
        }

        private void setupWelcomeControl()
        {
            this.welcomeControl.setTitle(LocalisedText.getMessagesNavLinkTitle(this.wiContext));

            string welcomeMessage = LocalisedText.getMessagesWelcomeMessage(this.wiContext);
            // The title is always set, but the body is set only when a welcome message is
            // configured.
            if (welcomeMessage != null)
            {
                this.welcomeControl.setBody(welcomeMessage);
            }
        }

        public override String getBrowserPageTitleKey()
        {
            return "BrowserTitleMessages";
        }
    }
}
