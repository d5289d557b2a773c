/*
 * Runs the change-password page: a GET renders the form or a confirmation view, and a POST either
 * submits the change or moves the user on. Before either, checkUserAllowedToChangePassword can
 * redirect away and stop the request. A submission goes from attemptChangePassword through input
 * checks to changePassword and doChangePassword. It ends in a client redirect back to this page,
 * either with an error message or, on success, after setting the CHANGE_PASSWORD_CONFIRM session
 * flag so the next GET shows only the confirmation. The FROM_ACCOUNT_SETTINGS session flag is
 * carried through these redirects so redirectToNextPage can return to account settings instead of
 * the app list.
 */
using System;
using com.obrotro.authentication.tokens;
using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using com.obrotro.wing;
using com.obrotro.wing.types;
using com.obrotro.wing.util;
using com.obrotro.wing.webpn;
using com.ms.vjsharp.lang;

namespace com.obrotro.wi.pages.site
{

	public class ChangePassword : StandardLayout
	{
		/// <summary>
		/// Published as the "viewControl" request attribute in the constructor; the GET branch of
		/// performImp switches it to confirm-only mode after a successful change.
		/// </summary>
		public ChangePasswordPageControl viewControl;

		public const string FROM_ACCOUNT_SETTINGS = "fromAccountSettings";
		public const string CHANGE_PASSWORD_CONFIRM = "changePasswordConfirm";

		public ChangePassword(WIContext wiContext) : base(wiContext)
		{
			viewControl = new ChangePasswordPageControl();
			wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
		}

		public override bool performImp()
		{
			WebAbstraction web = wiContext.getWebAbstraction();

			// When this returns false a redirect or logout has already been issued, so the page
			// must not render.
			if (!checkUserAllowedToChangePassword())
			{
				return false;
			}

			if (web.isPostRequest())
			{
				// Matched case-insensitively: "ok" submits the form, and anything else, including
				// "confirm" from the confirmation view, leaves the page.
				string action = web.getFormParameter("submitMode");
				if (StringImpl.equalsIgnoreCase("ok", action))
				{
					attemptChangePassword(web);
				}
				else
				{
					if (StringImpl.equalsIgnoreCase("confirm", action))
					{
						// Clearing the flag here means a later GET shows the normal form again
						// rather than the confirmation.
						web.setSessionAttribute(CHANGE_PASSWORD_CONFIRM, null);
					}

					// Error was encountered, save current page to original page  session variable
					PageHistory.getCurrentPageURL(web, true);
					redirectToNextPage();
				}
				// Every POST returns false because each branch ends in a client redirect, so
				// nothing is rendered.
				return false;
			}
			else
			{
				// Copied from the query string on every GET, so the flag reflects only the latest
				// request; handleError and redirectOnSuccess re-append FromAccountSettings=yes to
				// keep it across their redirects.
				web.setSessionAttribute(FROM_ACCOUNT_SETTINGS, web.getQueryStringParameter("FromAccountSettings"));

				layoutControl.formAction = "postback";

				recordCurrentPageURL();

				if (StringImpl.Equals("True", web.getSessionAttribute(CHANGE_PASSWORD_CONFIRM)))
				{
					viewControl.setConfirmOnly(true);
				}
				else
				{
					// The change-password navigation entry is hidden unless a direct launch is in
					// use or an expiry warning applies.
					if (!LaunchUtilities.getDirectLaunchModeInUse(wiContext) && !PasswordExpiryWarningUtils.warnUser(wiContext))
					{
						navControl.setAllowChangePassword(false);
					}
					welcomeControl.setBody(wiContext.getString("ChangePassword3"));
				}
				welcomeControl.setTitle(wiContext.getString("ScreenTitleChangePassword"));

				return true;
			}
		}

		protected internal virtual void attemptChangePassword(WebAbstraction web)
		{
			string passwordOld = web.getFormParameter("password");
			string passwordNew = web.getFormParameter("passwordNew");
			string passwordConfirm = web.getFormParameter("passwordConfirm");

			// A control character in any of the three fields fails the whole attempt before the
			// server is contacted.
			if (Strings.hasControlChars(passwordOld) || Strings.hasControlChars(passwordNew) || Strings.hasControlChars(passwordConfirm))
			{
				handleError(MessageType.ERROR, "ChangePasswordFailed");
				return;
			}
			if (TwoFactorAuth.isPasswordIntegrationEnabled(wiContext.getConfiguration()))
			{
				// With two-factor password integration the new password must be 1 to 127
				// characters long, so an empty field fails here rather than at the server.
				if (StringImpl.length(passwordNew) < 1 || StringImpl.length(passwordNew) > 127)
				{
					handleError(MessageType.ERROR, "InvalidPasswordChallengeResponse");
					return;
				}
			}

			if (StringImpl.equals(passwordNew, passwordConfirm))
			{
				AccessToken credentials = getCredentials();
				if (credentials == null)
				{
					throw new java.lang.NullPointerException("Credentials must not be null");
				}
				changePassword(web, credentials, passwordOld, passwordNew);
			}
			else
			{
				handleError(MessageType.ERROR, "ChangePasswordConfirmDifferent");
			}
		}

		public virtual void changePassword(WebAbstraction web, AccessToken credentials, string passwordOld, string passwordNew)
		{
			WebPN webPN = DisasterRecoveryUtils.getWebPN(wiContext);
			try
			{
				// Only a successful change clears the flag; redirectOnSuccess has already read it
				// and put it into the redirect URL, and the following GET restores it from there.
				if (doChangePassword(webPN, credentials, passwordOld, passwordNew))
				{
					web.setSessionAttribute(FROM_ACCOUNT_SETTINGS, null);
				}
			}
			catch (SourceUnavailableException e)
			{
				// doChangePassword rethrows this exception, so server unavailability ends as the
				// generic failure message.
				handleError(MessageType.ERROR, "ChangePasswordFailed");
			}
		}

		public override string getBrowserPageTitleKey()
		{
			return "BrowserTitleChangePassword";
		}

		public virtual void redirectToNextPage()
		{
			WebAbstraction web = wiContext.getWebAbstraction();

			// A user whose password has expired cannot continue, so they are logged out with a
			// message instead.
			if (Authentication.hasPasswordExpired(wiContext.getWebAbstraction()))
			{
				UIUtils.handleLogout(wiContext, MessageType.ERROR, "CredentialsMustChange");
			}
			else
			{
				if (StringImpl.Equals("yes", web.getSessionAttribute(FROM_ACCOUNT_SETTINGS)))
				{
					web.clientRedirectToUrl(Constants.PAGE_ACCOUNT_SETTINGS);
				}
				else
				{
					web.clientRedirectToUrl(Constants.PAGE_APPLIST);
				}
				// Cleared after use so a later visit without the parameter does not return to
				// account settings.
				web.setSessionAttribute(FROM_ACCOUNT_SETTINGS, null);
			}
		}

		public virtual bool checkUserAllowedToChangePassword()
		{
			WebAbstraction web = wiContext.getWebAbstraction();
			AuthenticationConfiguration authenticationConfiguration = wiContext.getConfiguration().getAuthenticationConfiguration();
			// Only a WIAuthPoint is checked; any other auth point falls through and allows the
			// page.
			if (authenticationConfiguration.getAuthPoint() is WIAuthPoint)
			{
				WIAuthPoint authPoint = (WIAuthPoint) authenticationConfiguration.getAuthPoint();
				ExplicitAuth explicitAuth = (ExplicitAuth) authPoint.getAuthMethod(WIAuthType.EXPLICIT);
				if (explicitAuth != null && Authentication.isExplicitUser(wiContext.getUserEnvironmentAdaptor()))
				{
					// With two-factor password integration, changing the password here is refused
					// whatever canChangePassword says.
					if (TwoFactorAuth.isPasswordIntegrationEnabled(wiContext.getConfiguration()))
					{
						if (Authentication.hasPasswordExpired(web))
						{
							UIUtils.handleLogout(wiContext, MessageType.ERROR, "CredentialsMustChange");
						}
						else
						{
							web.clientRedirectToUrl(Constants.PAGE_APPLIST);
						}
						return false;
					}

					AllowChangePassword allowChangePassword = Authentication.canChangePassword(wiContext);
					// EXPIRED_ONLY passes this check but is narrowed below to users whose password
					// has expired; any other value is refused.
					bool allowed = allowChangePassword == AllowChangePassword.ALWAYS || allowChangePassword == AllowChangePassword.EXPIRED_ONLY;
					if (!allowed)
					{
						if (Authentication.hasPasswordExpired(web))
						{
							UIUtils.handleLogout(wiContext, MessageType.ERROR, "CredentialsMustChange");
						}
						else
						{
							web.clientRedirectToUrl(Constants.PAGE_APPLIST);
						}
						return false;
					}
					else if (allowChangePassword == AllowChangePassword.EXPIRED_ONLY && !Authentication.hasPasswordExpired(web))
					{
						web.clientRedirectToUrl(Constants.PAGE_APPLIST);
						return false;
					}
				}
				else
				{
					// Reached when explicit auth is not configured or the user did not sign in
					// explicitly.
					web.clientRedirectToUrl(Constants.PAGE_APPLIST);
					return false;
				}
			}
			return true;
		}

		public virtual AccessToken getCredentials()
		{
			AccessToken accessToken = Authentication.getPrimaryAccessToken(wiContext.getWebAbstraction());
			return accessToken;
		}

		protected internal virtual bool doChangePassword(WebPN webPN, AccessToken credentials, string passwordOld, string passwordNew)
		{
			bool result = false;

			// Starts as UNKNOWN_FAILURE so that a SourceIOException, which leaves it unchanged,
			// ends in the generic ChangePasswordFailed message.
			ChangePasswordResult resultEnum = ChangePasswordResult.UNKNOWN_FAILURE;

			try
			{
				resultEnum = webPN.changePassword(credentials, passwordOld, passwordNew);
			}
			catch (SourceUnavailableException)
			{
				// Rethrown so changePassword handles unavailability itself.
				throw;
			}
			catch (SourceIOException e)
			{
			}

			if (resultEnum == ChangePasswordResult.SUCCESS)
			{
				// On success the result comes from redirectOnSuccess, which returns true; each
				// failure outcome returns false after redirecting with its own message.
				result = redirectOnSuccess(wiContext, credentials, passwordNew, webPN);
			}
			else if (resultEnum == ChangePasswordResult.USER_OR_OLD_INVALID)
			{
				handleError(MessageType.ERROR, ("ChangePasswordOldInvalid"));
			}
			else if (resultEnum == ChangePasswordResult.NEW_INVALID)
			{
				handleError(MessageType.ERROR, ("ChangePasswordNewInvalid"));
			}
			else
			{
				handleError(MessageType.ERROR, ("ChangePasswordFailed"));
			}

			return result;
		}

		public virtual bool redirectOnSuccess(WIContext wiContext, AccessToken credentials, string passwordNew, WebPN webPN)
		{
			WebAbstraction web = wiContext.getWebAbstraction();

			PasswordExpiryWarningUtils.clearExpiry(wiContext);

			// Transition is most is set to SUCCESS, We need to save Current Page to Original Page
			PageHistory.getCurrentPageURL(web, true);

			// Read by the GET branch of performImp after the redirect below, which then shows only
			// the confirmation.
			web.setSessionAttribute(CHANGE_PASSWORD_CONFIRM, "True");

			if (StringImpl.Equals("yes", web.getSessionAttribute(FROM_ACCOUNT_SETTINGS)))
			{
				web.clientRedirectToUrl(Constants.PAGE_CHANGE_PASSWD + "?" + "FromAccountSettings" + "=" + "yes");
			}
			else
			{
				web.clientRedirectToUrl(Constants.PAGE_CHANGE_PASSWD);
			}
			return true;
		}

		protected internal virtual void handleError(MessageType msgType, string displayMsgKey)
		{
			WebAbstraction web = wiContext.getWebAbstraction();
			// Redirects back to this page with the message key; appending FromAccountSettings=yes
			// keeps the origin flag, which the GET branch would otherwise reset from a query
			// string lacking it.
			string nextPageURL = UIUtils.getMessageRedirectUrl(wiContext, Constants.PAGE_CHANGE_PASSWD, msgType, displayMsgKey, null);
			if (StringImpl.Equals("yes", web.getSessionAttribute(FROM_ACCOUNT_SETTINGS)))
			{
				nextPageURL = nextPageURL + "&" + "FromAccountSettings" + "=" + "yes";
			}
			web.clientRedirectToUrl(nextPageURL);
		}

	}
}
