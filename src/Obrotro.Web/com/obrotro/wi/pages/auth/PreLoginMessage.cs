/*
 * Shows a configurable message with a single button before the login page. performInternal first
 * checks whether the message is configured and goes straight to login if it is not. A POST, which
 * is the button press, sets the SV_PRE_LOGIN_MESSAGE_VISITED session flag and then redirects to
 * login. A GET fills the view control with the localised button, message and title and sets up the
 * navigation bar. isPreLoginMessageConfiguredToAppear is public and static, so it can be called
 * without a page instance.
 */
using System;
using System.Web;

using com.obrotro;
using com.obrotro.authenticators;
using com.obrotro.wi;
using com.obrotro.wi.config;
using com.obrotro.wi.controls;
using com.obrotro.wi.localization;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.util;

namespace com.obrotro.wi.pages.auth
{
    public class PreLoginMessage : PreLoginUIPage
    {

        public PreLoginMessagePageControl viewControl;

        public PreLoginMessage(WIContext wiContext)
            : base(wiContext)
        {
            this.viewControl = new PreLoginMessagePageControl();
            wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", this.viewControl);
            // The form posts back here, so pressing the button arrives as the POST branch.
            this.layoutControl.formAction = "postback";
        }

        public override bool performInternal()
        {
            if (!PreLoginMessage.isPreLoginMessageConfiguredToAppear(wiContext))
            {
                this.getWebAbstraction().clientRedirectToUrl(Constants.PAGE_LOGIN);//No messages or no buttons configured - just go to login page without marking as already seen
                return false;
            }
            else if (this.getWebAbstraction().isPostRequest())
            {
                // Only this POST path sets the flag; the redirect taken for an unconfigured
                // message leaves it unset.
                this.getWebAbstraction().setSessionAttribute("SV_PRE_LOGIN_MESSAGE_VISITED", java.lang.Boolean.TRUE);
                this.getWebAbstraction().clientRedirectToUrl(Constants.PAGE_LOGIN);
                return false;
            }
            else
            {
                this.viewControl.ButtonString = LocalisedText.getPreLoginMessageButton(this.wiContext);
                this.viewControl.MessageString = LocalisedText.getPreLoginMessageText(this.wiContext);
                this.viewControl.TitleString = LocalisedText.getPreLoginMessageTitle(this.wiContext);

                bool agee = AGEUtilities.isAGEEmbeddedMode(this.wiContext);
				WIConfiguration wiConfig = this.wiContext.getConfiguration();
				// When AGEUtilities reports embedded mode, the graphics-mode option is hidden;
				// otherwise it follows the UI configuration's allow-customise-layout setting.
				this.navControl.setShowGraphicsMode(agee ? false : ((UIConfiguration)wiConfig.getUIConfiguration()).getAllowCustomizeLayout());
                this.navControl.setFullGraphics(!Include.isCompactLayout(this.wiContext));

                setupBrowserTitle();
                return true;
            }
        }
        
        /// <summary>
        /// Returning null leaves the browser title to setupBrowserTitle, which sets it only when a
        /// localised message title exists.
        /// </summary>
        public override string getBrowserPageTitleKey()
        {
            return null;
        }

        //Set title, use custom navTitle if provided.
        public virtual void setupBrowserTitle()
        {
            string customTitle = this.wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedPreLoginMessageTitle(this.wiContext.getCurrentLocale());
            if (customTitle != null)
            {
                this.layoutControl.browserTitle = WIBrowserTitleBuilder.createCustomTitle(wiContext, customTitle);
            }
        }

        public static bool isPreLoginMessageConfiguredToAppear(WIContext wiContext)
        {
            string buttonText = LocalisedText.getPreLoginMessageButton(wiContext);
            string messageText = LocalisedText.getPreLoginMessageText(wiContext);
            string titleText = LocalisedText.getPreLoginMessageTitle(wiContext);

            // Needs button text plus at least one of message or title; for example, button text
            // with an empty message and an empty title gives false, and an empty button gives
            // false whatever the other two hold.
            if ((Strings.isEmpty(buttonText)) || (Strings.isEmpty(messageText) && Strings.isEmpty(titleText)))
            {
                //No messages or no buttons configured - just go to login page without marking as already seen
                return false;
            }
            return true;
        }
    }
}
