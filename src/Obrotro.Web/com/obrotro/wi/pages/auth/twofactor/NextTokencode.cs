/*
 * Asks the user for a further tokencode and checks it with the RADIUS or SecurID authenticator.
 * doPostAction rejects a missing or blank entry with a feedback message and otherwise passes the
 * trimmed code to doRadiusAuth or doSecurIDAuth. When password integration is enabled, a SecurID
 * success queues a "get_password" step with the same page parameters. Cancel returns
 * GENERAL_CREDENTIALS_FAILURE_STATUS after disposing a SecurID authenticator.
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
	public class NextTokencode:AbstractTwoFactorAuthLayout
	{
		[JavaFlags(4)]
		public DialogPageControl viewControl;
        public NextTokencode(WIContext wiContext):base(wiContext)
		{
			viewControl = new DialogPageControl();
			wiContext.getWebAbstraction().setRequestContextAttribute(VAL_VIEW_CONTROL, viewControl);
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override ActionState doPostAction(System.Object authenticator, java.util.Map parameters, bool isOK)
		{
			ActionState response = null;
			if (isOK)
			{
				System.String tokencode = wiContext.getWebAbstraction().getFormParameter("tokencode");
				// Whitespace-only input counts as empty, so "  " gets MustEnterTokencode.
				if (tokencode != null && !String.Equals(tokencode.Trim(), ""))
				{
					if (authenticator is com.obrotro.authenticators.IRADIUSAuthenticator)
					{
						response = this.doRadiusAuth((com.obrotro.authenticators.IRADIUSAuthenticator) authenticator, tokencode);
					}
					else if (Features.isSecurIDSupported() && (authenticator is com.obrotro.authenticators.ISecurIDAuthenticator))
					{
						response = this.doSecurIDAuth((com.obrotro.authenticators.ISecurIDAuthenticator) authenticator, tokencode, parameters);
					}
					else
					{
						throw new java.lang.IllegalArgumentException("Must be passed either a RADIUS or SecurID Authenticator");
					}
				}
				else
				{
					this.setFeedback(com.obrotro.wing.MessageType.ERROR, "MustEnterTokencode");
					response = new ActionState(true);
				}
			}
			else
			{
				// Only a SecurID authenticator is disposed; a RADIUS authenticator gets no reply
				// on cancel.
				if (Features.isSecurIDSupported() && (authenticator is com.obrotro.authenticators.ISecurIDAuthenticator))
				{
					((com.obrotro.authenticators.ISecurIDAuthenticator) authenticator).Dispose();
				}
				response = new ActionState(GENERAL_CREDENTIALS_FAILURE_STATUS);
			}
			return response;
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		public override void doShowFormActions()
		{
		    welcomeControl.setTitle (wiContext.getString ("ScreenTitleNextToken"));
			welcomeControl.setBody(wiContext.getString("NextTokenText2"));
			layoutControl.formAction = "postback";
		}

		[JavaFlags(4)]
		public override System.String getBrowserPageTitleKey()
		{
			System.String result = "BrowserTitleNextTokencode";
			return result;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private ActionState doSecurIDAuth(com.obrotro.authenticators.ISecurIDAuthenticator authenticator, System.String tokencode, java.util.Map parameters)
		{
			ActionState response = null;
			// Starts as "FAILED", so a null authenticator falls to INVALID_CREDENTIALS_STATUS
			// without any call.
			System.String authResults = "FAILED";
			if (authenticator != null)
			{
				authResults = authenticator.NextTokencode(tokencode.Trim());
			}
			// The comparison is case-sensitive; only exactly "SUCCESS" continues the login.
			if (String.Equals("SUCCESS", authResults))
			{
				com.obrotro.authentication.web.AuthenticationState state = Authentication.getAuthenticationState(wiContext.getWebAbstraction());
				if (TwoFactorAuth.isPasswordIntegrationEnabled(wiContext.getConfiguration()))
				{
					// get_password is queued on the authentication state, with the parameters this
					// page received, before the forward.
					state.addPageToQueueHead("get_password", parameters);
				}
				// Success here forwards, while the RADIUS success path redirects.
				Authentication.forwardToNextAuthPage(wiContext);
				response = new ActionState(false);
			}
			else
			{
				response = new ActionState(INVALID_CREDENTIALS_STATUS);
			}
			return response;
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		private ActionState doRadiusAuth(com.obrotro.authenticators.IRADIUSAuthenticator authenticator, System.String tokencode)
		{
			ActionState response = null;
			System.String result = authenticator.authenticate(tokencode.Trim());
			// There are three outcomes: RET_SUCCESS continues, RET_FAILED gives
			// GENERAL_RADIUS_ERROR_STATUS, and any other reply gives INVALID_CREDENTIALS_STATUS.
			if (String.Equals(com.obrotro.authenticators.RADIUSAuthenticator.RET_SUCCESS, result, StringComparison.OrdinalIgnoreCase))
			{
				// The RADIUS path queues no get_password step before moving on.
				Authentication.redirectToNextAuthPage(wiContext);
				response = new ActionState(false);
			}
			else if (String.Equals(com.obrotro.authenticators.RADIUSAuthenticator.RET_FAILED, result, StringComparison.OrdinalIgnoreCase))
			{
				response = new ActionState(GENERAL_RADIUS_ERROR_STATUS);
			}
			else
			{
				response = new ActionState(INVALID_CREDENTIALS_STATUS);
			}
			return response;
		}
	}
}
