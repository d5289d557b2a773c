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
using com.obrotro.wi.controlutils;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;

namespace com.obrotro.wi.pages.auth
{
    public class Explicit : StandardPage
    {
        public Explicit(WIContext wiContext)
			: base(wiContext)
		{
		}


        /*protected*/ public override bool performImp()
        {
            StatusMessage msg = performInternal();
            if (msg != null)
            {
                UIUtils.HandleLoginFailedMessage(wiContext, msg);
            }

            //done, no need for further processing - the result message is already handled
            return false;
        }


        /// <summary>
        /// Perform the actual logic. To avoid repeating the same code blocks for failed logins
        /// over and over again, the logic has been extracted out to a method to
        /// return the result as a StatusMessage
        /// </summary>
        public virtual StatusMessage performInternal()
        {
            AuthenticationConfiguration aconfig = wiContext.getConfiguration().getAuthenticationConfiguration();

            // Only a WIAuthPoint can say whether explicit login is enabled; any other auth point
            // is refused outright.
            if (aconfig.getAuthPoint() is WIAuthPoint)
            {
                WIAuthPoint aspoint = (WIAuthPoint)aconfig.getAuthPoint();
                bool enabled = aspoint.isAuthMethodEnabled(WIAuthType.EXPLICIT);
                if (!enabled)
                {
                    return new StatusMessage(MessageType.ERROR, "NoExplicitLogin");
                }
            }
            else
            {
                // We cannot detarmine if this method is allowed, as the auth point isn't a basic one.
                // Send an error.
                return new StatusMessage(MessageType.ERROR, "NoExplicitLogin");
            }
            java.util.Map h = (java.util.Map) Authentication.getAuthenticationState(wiContext.getWebAbstraction()).getParameters();
            AccessToken credentials = (AccessToken) h.get("AccessToken");
         
            ExplicitAuth explicitauth = (ExplicitAuth) h.get("ExplicitAuth");
            String userName = (String) h.get("user");

            // If in Password Integration mode, we need to intercept the password
            // that was entered on the Challenge page
            string challengePassword = (string)h.get("passwordFromChallenge");
            // The challenge password is removed straight away so it is used for at most one login
            // attempt, even if validation fails.
            h.remove("passwordFromChallenge");
                    if (TwoFactorAuth.isPasswordIntegrationEnabled(wiContext.getConfiguration()) && challengePassword != null)
            {
                // A token of another type makes the cast throw InvalidCastException; the
                // ArgumentException below is reached only when the token is null.
                ChangeablePasswordBasedAccessToken token = (ChangeablePasswordBasedAccessToken)credentials;
                if (token != null)
                {
                    token.setSecret(challengePassword);
                }
                else
                {
                    throw new ArgumentException("explicit.aspx/jsp requires a PasswordBasedToken in Password Integration mode.");
                }
            }

			java.util.List webPNList = DisasterRecoveryUtils.getWebPNs(wiContext);
			AccessTokenValidity validity = null;
			WIConfiguration c = wiContext.getConfiguration();
            WebPN webPN = null;

			// Try each WebPN in order. An unavailable source moves on to the next one, an I/O
			// error ends the login, and any result stops the loop. If every source is unavailable,
			// validity stays null.
			for (int i = 0; i < webPNList.size(); i++)
			{
				webPN = (WebPN) webPNList.get(i);

				try
				{
					// Account-info validation needs a SIDBasedToken and is only used on the first
					// WebPN; fallback servers check expiry only.
					if (i == 0 && c.isRoamingUserEnabled())
					{
						validity = Authentication.validateAccessTokenWithAccountInfo(c, webPN, (SIDBasedToken)credentials);
					}
					else
					{
						validity = Authentication.validateAccessTokenWithExpiry(c, webPN, credentials);
					}
				}
				catch (SourceUnavailableException) // read-only source
				{
					// If we have another WebPN in our queue, that will be used, crack on.
					continue;
				}
				catch (SourceIOException) // generic other error - change userid/domain/password wrongly
				{
					// This gives a StatusMessage with no explicit type, unlike the typed error
					// messages above.
					return new StatusMessage("GeneralCredentialsFailure");
				}
				// Otherwise we did handle this...
				break;
			}

            if (validity == null)
            {
                return new StatusMessage("GeneralCredentialsFailure");
            }
            else
            {

				// The password change policy decides both the expired-password path and whether
				// the expiry warning is shown.
				AllowChangePassword changeableChoice = explicitauth.getPasswordChangePolicy();

				if (validity.getValidationResult().isSuccess())
				{
					// At this stage the ICA file is still generated, post authentication, however
					// the webface session now exists, therefore it's possible to store these parameters
					// on the session rather than having to deal with POSTed HTML here.
					LaunchUtilities.transferLaunchDataToSession(wiContext);

					//If in Password Integration mode, set the new user password that was entered on the Challenge page
					if (TwoFactorAuth.isPasswordIntegrationEnabled(wiContext.getConfiguration()) && challengePassword != null)
					{
						PasswordCache passwordAuthenticator = (PasswordCache) h.get("authenticator");
						try
						{
							if (passwordAuthenticator != null)
							{
								passwordAuthenticator.setPassword(userName, challengePassword);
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
                   
					Authentication.getAuthenticationState(wiContext.getWebAbstraction()).setAuthenticated(credentials);
                 
					// The WebPN kept here is the one that succeeded, so later requests stay on
					// that server.
					DisasterRecoveryUtils.setWebPN(wiContext, webPN);

					UserContext uc = SessionUtils.createNewUserContext(wiContext);
					// A null user context means the session could not be set up, so login fails
					// even though the credentials were valid.
					if (uc == null)
					{
						return new StatusMessage(MessageType.ERROR, "GeneralCredentialsFailure");
					}

					//Cleanup
					if (h.get("authenticator") is ISecurIDAuthenticator)
					{
						ISecurIDAuthenticator securId = (ISecurIDAuthenticator) h.get("authenticator");
						if (securId != null)
						{
							securId.Dispose();
						}
					}

					// If we already had a wizard in progress then jump back in there
					Include.setNextPageToWizardIfRequired(wiContext);
        
                    //If the Password Change policy is set to always and the warn policy is set to 
                    //either always or within 'X' days then insert the page into the page queue
					PasswordExpiryWarningPolicy warnpolicy = explicitauth.getPasswordExpiryWarnPolicy();
					// The warning page is queued only when changing is always allowed, because the
					// warning offers a change. Reconnect at login is turned off so the warning is
					// not skipped.
					if (changeableChoice == AllowChangePassword.ALWAYS && warnpolicy.isUserNotificationRequired(validity))
					{
                        PageHistory.addToPostLoginPages(wiContext.getWebAbstraction(), Constants.PAGE_PASSWORD_EXPIRY_WARN);
                        PasswordExpiryWarningUtils.setDaysUntilExpiry(wiContext, validity.getDaysUntilPasswordExpiry());
                        wiContext.getWebAbstraction().setSessionAttribute("CTX_ReconnectAtLogin", java.lang.Boolean.FALSE);
					}
					wiContext.getWebAbstraction().clientRedirectToUrl(Authentication.getAuthenticationState(wiContext.getWebAbstraction()).getCurrentPage());
				}
				else
				{
					if (AccessTokenValidationResult.FAILED_SECRET_EXPIRED.Equals(validity.getValidationResult()))
					{
						bool doTheChange = (AllowChangePassword.ALWAYS.Equals(changeableChoice) ||
							AllowChangePassword.EXPIRED_ONLY.Equals(changeableChoice));

						if (doTheChange)
						{
							// Add details needed by the password change page
							h.put("WebPN", webPN);
							// The change password page reads this WebPN to send the change to the
							// server that reported the expiry.
							Authentication.addPageToQueueHead(wiContext, "changepassword", h);
							Authentication.redirectToNextAuthPage(wiContext);
							return null;
						}
						else
						{
							return new StatusMessage("CredentialsMustChange");
						}
					}
					else if (AccessTokenValidationResult.FAILED_NOT_LICENSED.Equals(validity.getValidationResult()))
					{
						return new StatusMessage("NotLicensed");
					}
					else if (TwoFactorAuth.isPasswordIntegrationEnabled(wiContext.getConfiguration()) &&
						AccessTokenValidationResult.FAILED.Equals(validity.getValidationResult()))
					{
						// Send the user to the password challenge page
						Authentication.addPageToQueueHead(wiContext, "explicit", h);
						// Queue heads are pushed in reverse, so the challenge page runs first and
						// explicit login runs again after it.
						Authentication.addPageToQueueHead(wiContext, "password_challenge", h);
						Authentication.redirectToNextAuthPage(wiContext);
						return null;
					}
					else
					{
						//If HideAccountLockedDisabledErrors is enabled, display generic authentication failure
						//message if authentication failed because of AccountLockedOut or AccountDisabled errors.
						if (wiContext.getConfiguration().getAuthenticationConfiguration().getHideAccountLockedDisabledErrors())
						{
							// Disabled and locked-out accounts are reported as a plain failure so
							// the message does not reveal the account state.
							if (AccessTokenValidationResult.FAILED_ACCOUNT_DISABLED.Equals(validity.getValidationResult()) ||
								AccessTokenValidationResult.FAILED_ACCOUNT_LOCKED_OUT.Equals(validity.getValidationResult()))
							{
								return new StatusMessage(Utils.getAuthErrorMessageKey(AccessTokenValidationResult.FAILED));
							}
						}
						return new StatusMessage(Utils.getAuthErrorMessageKey(validity.getValidationResult()));
					}
				}
				//All is well, commit the state
				wiContext.getUserEnvironmentAdaptor().commitState();
				wiContext.getUserEnvironmentAdaptor().destroy();
			}
            return null;
        }
    }
}
