/*
 * Shows a system-generated PIN and, on confirmation, completes the PIN change with it. doGetAction
 * copies the "systemPin" entry from the page parameters into the view control, which is the key
 * the warning page queues together with the authenticator. doPostAction then dispatches on the
 * authenticator type and on OK or Cancel to one of four helpers, and each helper returns a final
 * status. A RADIUS server is answered with "y" or "n", while a SecurID authenticator is either
 * sent the PIN through ChangePIN or disposed.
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
	public class ChangePinSystem:AbstractTwoFactorAuthLayout
	{
		[JavaFlags(4)]
		public ChangePinSystemPageControl viewControl;
        public ChangePinSystem(WIContext wiContext):base(wiContext)
		{
            // A ChangePinSystemPageControl rather than a plain dialog control, because it carries
            // the PIN to display.
            viewControl = new ChangePinSystemPageControl();
			this.getWebAbstraction().setRequestContextAttribute(VAL_VIEW_CONTROL, viewControl);
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override ActionState doPostAction(System.Object authenticator, java.util.Map parameters, bool isOK)
		{
			ActionState response = null;
			// The authenticator type is checked before isOK, so an authenticator of neither kind
			// throws even on Cancel.
			if (authenticator is com.obrotro.authenticators.IRADIUSAuthenticator)
			{
				com.obrotro.authenticators.IRADIUSAuthenticator radiusAuth = (com.obrotro.authenticators.IRADIUSAuthenticator) authenticator;
				if (isOK)
				{
					response = this.doRadiusOK(radiusAuth);
				}
				else
				{
					response = this.doRadiusCancel(radiusAuth);
				}
			}
			else if (Features.isSecurIDSupported() && (authenticator is com.obrotro.authenticators.ISecurIDAuthenticator))
			{
				com.obrotro.authenticators.ISecurIDAuthenticator securIDAuth = (com.obrotro.authenticators.ISecurIDAuthenticator) authenticator;
				if (isOK)
				{
					// The PIN is read from the page parameters under the same key that doGetAction
					// displays, not from a form field.
					response = this.doSecurIDOK(securIDAuth, ((System.String) parameters.get("systemPin")));
				}
				else
				{
					response = this.doSecurIDCancel(securIDAuth);
				}
			}
			else
			{
				throw new java.lang.IllegalArgumentException("Must be passed either a RADIUS or SecurID Authenticator");
			}
			return response;
		}
		
		[JavaFlags(4)]
		public override ActionState doGetAction(System.Object authenticator, java.util.Map parameters)
		{
			// Yields null if the key is absent, and the value is passed on unchecked.
			viewControl.setSystemPin (((System.String) parameters.get ("systemPin")));
			ActionState response = new ActionState(true);
			return response;
		}
		
		[JavaFlags(4)]
		public override void doShowFormActions()
		{
		    welcomeControl.setTitle (wiContext.getString ("ScreenTitleChangePIN"));
			welcomeControl.setBody(wiContext.getString("PINChangingMessage2"));
			layoutControl.formAction = "postback";
		}

		[JavaFlags(4)]
		public override System.String getBrowserPageTitleKey()
		{
			System.String result = "BrowserTitleChangePIN";
			return result;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private ActionState doRadiusOK(com.obrotro.authenticators.IRADIUSAuthenticator authenticator)
		{
			// "y" accepts the system PIN. Only a reply equal to RET_SUCCESS, ignoring case, counts
			// as changed; every other reply maps to GENERAL_RADIUS_ERROR_STATUS, not a rejection.
			System.String results = authenticator.authenticate("y");
			ActionState response;
			if (String.Equals(com.obrotro.authenticators.RADIUSAuthenticator.RET_SUCCESS, results, StringComparison.OrdinalIgnoreCase))
			{
				response = new ActionState(PIN_CHANGED_STATUS);
			}
			else
			{
				response = new ActionState(GENERAL_RADIUS_ERROR_STATUS);
			}
			return response;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private ActionState doRadiusCancel(com.obrotro.authenticators.IRADIUSAuthenticator authenticator)
		{
			// The server's reply to "n" is discarded, so the result is PIN_NOT_CHANGED_STATUS
			// whatever it says.
			authenticator.authenticate("n");
			ActionState response = new ActionState(PIN_NOT_CHANGED_STATUS);
			return response;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private ActionState doSecurIDOK(com.obrotro.authenticators.ISecurIDAuthenticator authenticator, System.String pin)
		{
			ActionState response;
			// "SUCCESS" is compared ignoring case; any other result, null included, gives
			// PIN_REJECTED_STATUS.
			if (String.Equals("SUCCESS", authenticator.ChangePIN(pin), StringComparison.OrdinalIgnoreCase))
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
		private ActionState doSecurIDCancel(com.obrotro.authenticators.ISecurIDAuthenticator authenticator)
		{
			// The authenticator is released before the not-changed status is returned, as on the
			// other PIN pages' cancel paths.
			authenticator.Dispose();
			ActionState response = new ActionState(PIN_NOT_CHANGED_STATUS);
			return response;
		}
	}
}
