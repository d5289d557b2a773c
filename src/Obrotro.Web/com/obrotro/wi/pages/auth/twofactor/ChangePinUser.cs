/*
 * Collects a new PIN typed twice by the user and submits it to the RADIUS or SecurID
 * authenticator. doPostAction first validates the form fields PIN1 and PIN2 locally, answering a
 * failure with a feedback message and ActionState(true). Only a PIN that passes every check
 * reaches doRadius or doSecurID, which map the server's answer to PIN_CHANGED_STATUS or
 * PIN_REJECTED_STATUS. Cancelling returns PIN_NOT_CHANGED_STATUS after disposing a SecurID
 * authenticator.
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
	public class ChangePinUser:AbstractTwoFactorAuthLayout
	{
		[JavaFlags(4)]
		public DialogPageControl viewControl;
        public ChangePinUser(WIContext wiContext):base(wiContext)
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
				String newPIN1 = this.getWebAbstraction().getFormParameter("PIN1");
				String newPIN2 = this.getWebAbstraction().getFormParameter("PIN2");
				// Checks run in this order: empty first PIN, then mismatch, then the length and
				// character rules. So "12" typed twice gets PINRejected, while "1234" with "1243"
				// gets PINNoMatch.
				if (newPIN1 == null || String.Equals("", newPIN1))
				{
					this.setFeedback(com.obrotro.wing.MessageType.ERROR, "MustEnterPIN");
					response = new ActionState(true);
				}
				else if (newPIN1 != null && String.Equals(newPIN1, newPIN2))
				{
					// Lengths 4 to 8 inclusive pass: "123" and "123456789" are rejected before any
					// server call, while "1234" and "12345678" still have to pass isValidString
					// with these flags.
					if (newPIN1.Length < 4 || newPIN1.Length > 8 || !(com.obrotro.wing.util.Strings.isValidString(newPIN1, false, true, true, "")))
					{
						this.setFeedback(com.obrotro.wing.MessageType.ERROR, "PINRejected");
						response = new ActionState(true);
					}
					else if (authenticator is com.obrotro.authenticators.IRADIUSAuthenticator)
					{
						response = this.doRadius((com.obrotro.authenticators.IRADIUSAuthenticator) authenticator, newPIN1);
					}
					else if (Features.isSecurIDSupported() && (authenticator is com.obrotro.authenticators.ISecurIDAuthenticator))
					{
						response = this.doSecurID((com.obrotro.authenticators.ISecurIDAuthenticator) authenticator, newPIN1);
					}
					else
					{
						throw new java.lang.IllegalArgumentException("Must be passed either a RADIUS or SecurID Authenticator");
					}
				}
				else
				{
					this.setFeedback(com.obrotro.wing.MessageType.ERROR, "PINNoMatch");
					response = new ActionState(true);
				}
			}
			else
			{
				// Only a SecurID authenticator is disposed on cancel; a RADIUS one is left
				// untouched.
				if (Features.isSecurIDSupported() && (authenticator is com.obrotro.authenticators.ISecurIDAuthenticator))
				{
					((com.obrotro.authenticators.ISecurIDAuthenticator) authenticator).Dispose();
				}
				response = new ActionState(PIN_NOT_CHANGED_STATUS);
			}
			return response;
		}

		[JavaFlags(4)]
		public override void doShowFormActions()
		{
		    welcomeControl.setTitle (wiContext.getString ("ScreenTitleChangePIN"));
			welcomeControl.setBody(wiContext.getString("NewUserPINText2"));
			layoutControl.formAction = "postback";
		}

		[JavaFlags(4)]
		public override System.String getBrowserPageTitleKey()
		{
			System.String result = "BrowserTitleChangePIN";
			return result;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private ActionState doRadius(com.obrotro.authenticators.IRADIUSAuthenticator authenticator, System.String pin1)
		{
			ActionState response = null;
			System.String results = authenticator.authenticate(pin1);
			// The reply is compared with RET_SUCCESS ignoring case, and any other reply is
			// reported as a rejected PIN.
			if (String.Equals(com.obrotro.authenticators.RADIUSAuthenticator.RET_SUCCESS, results, StringComparison.OrdinalIgnoreCase))
			{
				response = new ActionState(PIN_CHANGED_STATUS);
			}
			else
			{
				response = new ActionState(PIN_REJECTED_STATUS);
			}
			return response;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private ActionState doSecurID(com.obrotro.authenticators.ISecurIDAuthenticator authenticator, System.String pin1)
		{
			ActionState response = null;
			System.String authResults = authenticator.ChangePIN(pin1);
			// This comparison is case-sensitive: only exactly "SUCCESS" counts as changed.
			if (String.Equals("SUCCESS", authResults))
			{
				response = new ActionState(PIN_CHANGED_STATUS);
			}
			else
			{
				response = new ActionState(PIN_REJECTED_STATUS);
			}
			return response;
		}
	}
}
