/*
 * Signs a visitor in as a guest, but only when the configured auth point is a WIAuthPoint with
 * anonymous login enabled. It records a GuestToken as the authenticated state, builds a user
 * context, moves launch data into the session and redirects to the current auth page. Failures
 * come back as status messages.
 */
using System;
using com.obrotro.authentication.tokens;
using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using com.obrotro.wi.util;
using com.obrotro.wing;
using com.obrotro.wing.webpn;

namespace com.obrotro.wi.pages.auth
{
	public class Anonymous:AbstractAuthLayout
	{
		public Anonymous(WIContext wiContext):base(wiContext)
		{}

		// ---------------------------------------------------------------------------------------------
		/// <exception cref="java.io.IOException"/>
		public override ActionState performInternal()
		{
			// get anon configuration
			AuthenticationConfiguration ac = wiContext.getConfiguration().getAuthenticationConfiguration();
			if (ac.getAuthPoint() is WIAuthPoint)
			{
				WIAuthPoint waa = (WIAuthPoint) ac.getAuthPoint();
				if (waa.isAuthMethodEnabled(WIAuthType.ANONYMOUS))
				{
					// mark the state as authenticated
					Authentication.getAuthenticationState(wiContext.getWebAbstraction()).setAuthenticated(new GuestToken());

					// create a new user context once authenticated
					UserContext usrContext = SessionUtils.createNewUserContext(wiContext);
					// A null user context arrives after the guest token was already recorded, so
					// the page reports a generic credentials failure instead of redirecting.
					if (usrContext == null)
					{
						return new ActionState(new StatusMessage("GeneralCredentialsFailure"));
					}

					LaunchUtilities.transferLaunchDataToSession(wiContext);
					// move to next page and go
					Include.setNextPageToWizardIfRequired(wiContext);
					Authentication.redirectToCurrentAuthPage(wiContext);
				}
				else
				{
					return new ActionState(new StatusMessage("NoAnonymousLogin"));
				}
			}
			// Reached after the redirect above and when the auth point is not a WIAuthPoint; the
			// page itself renders nothing in either case.
			return new ActionState(false);
		}

		// ---------------------------------------------------------------------------------------------
		public override String getBrowserPageTitleKey()
		{
			string retVal = "BrowserTitleAnonymous";
			return retVal;
		}
	}
}
