/*
 * Warns that the system will assign a PIN and, on OK, moves the login on to the page that shows
 * it. For SecurID, doSecurIDOK asks the authenticator for the generated PIN and queues
 * "change_pin_system" with the authenticator and that PIN under "systemPin", which are the keys
 * that page reads. Cancel sends "n" to a RADIUS server or disposes a SecurID authenticator, and
 * ends with PIN_NOT_CHANGED_STATUS. extractPinFromChallenge parses a PIN out of a bracketed
 * challenge string.
 */
using com.ms.vjsharp.cor;
using System;
using System.IO;
using com.obrotro.wing;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;

namespace com.obrotro.wi.pages.auth.twofactor
{
	public partial class ChangePinWarning:AbstractTwoFactorAuthLayout
	{
		[JavaFlags(4)]
		public DialogPageControl viewControl;
        public ChangePinWarning(WIContext wiContext):base(wiContext)
		{
			viewControl = new DialogPageControl();
			this.getWebAbstraction().setRequestContextAttribute(VAL_VIEW_CONTROL, viewControl);
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override ActionState doPostAction(System.Object authenticator, java.util.Map parameters, bool isOK)
		{
			ActionState response = null;
			if (isOK)
			{
				if (authenticator is com.obrotro.authenticators.IRADIUSAuthenticator)
				{
					// doRadiusOK is part of this partial class and is defined in ChangePinWarning.RadiusPin.cs.
					response = this.doRadiusOK((com.obrotro.authenticators.IRADIUSAuthenticator) authenticator);
				}
				else if (Features.isSecurIDSupported() && (authenticator is com.obrotro.authenticators.ISecurIDAuthenticator))
				{
					response = this.doSecurIDOK((com.obrotro.authenticators.ISecurIDAuthenticator) authenticator);
				}
				else
				{
					throw new java.lang.IllegalArgumentException("Must be passed either a RADIUS or SecurID Authenticator");
				}
			}
			else if (authenticator is com.obrotro.authenticators.IRADIUSAuthenticator)
			{
				response = this.doRadiusCancel((com.obrotro.authenticators.IRADIUSAuthenticator) authenticator);
			}
			else if (Features.isSecurIDSupported() && (authenticator is com.obrotro.authenticators.ISecurIDAuthenticator))
			{
				response = this.doSecurIDCancel((com.obrotro.authenticators.ISecurIDAuthenticator) authenticator);
			}
			else
			{
				throw new java.lang.IllegalArgumentException("Must be passed either a RADIUS or SecurID Authenticator");
			}
			return response;
		}

		[JavaFlags(4)]
		public override void doShowFormActions()
		{
		    // Only the title is set; this page sets no body text.
		    welcomeControl.setTitle (wiContext.getString ("ScreenTitleChangePIN"));
			layoutControl.formAction = "postback";
		}

		[JavaFlags(4)]
		public override System.String getBrowserPageTitleKey()
		{
			System.String result = "BrowserTitleChangePIN";
			return result;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private ActionState doRadiusCancel(com.obrotro.authenticators.IRADIUSAuthenticator authenticator)
		{
			authenticator.authenticate("n");
			ActionState response = new ActionState(PIN_NOT_CHANGED_STATUS);
			return response;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private ActionState doSecurIDOK(com.obrotro.authenticators.ISecurIDAuthenticator authenticator)
		{
			// The PIN is fetched from the authenticator now, so the system page receives it ready
			// to display.
			System.String pin = authenticator.GetSystemPIN();
			java.util.Map parameters = new java.util.HashMap();
			parameters.put("authenticator", authenticator);
			parameters.put("systemPin", pin);
			// The page is queued before the redirect, and ActionState(false) follows the redirect.
			Authentication.addPageToQueueHead(wiContext, "change_pin_system", parameters);
			Authentication.redirectToNextAuthPage(wiContext);
			ActionState response = new ActionState(false);
			return response;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private ActionState doSecurIDCancel(com.obrotro.authenticators.ISecurIDAuthenticator authenticator)
		{
			authenticator.Dispose();
			ActionState response = new ActionState(PIN_NOT_CHANGED_STATUS);
			return response;
		}
		
		[JavaThrownExceptions("1;java/lang/IllegalArgumentException;")]
		private System.String extractPinFromChallenge(System.String challenge)
		{
			// Only strings starting with "CHANGE_PIN_SYSTEM_[" pass, in any case; null, empty or
			// other prefixes throw IllegalArgumentException.
			if (challenge == null || challenge.Length < 1 || !(challenge.ToUpper().StartsWith("CHANGE_PIN_SYSTEM_[")))
			{
				throw new java.lang.IllegalArgumentException();
			}
			System.String systemPin = "";
			// The string is split on '[' and ']' with the delimiters dropped, so
			// "CHANGE_PIN_SYSTEM_[5821]" yields "CHANGE_PIN_SYSTEM_" and then "5821".
			java.util.StringTokenizer t = new java.util.StringTokenizer(challenge, "[]", false);
            // Only the first two tokens are read, and the second is kept only if it is longer than
            // one character, so "CHANGE_PIN_SYSTEM_[7]" leaves systemPin empty.
            for (int i = 0; i < 2; ++i)
			{
				if (t.hasMoreTokens())
				{
					System.String nextToken = t.nextToken();
					if (i == 1 && nextToken != null && nextToken.Length > 1)
					{
						systemPin = nextToken;
					}
				}
			}
			// An empty result, such as from "CHANGE_PIN_SYSTEM_[]" where there is no second token,
			// throws instead of returning an empty PIN.
			if (systemPin == null || systemPin.Length < 1)
			{
				throw new java.lang.IllegalArgumentException();
			}
			System.String result = systemPin;
			return result;
		}
	}
}
