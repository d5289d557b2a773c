using System;
using com.obrotro.authentication.tokens;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using com.obrotro.wing;
using com.obrotro.wing.util;

namespace com.obrotro.wi.pages.auth.age
{
	/// <summary>
	/// Asks for the password on a gateway sign-in and stores it as the secret of the token passed
	/// over by the gateway.
	/// </summary>
	public class Password:StandardLayout
	{
		public DialogPageControl viewControl;

		public Password(WIContext wiContext):base(wiContext)
		{
			viewControl = new DialogPageControl();
			wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
		}

		// ---------------------------------------------------------------------------------------------
		/// <exception cref="java.io.IOException"/>
		public override bool performImp()
		{
			WebAbstraction web = wiContext.getWebAbstraction();

			// if ge integration points isnt turned on then go no further
			if (!AGEUtilities.isAGEIntegrationEnabled(wiContext))
			{
				UIUtils.HandleLoginFailedMessage(wiContext, MessageType.ERROR, "NoAGELogin");
				return false;
			}

			if (web.isPostRequest())
			{
				// Unlike the user page, the submit mode is compared case-sensitively here.
				if ("ok".Equals(web.getFormParameter("submitMode")))
				{
					// get page parameters
					java.util.Map parameters = (java.util.Map) Authentication.getAuthenticationState(web).getParameters();

					// access token and AGE conditions found
					ChangeablePasswordBasedAccessToken cpbToken = (ChangeablePasswordBasedAccessToken) parameters.get("access_token");
					string responseToChallenge = web.getFormParameter("PASSWORD_CHALLENGE");

					// if no validation issues
					if (responseToChallenge != null && !Strings.hasControlChars(responseToChallenge) && cpbToken != null)
					{
						// set the new password and go
						cpbToken.setSecret(responseToChallenge);
						Authentication.forwardToNextAuthPage(wiContext);
						return false;
					}
				}

				// abandon session as there was a security related exception
				web.abandonSession();
				web.setResponseStatus(WebAbstraction.SC_UNAUTHORIZED);
				web.writeToResponse(wiContext.getString("AGEAuthenticationError"));
				return false;
			}

			// set the title
			welcomeControl.setTitle(wiContext.getString("ScreenTitlePasswordChallenge"));
			welcomeControl.setBody(wiContext.getString("PasswordChallengeText2"));

			// post back action for layout form
			layoutControl.formAction = "postback";

			return true;
		}

		// ---------------------------------------------------------------------------------------------
		public override string getBrowserPageTitleKey()
		{
			string retVal = "BrowserTitlePasswordChallenge";
			return retVal;
		}
	}
}
