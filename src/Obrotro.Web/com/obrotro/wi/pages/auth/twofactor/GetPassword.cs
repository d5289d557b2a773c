/*
 * When password integration is configured, makes sure the login's password-based access token
 * holds a password before the login continues. performImp reads the "AccessToken", "authenticator"
 * and "user" entries from the authentication state's parameters. If the token has no password, it
 * asks the PasswordCache stored as "authenticator" for one. A password that is found becomes the
 * token's secret and the login moves on; otherwise a "password_challenge" page is queued and the
 * browser is redirected with a message explaining why.
 */
using com.ms.vjsharp.cor;
using System;
using System.IO;
using com.obrotro.authentication.tokens;
using com.obrotro.authentication.web;
using com.obrotro.authenticators;
using com.obrotro.wing;
using com.obrotro.wi;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;

namespace com.obrotro.wi.pages.auth.twofactor
{
	public class GetPassword:StandardPage
	{
        public GetPassword(WIContext wiContext) : base(wiContext)
		{
		}
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		public override bool performImp()
		{
			if (TwoFactorAuth.isPasswordIntegrationEnabled(wiContext.getConfiguration()))
			{
				WebAbstraction ia = wiContext.getWebAbstraction();
				AuthenticationState state = Authentication.getAuthenticationState(ia);
				java.util.Map extraState = (java.util.Map) state.getParameters();
				AccessToken globalToken = (AccessToken) extraState.get("AccessToken");
				PasswordBasedToken apToken = (PasswordBasedToken) globalToken;
				// A missing token throws IllegalArgumentException below; a token that already has
				// a password skips the lookup.
				if (apToken != null)
				{
					if (apToken.getPassword() == null || apToken.getPassword().Length < 1)
					{
						MessageType msgType2 = null;
						System.String messageKey = "";
						System.String password = "";
						try
						{
							PasswordCache authenticator = (PasswordCache) extraState.get("authenticator");
							System.String user = ((System.String) extraState.get("user"));
							if (authenticator != null)
							{
								password = authenticator.getPassword(user);
							}
							else
							{
								// Thrown here so that a missing cache takes the same catch path as
								// a failed lookup and ends with the lookup-failure warning.
								throw new AuthenticatorInitializationException("RSAGetPasswordFailed");
							}
							// A null or empty cached password is treated as a first-time case:
							// INFORMATION with PasswordChallengeReasonFirstTime.
							if (password == null || password.Length < 1)
							{
								password = "";
								msgType2 = com.obrotro.wing.MessageType.INFORMATION;
								messageKey = "PasswordChallengeReasonFirstTime";
							}
						}
						catch (AuthenticatorInitializationException aie)
						{
							wiContext.log(com.obrotro.wing.MessageType.ERROR, aie.getMessage());
							password = "";
							msgType2 = com.obrotro.wing.MessageType.WARNING;
							messageKey = "PasswordChallengeReasonLookupFailure";
						}
						
						if (password.Length < 1)
						{
							// The challenge page is queued and the current page marked completed
							// before the redirect to getCurrentPage(), with the message type and
							// key appended by UIUtils.getMessageQueryStr.
							Authentication.addPageToQueueHead(wiContext, "password_challenge", extraState);
							state.pageCompleted();
							ia.clientRedirectToUrl(state.getCurrentPage() + UIUtils.getMessageQueryStr(msgType2, messageKey));
							return false;
						}
						else
						{
							ChangeablePasswordBasedAccessToken changePasswordToken = (ChangeablePasswordBasedAccessToken) globalToken;
							if (changePasswordToken != null)
							{
								changePasswordToken.setSecret(password);
							}
						}
					}
				}
				else
				{
					throw new java.lang.IllegalArgumentException("get_password.aspx requires a PasswordBasedToken.");
				}
				// The password is known now (the challenge redirect has returned above).
				Authentication.redirectToNextAuthPage(wiContext);
			}
			else
			{
				throw new java.lang.IllegalArgumentException("get_password.aspx requires that password integration is configured.");
			}
			// Every path that does not throw returns false.
			bool result = false;
			return result;
		}
	}
}
