/*
 * Opens account self-service by collecting a user name and domain, plus a passcode when two-factor
 * auth is configured. It builds an access token against the explicit UDP auth settings and passes
 * it on through the authentication state parameters. GET renders a login-style form shaped by the
 * domain settings. POST checks the fields, then either sends errors back to this page or redirects
 * to the next queued auth page. An ErrorMessage parameter left in the map is shown once and
 * removed.
 */
using System;
using com.obrotro.authentication.tokens;
using com.obrotro.wi.accountselfservice;
using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using com.obrotro.wi.util;
using com.obrotro.wing;
using com.obrotro.wing.util;

namespace com.obrotro.wi.pages.auth
{
	public class AccountSSUser:AbstractAccountSSLayout
	{
		/// <summary>
		/// Published as the viewControl request attribute in the constructor, so the view reads the
		/// flags that processGet sets.
		/// </summary>
		public LoginPageControl viewControl;

		public AccountSSUser(WIContext wiContext):base(wiContext, false, false)
		{
			viewControl = new LoginPageControl();
			getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
		}

		// ---------------------------------------------------------------------------------------------
		/// <exception cref="java.io.IOException"/>
		public override ActionState performInternal()
		{
			WebAbstraction web = getWebAbstraction();

			// get udp auth configuration
			ExplicitUDPAuth udpAuth = null;
			AuthenticationConfiguration ac = wiContext.getConfiguration().getAuthenticationConfiguration();
			if (ac.getAuthPoint() is WIAuthPoint)
			{
				WIAuthPoint aa = (WIAuthPoint) ac.getAuthPoint();
				// udpAuth stays null unless the auth point is a WIAuthPoint, and processGet reads
				// its domain settings directly.
				udpAuth = (ExplicitUDPAuth) aa.getAuthMethod(WIAuthType.EXPLICIT);
			}

			TwoFactorAuthMethod method = TwoFactorAuth.getTwoFactorAuthMethod(udpAuth);

			// get passed parameters from previous pages
			java.util.Map parameters = (java.util.Map) Authentication.getAuthenticationState(web).getParameters();

			string txtError = (string) parameters.get("ErrorMessage");
			if (txtError != null)
			{
				setFeedback(MessageType.ERROR, txtError);
				// Removed after being shown so the same message does not reappear on the next
				// request.
				parameters.remove("ErrorMessage");
			}

			ActionState ret;
			if (web.isPostRequest())
			{
				ret = processPost(web, udpAuth, method);
			}
			else
			{
				ret = processGet(web, udpAuth, method);
			}
			return ret;
		}

		// ---------------------------------------------------------------------------------------------
		private ActionState processGet(WebAbstraction web, ExplicitUDPAuth udpAuth, TwoFactorAuthMethod twoFactorMethod)
		{
			welcomeControl.setTitle(wiContext.getString(getPageTitleKey()));
			welcomeControl.setBody(wiContext.getString("SelfServiceAccountWelcome"));

			layoutControl.formAction = "postback";

			// set passcode usage on view control
			viewControl.setShowPasscode(twoFactorMethod != null);

			// collection of domains configured
			int size = udpAuth.getDomainSelection().size();

			// determine if its the local domain and should not be displayed
			bool blnHideLocalDomain = udpAuth.getDomainFieldHidden() && !(size > 1 && !udpAuth.getDomainsRestricted());

			// show domain unless it is hidden
			viewControl.setShowDomain(!blnHideLocalDomain);

			// show domain hint
			if (size != 0)
			{
				// Domain hints are passed only when at least one selection exists. The field shows
				// despite the hidden flag when there are several selections and no restriction.
				// For example, hidden with 3 unrestricted selections shows it, while hidden with 1
				// selection hides it.
				viewControl.setLoginDomainSelection(udpAuth.getDomainSelectionArray());
			}

			// domains restricted
			if (udpAuth.getDomainsRestricted())
			{
				viewControl.setLoginDomains(udpAuth.getDomainsArray());
			}
			viewControl.setRestrictDomains(udpAuth.getDomainsRestricted());

			// The self-service form never asks for a password; only user, domain and optionally
			// passcode are posted.
			viewControl.setShowPassword(false);

			// block of code to handle returning to the page after a failed login and to extract form data to be displayed on the login page
			Authentication.extractInvalidFieldData(viewControl, web);
			return new ActionState(true);
		}

		// ---------------------------------------------------------------------------------------------
		/// <exception cref="java.io.IOException"/>
		private ActionState processPost(WebAbstraction web, ExplicitUDPAuth udpAuth, TwoFactorAuthMethod twoFactorMethod)
		{
			// was ok pressed
			string submitMode = web.getFormParameter("submitMode");
			// Any other submit mode ends with an informational SelfServiceNotComplete message and
			// no token is built.
			if ("ok".Equals(submitMode, StringComparison.OrdinalIgnoreCase))
			{
				// get form params
				string user = Strings.ensureNonNull(web.getFormParameter("user"));
				string domain = Strings.ensureNonNull(web.getFormParameter("domain"));
				string passcode = Strings.ensureNonNull(web.getFormParameter("passcode"));

				AccessTokenResult result = null;

				// check for invalid or control characters
				if (Strings.hasControlChars(user) || Strings.hasControlChars(domain) || Strings.hasControlChars(passcode))
				{
					return new ActionState(new StatusMessage(MessageType.ERROR, "InvalidCredentials"));
				}

				// access token
				result = Authentication.createAccessToken(user, domain, "", udpAuth);

				AccessToken at = result.getAccessToken();
				// UPN-form credentials are turned into an error result, so the flow only continues
				// with a separate user and domain.
				if (at != null && at is UPNCredentials)
				{
					result = new AccessTokenResult(MessageType.ERROR, "UPNcredentialFormatNotAllowed", true, false, user, domain);
				}

				if (result.isError())
				{
					// Errors are handled with this page passed as the page the failure belongs to,
					// and no view is rendered here afterwards.
					Authentication.processAccessTokenResultError(web, result, Constants.PAGE_ACCOUNT_SS_USER);
				}
				else
				{
					goToNextPage(web, twoFactorMethod, passcode, result);
				}

				return new ActionState(false);
			}
			return new ActionState(new StatusMessage(MessageType.INFORMATION, "SelfServiceNotComplete"));
		}

		// ---------------------------------------------------------------------------------------------
		private void goToNextPage(WebAbstraction web, TwoFactorAuthMethod twoFactorMethod, string passcode, AccessTokenResult accessTokenResult)
		{
			java.util.Map parameters = (java.util.Map) Authentication.getAuthenticationState(web).getParameters();
			// The verify page reads this AccessToken entry from the same shared parameters map.
			parameters.put("AccessToken", accessTokenResult.getAccessToken());
			parameters.put("Passcode", passcode);

			// add the auth point of the next page
			if (twoFactorMethod != null)
			{
				// The two-factor page, named by the lowercased method name, goes to the head of
				// the queue so it runs before any other queued page.
				Authentication.addPageToQueueHead(wiContext, twoFactorMethod.getName().ToLower(), parameters);    
			}

			// next page in queue and go!
			Authentication.redirectToNextAuthPage(wiContext);
			// The auth id from the new cookie is recorded for self-service; the unlock page later
			// expires that cookie.
			AccountSelfService.recordAuthId(wiContext, addAuthCookie());
		}
	}
}
