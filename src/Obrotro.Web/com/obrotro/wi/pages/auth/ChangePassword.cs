using System;
using System.Collections;

using com.obrotro.authenticators;
using com.obrotro.authentication.tokens;
using com.obrotro.authentication.web;
using com.obrotro.wing;
using com.obrotro.wing.types;
using com.obrotro.wing.webpn;

using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;

namespace com.obrotro.wi.pages.auth
{

	/// <summary>
	/// Auth-flow variant of the site password change page, reached when explicit login finds the
	/// password expired; it reads the token and the WebPN that Explicit stored in the
	/// authentication state parameters.
	/// </summary>
	public class ChangePassword : com.obrotro.wi.pages.site.ChangePassword
	{
		public ChangePassword(WIContext wiContext)
			: base(wiContext)
		{
		}

		/*protected*/ public override void redirectToNextPage()
		{
			// Leaving this page without finishing the change ends the login with a "credentials
			// must change" failure, not a return to another page.
			UIUtils.HandleLoginFailedMessage(wiContext, MessageType.ERROR, "CredentialsMustChange");
		}

		/*protected*/ public override bool checkUserAllowedToChangePassword()
		{
			// The expired-password flow has already checked the change policy before queueing this
			// page, so every user who reaches it may change.
			bool rc = true;
			return rc;
		}

		/*protected*/ public override AccessToken getCredentials()
		{
			java.util.Map h = (java.util.Map) Authentication.getAuthenticationState(wiContext.getWebAbstraction()).getParameters();

			// Put here by the explicit login page; the cast fails if the entry holds another type,
			// and a missing entry yields null.
			AccessToken credentials = (AccessToken) h.get("AccessToken");
			return credentials;
		}
		
		/*protected*/ public override void changePassword(WebAbstraction web, AccessToken credentials, String passwordOld, String passwordNew)
		{
			java.util.Map h = (java.util.Map) Authentication.getAuthenticationState(wiContext.getWebAbstraction()).getParameters();

			// The WebPN that answered the login is reused so the change goes to the same server
			// that reported the expiry.
			WebPN webPN = (WebPN) h.get("WebPN");

			try
			{
				doChangePassword(webPN, credentials, passwordOld, passwordNew);
			}
			catch (SourceUnavailableException) // read-only source
			{
				// A read-only source cannot take the change, and unlike login there is no fallback
				// to the next WebPN here.
				handleError(MessageType.ERROR, "ChangePasswordFailed");
			}
		}

		/*protected*/ public override bool redirectOnSuccess(WIContext wiContext, AccessToken credentials, String passwordNew, WebPN webPN)
		{
            if (wiContext.getConfiguration().isRoamingUserEnabled())
            {
                java.util.List walist = DisasterRecoveryUtils.getWebPNs(wiContext);
                // Account-info validation is only done against the first WebPN in the list,
                // matching the roaming-user check made at login.
                if (walist.indexOf(webPN) == 0)
                {
                    try
                    {
                        //Check with the WebPN object for the current DR status
                        AccessTokenValidity avalidity = Authentication.validateAccessTokenWithAccountInfo(wiContext.getConfiguration(), webPN,
                            (SIDBasedToken)credentials);
                        // A null result and a failed validation are treated the same, both ending
                        // with the general failure message.
                        if ((avalidity == null) || !avalidity.getValidationResult().isSuccess())
                        {
                            //LPC is broken, show a general error message.
                            handleError(MessageType.ERROR, "GeneralCredentialsFailure");
                            return false;
                        }
                    }
                    catch (SourceIOException)
                    {
                        //LPC is broken, show a general error message.
                        handleError(MessageType.ERROR, "GeneralCredentialsFailure");
                        return false;
                    }
                }
			}

			java.util.Map h = (java.util.Map) Authentication.getAuthenticationState(wiContext.getWebAbstraction()).getParameters();
			if (TwoFactorAuth.isPasswordIntegrationEnabled(wiContext.getConfiguration()))
			{
				// When no password cache is present, the failure is turned into the same exception
				// so both cases only log a warning and the change still completes.
				PasswordCache passwordAuthenticator = (PasswordCache)h.get("authenticator");
				String userName = (String)h.get("user");
				try
				{
					if (passwordAuthenticator != null)
					{
						passwordAuthenticator.setPassword(userName, passwordNew);
					}
					else
					{
						throw new AuthenticatorInitializationException("RSASetPasswordFailed");
					}
				}
				catch (AuthenticatorInitializationException e)
				{
					wiContext.log(MessageType.WARNING, e.Message);
				}
			}
			// Mark the user authenticated and pin the WebPN before the user context is created,
			// since session setup depends on both.
			Authentication.getAuthenticationState(wiContext.getWebAbstraction()).setAuthenticated(credentials);

			DisasterRecoveryUtils.setWebPN(wiContext, webPN);
			
			// Success..redirect to default page or explicitly specified page
			// Cannot redirect to explicit until the session has been set up
			if (SessionUtils.createNewUserContext(wiContext) == null)
			{
				handleError(MessageType.ERROR, "GeneralCredentialsFailure");
				return false;
			}

			Include.setNextPageToWizardIfRequired(wiContext);

			// Set up a session attribute to say that we came from ChangePassword.aspx
			// This is so the new SessionStateModule creates the handlers in the right order so
			// the reconnect is lost etc.
			wiContext.getWebAbstraction().setSessionAttribute(CHANGE_PASSWORD_CONFIRM, "True");

			// Set the flag to say we were not authenticated at login so we must re-authenticate next time
			PageHistory.addToPostLoginPages(wiContext.getWebAbstraction(), Constants.PAGE_CHANGE_PASSWD);
			
			/* 
			 * Launch data is transferred _after_ the authentication data, because transferring the launch
			 * data performs a _Client_ _Side_ redirect. Therefore, redirecting to another page, after
			 * transferring launch data, will cause conflicts as there will be two competing instructions
			 * to redirect. Currently there is no explicit exit to the method call:
			 * com.obrotro.wi.pageutils.Authentication#redirectToCurrentAuthPage()
			 */
			LaunchUtilities.transferLaunchDataToSession(wiContext);

			// This is the last step; launch data has already been moved to the session, so no
			// other redirect may follow it.
			Authentication.redirectToCurrentAuthPage(wiContext);
			return true;
		}
	}
}
