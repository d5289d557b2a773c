/*
 * Validates the access token that an earlier AGE step stored under access_token. It tries each
 * disaster-recovery WebPN source in order until one answers. On success it marks the session
 * authenticated, records the answering WebPN, builds a user context and redirects to the current
 * auth page. Any other outcome abandons the session and writes a 401 with the
 * AGEAuthenticationError text. performImp returns false on every path.
 */
using com.obrotro.authentication.tokens;
using com.obrotro.wi.config;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using com.obrotro.wi.util;
using com.obrotro.wing;
using com.obrotro.wing.webpn;

namespace com.obrotro.wi.pages.auth.age
{
	/// <summary>Validate the AGE generated Access Token</summary>
	public class Authenticate:StandardPage
	{
		// ---------------------------------------------------------------------------------------------
		public Authenticate(WIContext wiContext):base(wiContext)
		{}

		// ---------------------------------------------------------------------------------------------
		/// <exception cref="java.io.IOException"/>
		public override bool performImp()
		{
			WebAbstraction web = wiContext.getWebAbstraction();

			// get access token and page parameters
			java.util.Map parameters = (java.util.Map) Authentication.getAuthenticationState(web).getParameters();
			AccessToken accessToken = (AccessToken) parameters.get("access_token");

			// access token and AGE conditions found
			if (accessToken != null)
			{
				// do validation
				java.util.List webPNs = DisasterRecoveryUtils.getWebPNs(wiContext);
				AccessTokenValidity accessTokenValidity = null;
				WIConfiguration config = wiContext.getConfiguration();
				WebPN webPN = null;
				// An unavailable source moves on to the next one, while a SourceIOException fails
				// at once; the first answer stops the loop. For example, with three sources where
				// the first is unavailable, the second answers and webPN keeps it for setWebPN.
				for (int i = 0; i < webPNs.size(); i++)
				{
					try
					{
						webPN = (WebPN) webPNs.get(i);
						// first try with account info if roaming users are enabled
						if (i == 0 && config.isRoamingUserEnabled())
						{
							// Only the first source is asked with account info, and only when
							// roaming users are enabled; later sources use expiry validation.
							accessTokenValidity = Authentication.validateAccessTokenWithAccountInfo(config, webPN, (SIDBasedToken) accessToken);
						}
						else
						{
							accessTokenValidity = Authentication.validateAccessTokenWithExpiry(config, webPN, accessToken);
						}
						break;
					}
					catch (SourceUnavailableException)
					{
						continue;
					}
					catch (SourceIOException)
					{
						cleanUpAfterFailedAuth();
						return false;
					}
				}

				// Still null when the WebPN list is empty or every source was unavailable.
				if (accessTokenValidity == null)
				{
					cleanUpAfterFailedAuth();
					return false;
				}

				// validate access token?
				if (accessTokenValidity.getValidationResult().isSuccess())
				{
					// record validated access token in session
					Authentication.getAuthenticationState(wiContext.getWebAbstraction()).setAuthenticated(accessToken);

					// update disaster recovery state
					DisasterRecoveryUtils.setWebPN(wiContext, webPN);

					// create a new user context once authenticated
					UserContext usrContext = SessionUtils.createNewUserContext(wiContext);
					if (usrContext == null)
					{
						cleanUpAfterFailedAuth();
						return false;
					}

					// move to next page and go
					Include.setNextPageToWizardIfRequired(wiContext);
					Authentication.redirectToCurrentAuthPage(wiContext);
					return false;
				}
			}

			cleanUpAfterFailedAuth();
			return false;
		}

		// ---------------------------------------------------------------------------------------------
		/// <exception cref="java.io.IOException"/>
		private void cleanUpAfterFailedAuth()
		{
			// Abandoning the session discards an authenticated state already set before a user
			// context failure.
			wiContext.getWebAbstraction().abandonSession();
			wiContext.getWebAbstraction().setResponseStatus(WebAbstraction.SC_UNAUTHORIZED);
			wiContext.getWebAbstraction().writeToResponse(wiContext.getString("AGEAuthenticationError"));
		}
	}
}
