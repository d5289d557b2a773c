/*
 * Offers a choice between a PIN the user types and one the system generates, and sends the login
 * on to the matching next page. doPostAction reads the "type" form field and dispatches on the
 * authenticator's interface. doRadius and doSecurID queue either "change_pin_user" or
 * "change_pin_warning", passing the authenticator in a parameters map, and then redirect.
 * Cancelling ends with PIN_NOT_CHANGED_STATUS, and a SecurID authenticator is disposed first.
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
	public class ChangePinEither:AbstractTwoFactorAuthLayout
	{
		/// <summary>
		/// Registered in the constructor as the request attribute VAL_VIEW_CONTROL, so the view
		/// reads this same instance.
		/// </summary>
		[JavaFlags(4)]
		public DialogPageControl viewControl;
        public ChangePinEither(WIContext wiContext):base(wiContext)
		{
			viewControl = new DialogPageControl();
			this.getWebAbstraction().setRequestContextAttribute(VAL_VIEW_CONTROL, viewControl);
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		public override ActionState doPostAction(System.Object authenticator, java.util.Map parameters, bool isOK)
		{
			ActionState response = null;
			if (isOK)
			{
				// The helpers compare this with "USER" or "SYSTEM", and each one has a fallback
				// for any other value, null included.
				String type = this.getWebAbstraction().getFormParameter("type");
				if (authenticator is com.obrotro.authenticators.IRADIUSAuthenticator)
				{
					response = this.doRadius((com.obrotro.authenticators.IRADIUSAuthenticator) authenticator, type);
				}
				else if (Features.isSecurIDSupported() && (authenticator is com.obrotro.authenticators.ISecurIDAuthenticator))
				{
					response = this.doSecurID((com.obrotro.authenticators.ISecurIDAuthenticator) authenticator, type);
				}
				else
				{
					throw new java.lang.IllegalArgumentException("Must be passed either a RADIUS or SecurID Authenticator");
				}
			}
			else
			{
				// On cancel only a SecurID authenticator is released; a RADIUS authenticator gets
				// no reply here.
				if (Features.isSecurIDSupported() && (authenticator is com.obrotro.authenticators.ISecurIDAuthenticator))
				{
					((com.obrotro.authenticators.ISecurIDAuthenticator) authenticator).Dispose();
				}
				response = new ActionState(PIN_NOT_CHANGED_STATUS);
			}
			return response;
		}
		
		private ActionState doSecurID(com.obrotro.authenticators.ISecurIDAuthenticator authenticator, String userResponse)
		{
			java.util.Map parameters = new java.util.HashMap();
			parameters.put("authenticator", authenticator);
			// Case-insensitive, and any other value, null included, leads to the user-entered PIN
			// page: "system" queues change_pin_warning, "" queues change_pin_user.
			if (String.Equals("SYSTEM", userResponse, StringComparison.OrdinalIgnoreCase))
			{
				Authentication.addPageToQueueHead(wiContext, "change_pin_warning", parameters);
			}
			else
			{
				Authentication.addPageToQueueHead(wiContext, "change_pin_user", parameters);
			}
			// The page is queued before the redirect, and ActionState(false) is returned once the
			// redirect has been issued.
			Authentication.redirectToNextAuthPage(wiContext);
			ActionState response = new ActionState(false);
			return response;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private ActionState doRadius(com.obrotro.authenticators.IRADIUSAuthenticator authenticator, String userResponse)
		{
			ActionState response = null;
			// These comparisons are case-sensitive and have a third outcome: "user" or a missing
			// type gives PIN_NOT_CHANGED_STATUS.
			if (String.Equals("USER", userResponse))
			{
				// For the user-PIN choice the server is answered with "n" and must reply
				// CHANGE_PIN_USER (any case) before the PIN entry page is queued; any other reply
				// gives GENERAL_RADIUS_ERROR_STATUS.
				String results = authenticator.authenticate("n");
				if (String.Equals("CHANGE_PIN_USER", results, System.StringComparison.OrdinalIgnoreCase))
				{
					java.util.Map parameters = new java.util.HashMap();
					parameters.put("authenticator", authenticator);
					Authentication.addPageToQueueHead(wiContext, "change_pin_user", parameters);
					Authentication.redirectToNextAuthPage(wiContext);
					response = new ActionState(false);
				}
				else
				{
					response = new ActionState(GENERAL_RADIUS_ERROR_STATUS);
				}
			}
			else if (String.Equals("SYSTEM", userResponse))
			{
				// The system-PIN choice sends nothing to the server here; the warning page gets
				// the authenticator and carries on from there.
				java.util.Map parameters = new java.util.HashMap();
				parameters.put("authenticator", authenticator);
				Authentication.addPageToQueueHead(wiContext, "change_pin_warning", parameters);
				Authentication.redirectToNextAuthPage(wiContext);
				response = new ActionState(false);
			}
			else
			{
				response = new ActionState(PIN_NOT_CHANGED_STATUS);
			}
			return response;
		}

		[JavaFlags(4)]
		public override void doShowFormActions()
		{
		    welcomeControl.setTitle (wiContext.getString ("ScreenTitleChangePIN"));
			welcomeControl.setBody(wiContext.getString("PINEither"));
			// The form posts back to this same page, where doPostAction handles it.
			layoutControl.formAction = "postback";
		}

		[JavaFlags(4)]
		public override System.String getBrowserPageTitleKey()
		{
			System.String result = "BrowserTitleChangePIN";
			return result;
		}
	}
}
