/*
 * Handles the step of two-factor sign-in where the user answers a password challenge. The
 * constructor publishes a dialog control as a request attribute under VAL_VIEW_CONTROL, so the
 * page view can read it. doShowFormActions sets the title and body text and makes the form post
 * back. doPostAction then checks the submitted answer. A valid answer is stored in the shared
 * authentication parameters and the flow moves on; an invalid one sets error feedback; a cancel
 * ends with the general credentials failure status.
 */
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing;
using com.obrotro.wing.util;
using com.ms.vjsharp.lang;
using java.util;

namespace com.obrotro.wi.pages.auth.twofactor {
    public class PasswordChallenge : AbstractTwoFactorAuthLayout {
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public DialogPageControl viewControl;
        public PasswordChallenge(WIContext wiContext) : base(wiContext) {
            viewControl = new DialogPageControl();
            getWebAbstraction().setRequestContextAttribute(VAL_VIEW_CONTROL, (object)viewControl);
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        public override ActionState doPostAction(object authenticator, Map parameters, bool isOK) {
            string response;
            ActionState state;
            if (isOK) {
                response = wiContext.getWebAbstraction().getFormParameter("PASSWORD_CHALLENGE");
                // The answer is accepted only when it is non-empty, has no control characters and
                // is at most 127 characters long. For example, a 128-character answer takes the
                // error branch.
                if (!com.obrotro.wing.util.Strings.isEmpty(response) && !com.obrotro.wing.util.Strings.hasControlChars(response) && StringImpl.length(response) <= 127) {
                    // The answer goes into the parameters map passed in, under
                    // passwordFromChallenge, so the next auth page can read it from there.
                    parameters.put((object)"passwordFromChallenge", (object)response);
                    Authentication.forwardToNextAuthPage(wiContext);
                    // The flag given to ActionState differs by branch: false after forwarding,
                    // true alongside the error feedback.
                    state = new ActionState(false);
                } else {
                    setFeedback(MessageType.ERROR, "InvalidPasswordChallengeResponse");
                    state = new ActionState(true);
                }
            } else {
                // On cancel, a SecurID authenticator handed in is disposed before failure is
                // returned, but only when the SecurID feature is supported.
                if (Features.isSecurIDSupported() && authenticator is com.obrotro.authenticators.ISecurIDAuthenticator) {
                    ((com.obrotro.authenticators.ISecurIDAuthenticator)authenticator).Dispose();
                }
                state = new ActionState(GENERAL_CREDENTIALS_FAILURE_STATUS);
            }
            return state;
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void doShowFormActions() {
            welcomeControl.setTitle(wiContext.getString("ScreenTitleChallengeText"));
            welcomeControl.setBody(wiContext.getString("PasswordChallengeText2"));
            layoutControl.formAction = "postback";
        }
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override string getBrowserPageTitleKey() {
            string titleKey = "BrowserTitleChallenge";
            return titleKey;
        }
    }
}
