/*
 * Handles both the GET and POST requests of a login page that runs before the user is
 * authenticated, and sends the user on to the next authentication step. performInternal runs the
 * steps in a fixed order. It first checks the pre-login message and hands authentication points
 * that are not WIAuthPoint over to their own page queue. It then handles query parameters on GET
 * and the chosen LoginType on POST, and finally fills viewControl for rendering. A chosen method
 * is started by queuing pages on the shared AuthenticationState and then redirecting or
 * server-forwarding to its current page. The UserEnvironmentAdaptor state is committed and
 * destroyed before each client redirect. Subclasses supply silent login and NDS handling.
 */
using System;
using java.util;
using com.ms.vjsharp.lang;
using com.obrotro.wi;
using com.obrotro.wi.config;
using com.obrotro.wi.config.auth;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;
using com.obrotro.wi.ui;
using com.obrotro.wing;
using com.obrotro.wing.util;
using ObrotroAuthentication = com.obrotro.authentication;
using ObrotroAuthenticationTokens = com.obrotro.authentication.tokens;
using ObrotroAuthenticationWeb = com.obrotro.authentication.web;
using com.obrotro.wi.accountselfservice;
namespace com.obrotro.wi.pages.auth
{
	/// <summary>
	/// Subclasses must implement processDirectLogin, which runs when silent login is allowed on a
	/// GET, and authenticateNDS, which runs when the explicit method is an ExplicitNDSAuth.
	/// </summary>
	public abstract class Login : PreLoginUIPage
	{
		/// <summary> 
		/// Order displayed in drop down.
		/// </summary>
		private static readonly WIAuthType[] ALL_AVAILABLE_METHODS = new WIAuthType[] { WIAuthType.ANONYMOUS, WIAuthType.CERTIFICATE_SINGLE_SIGN_ON, WIAuthType.CERTIFICATE, WIAuthType.EXPLICIT, WIAuthType.SINGLE_SIGN_ON };
		/// <summary>
		/// Resource keys used by getDefaultWelcomeBodyText: MULTI when more than one method is
		/// allowed, otherwise APPS, replaced by DESKTOPS under desktops branding.
		/// </summary>
		public const  string MULTI_AUTH_WELCOME_KEY = "LoginWelcomeMsg2";
		public const  string APPS_WELCOME_KEY = "LoginWelcomeMsg1";
		public const  string DESKTOPS_WELCOME_KEY = "LoginWelcomeMsg3";
		/// <summary>
		/// View model for the page, filled in by doViewControlSetup, setDomainDisplay and
		/// extractInvalidFieldData.
		/// </summary>
		public LoginPageControl viewControl;
		
        public Login(WIContext wiContext):base(wiContext)
		{
			viewControl = new LoginPageControl();
			
			// It is published as a request attribute before any processing, so the view reads the
			// same instance that later steps change.
			wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
			
			// The form posts back to this page, so submissions come back through performImp and
			// then performInternal.
			layoutControl.formAction = "postback";
			layoutControl.layoutMode = Include.getLayoutMode(wiContext);
		}

        /// <summary>
        /// Its result becomes processGet's continue flag: false stops the login page from
        /// rendering, for example after a redirect.
        /// </summary>
        public abstract bool processDirectLogin();

        /// <summary>
        /// Returning null means nothing was dispatched, so handleLoginRequest returns true and the
        /// login page renders again.
        /// </summary>
        public abstract PageAction authenticateNDS(ExplicitNDSAuth ndsAuth, System.String username, System.String password, System.String passcode, System.String context);

        public override string getBrowserPageTitleKey()
		{
			return "BrowserTitleLogin";
		}
		
        /// <summary>
        /// The guard always passes, so the page can be reached without any authenticated session.
        /// </summary>
        public override bool performGuard()
		{
			return true;
		}
		
        /// <summary>
        /// Because the method is sealed, subclasses cannot change this split: POST goes straight to
        /// performInternal, while GET takes the base class path.
        /// </summary>
        public sealed override bool performImp()
		{
			bool result;
			if (getWebAbstraction().isPostRequest())
			{
				result = performInternal();
			}
			else
			{
				result = base.performImp();
			}
			return result;
		}
		
        /// <summary>
        /// Returns false once the response has been handed elsewhere (redirect, forward or logout),
        /// and true only after the view is set up for rendering.
        /// </summary>
        public override bool performInternal()
		{
			// The pre-login message check comes first, so its redirect happens before any
			// authentication state is touched.
			if (!redirectToPreLoginMessageVisitWhenRequired()) return false;
			WebAbstraction web = wiContext.getWebAbstraction();
			UserEnvironmentAdaptor envAdaptor = wiContext.getUserEnvironmentAdaptor();

            ObrotroAuthenticationWeb.AuthenticationState authenticationState = Authentication.getAuthenticationState(web);
			ClientUtils.transferClientInformationCookie(web, envAdaptor);
			// Direct-launch flags are set before processGet and doViewControlSetup, because
			// isAutoLoginAllowed and the launch feedback read them.
			setupDirectLaunch();
			if (!processNonWIAuthPoints(web, envAdaptor, authenticationState))
				return false;

			if (web.isGetRequest() && !processGet())
				return false;

			// If a logon type is still stored, CTX_EndSelfService is present and there is no
			// feedback, the return from self-service is treated as an expired session and the user
			// is logged out.
			WIAuthType untrustedLogonType = Authentication.getUntrustedLogonType(envAdaptor);
			if (untrustedLogonType != null && !isFeedbackSet() && web.getQueryStringParameter("CTX_EndSelfService") != null)
			{
				UIUtils.handleLogout(wiContext, MessageType.INFORMATION, "SessionExpired");
				return false;
			}

			// The form is not processed again when feedback is already set, so a page showing an
			// error only renders.
			if (web.isPostRequest() && !bIsError() && !processPost())
				return false;

			// Setup for View Control
			doViewControlSetup();
			// Environment state is committed before destroy; the same pair appears before every
			// client redirect in this class.
			envAdaptor.commitState();
			envAdaptor.destroy();
			return true;
		}
		
        /// <summary>
        /// Returns true for a WIAuthPoint. For any other point it queues that point's pages,
        /// completes this page and redirects, returning false, unless feedback is set; in that case
        /// it stays here to show the error.
        /// </summary>
        public virtual bool processNonWIAuthPoints(WebAbstraction web, UserEnvironmentAdaptor envAdaptor, ObrotroAuthenticationWeb.AuthenticationState authenticationState)
		{
			bool continuePerform = true;
			AuthPoint authPoint = wiContext.getConfiguration().getAuthenticationConfiguration().getAuthPoint();
			if ((!(authPoint is WIAuthPoint)) && (!bIsError()))
			{
				addAuthPages(authenticationState, authPoint);
				authenticationState.pageCompleted();
				Authentication.storeLogonType(null, envAdaptor);    // clear any stored auth type as this is non WI auth point
				envAdaptor.commitState();
				envAdaptor.destroy();
				web.clientRedirectToUrl(authenticationState.getCurrentPage());
				continuePerform = false;
			}
			return continuePerform;
		}

        public virtual void addAuthPages(ObrotroAuthenticationWeb.AuthenticationState authenticationState, AuthPoint authPoint)
		{
			//If AG-Auth is enabled, insert the authenticate, callback and sso pages into the auth queue
			if (authPoint is AGAuthPoint)
			{
				// A single empty map is shared by all three queued AG pages.
				Map pageParms = new HashMap();
				AGAuthenticationMethod authMethod = ((AGAuthPoint) authPoint).getAuthenticationMethod();
				// The smart card methods get the certificate page; every other AG method gets the
				// authenticate page.
				if (authMethod.Equals(AGAuthenticationMethod.SMART_CARD_KERBEROS) || authMethod.Equals(AGAuthenticationMethod.SMART_CARD))
                    authenticationState.addPageToQueueHead("agecertificate", pageParms);
				else
					authenticationState.addPageToQueueHead("ageauthenticate", pageParms);

				// The order of these insertions decides the order of the queue, so changing the
				// order of the calls changes which AG page runs first.
				authenticationState.addPageToQueueHead("agecallback", pageParms);
				authenticationState.addPageToQueueHead("agesso", pageParms);
			}
		}

        /// <summary>
        /// Runs only when the initial URL or the client session names an app. If passthrough URLs
        /// are enabled, the app is stored in the client session, which getAppId falls back to once
        /// no initial URL is available.
        /// </summary>
        public virtual void setupDirectLaunch()
		{
			WIConfiguration configuration = wiContext.getConfiguration();
			System.String appid = getAppId();
			if (appid != null)
			{
				LaunchUtilities.setRequestDirectLaunch(wiContext, true);
				if (configuration.getEnablePassthroughURLs())
				{
					LaunchUtilities.setClientSessionLaunchApp(wiContext, appid);
				}
			}
		}
		
        /// <summary>
        /// Silent login is allowed only when none of these apply: the user came from the logged-out
        /// page, CTXAllowSilent is "Off", CTXSMCLoggedOut is "On", it is a linked launch, or silent
        /// auth is off.
        /// </summary>
        public virtual bool isAutoLoginAllowed()
		{
			bool b;
			
			WIConfiguration configuration = wiContext.getConfiguration();
			AuthenticationConfiguration authConfig = configuration.getAuthenticationConfiguration();
			UserEnvironmentAdaptor envAdaptor = wiContext.getUserEnvironmentAdaptor();
			
			WebAbstraction web = wiContext.getWebAbstraction();
			bool fromLogoutPage = web.getQueryStringParameter("CTX_FromLoggedoutPage") != null;
			System.String silentSetting = ((System.String) envAdaptor.getClientSessionState().get("CTXAllowSilent"));
			bool silentOff = Strings.equalsIgnoreCase("Off", silentSetting);
			System.String smcLoginFlag = ((System.String) envAdaptor.getClientSessionState().get("CTXSMCLoggedOut"));
			bool silentForUserLogout = Strings.equalsIgnoreCase("On", smcLoginFlag);
			// An app was requested while passthrough URLs are disabled; blocking silent login lets
			// doViewControlSetup show the ShortcutDisabled warning.
			bool linkedLaunch = ((getAppId() != null) && !configuration.getEnablePassthroughURLs());
			// for only guest auth enabled, silent should always be on. otherwise use user pref
			bool silentOn = false;
            bool loginMaskDisabled = false;
            // Example: if only ANONYMOUS is enabled, the set has size 1, so silent login is forced
            // on whatever the user preference says.
            if (authConfig.getAuthPoint() is WIAuthPoint)
            {
                WIAuthPoint authPoint = (WIAuthPoint)authConfig.getAuthPoint();
                if (authPoint.isAuthMethodEnabled(WIAuthType.ANONYMOUS) && getAllowedAuthMethods().size() == 1)
                    loginMaskDisabled = true;
            }
            if (loginMaskDisabled)
            {
                silentOn = true;
            }
            else
            {
                // An unset (null) preference counts as on; only an explicit FALSE turns silent
                // auth off.
                silentOn = !java.lang.Boolean.FALSE.Equals(wiContext.getUserPreferences().getUseSilentAuth());
            }

			if (fromLogoutPage || silentOff || silentForUserLogout || linkedLaunch || !silentOn)
				b = false;
			else
				b = true;
			return b;
		}

        /// <summary>
        /// Checks the inputs in priority order: CTX_LoginType, then CTX_StartSelfService, then
        /// existing feedback, then auto login. Returns false when the response has moved on.
        /// </summary>
        public virtual bool processGet()
		{
			bool continuePerform = true;
			WebAbstraction web = wiContext.getWebAbstraction();
			if (web.getQueryStringParameter("CTX_LoginType") != null)
				continuePerform = handleLoginRequest(WIAuthType.fromString(web.getQueryStringParameter("CTX_LoginType")));
            else if (web.getQueryStringParameter("CTX_StartSelfService") != null)
            {
                SetupAccountSelfService();
                continuePerform = false;
            }
			else if (isFeedbackSet())
			{
				// When the page comes back with feedback, the invalid field data is copied into
				// viewControl so the form can be filled again.
				Authentication.extractInvalidFieldData(viewControl, web);
				continuePerform = true;
			}
            else if (isAutoLoginAllowed() && !bIsError())
                continuePerform = processDirectLogin();
			return continuePerform;
		}

        /// <summary>
        /// If both unlock and reset are enabled, the entry page lets the user choose. If only one
        /// is enabled, the filter queue for that task is built directly. If neither is enabled, it
        /// falls back to the entry page. It always ends with a redirect, which is why processGet
        /// returns false.
        /// </summary>
        public virtual void SetupAccountSelfService()
        {
            if (AccountSelfService.isAccountUnlockEnabled(wiContext.getConfiguration()) && AccountSelfService.isPasswordResetEnabled(wiContext))
            {
                Authentication.addPageToQueueHead(wiContext, "account_ss_entry", null);
            }
            else if (AccountSelfService.isAccountUnlockEnabled(wiContext.getConfiguration()))
            {
                AccountSelfService.BuildAuthenticationFilterQueue(wiContext, AccountTask.ACCOUNT_UNLOCK);
            }
            else if (AccountSelfService.isPasswordResetEnabled(wiContext))
            {
                AccountSelfService.BuildAuthenticationFilterQueue(wiContext, AccountTask.PASSWORD_RESET);
            }
            else //if shortcut feature is turn off, so fall back to old behavior
            {
                Authentication.addPageToQueueHead(wiContext, "account_ss_entry", null);
            }
            Authentication.redirectToNextAuthPage(wiContext);
        }

        /// <summary>
        /// Returns the app ID only for URLs that begin with "/site/" + PAGE_LAUNCHER + "?"
        /// (ordinal, case-sensitive) and have text after the "?". For example, "/site/" +
        /// PAGE_LAUNCHER + "?x=1" passes "x=1" on, while the bare prefix gives null.
        /// </summary>
        public virtual System.String getAppIdFromUrl(System.String url)
		{
			System.String SITE_LAUNCHER_URL = new java.lang.StringBuffer().append("/site/").append(Constants.PAGE_LAUNCHER).append("?").ToString();
			System.String queryApp;
			System.String appId;
			if (url != null && url.StartsWith(SITE_LAUNCHER_URL, System.StringComparison.Ordinal) && SITE_LAUNCHER_URL.Length < url.Length)
			{
				queryApp = url.Substring(SITE_LAUNCHER_URL.Length);
				appId = LaunchUtilities.getAppIdFromInitialQueryString(wiContext, queryApp);
			}
			else
				appId = null;
			return appId;
		}

        public static System.String getSafeFormParameter(WebAbstraction web, System.String name)
        {
            // Callers call Trim on the result directly, so they depend on this never returning
            // null for a missing field.
            System.String value = Strings.ensureNonNull(web.getFormParameter(name));
            return value;
        }

        /// <summary>
        /// Builds a new map holding the token under "AccessToken" and the method under
        /// "ExplicitAuth"; authenticateExplicit may later add "Passcode" to the same map.
        /// </summary>
        public virtual Map createExplicitAuthenticationParameters(ObrotroAuthenticationTokens.AccessToken credentials, ExplicitAuth expAuth)
		{
			Map pageData = new HashMap();
			pageData.put("AccessToken", credentials);
			pageData.put("ExplicitAuth", expAuth);
			return pageData;
		}

        /// <summary>
        /// An initial URL takes precedence over the client session value, even when that URL yields
        /// no app ID.
        /// </summary>
        public virtual System.String getAppId()
		{
			ObrotroAuthenticationWeb.AuthenticationState authenticationState = Authentication.getAuthenticationState(wiContext.getWebAbstraction());
			System.String initialUrl = authenticationState.getInitialURL();
			System.String appId = null;
			if (initialUrl != null)
			{
				appId = getAppIdFromUrl(initialUrl);
			}
			else
				appId = LaunchUtilities.getClientSessionLaunchApp(wiContext);

			return appId;
		}

        public virtual void clearInitialUrl()
		{
			// With the initial URL cleared, getAppId reads the launch app from the client session
			// instead.
			Authentication.getAuthenticationState(wiContext.getWebAbstraction()).setInitialURL(null);
		}

        /// <summary>
        /// Returns lm if it is still enabled. Otherwise it uses a fixed priority, EXPLICIT,
        /// CERTIFICATE, SINGLE_SIGN_ON, CERTIFICATE_SINGLE_SIGN_ON, ANONYMOUS, which differs from
        /// the drop-down order. Example: with lm = CERTIFICATE disabled and EXPLICIT and ANONYMOUS
        /// enabled, the result is EXPLICIT. It returns null for a point that is not WIAuthPoint, or
        /// when nothing is enabled.
        /// </summary>
        public virtual WIAuthType getDefaultLoginType(WIAuthType lm)
		{
			AuthenticationConfiguration authenticationConfiguration = wiContext.getConfiguration().getAuthenticationConfiguration();
			WIAuthType logonModeUsed = null;

            if (authenticationConfiguration.getAuthPoint() is WIAuthPoint)
            {
                WIAuthPoint authPoint = (WIAuthPoint)authenticationConfiguration.getAuthPoint();
                if (lm != null && authPoint.isAuthMethodEnabled(lm))
                {
                    //check if the lastlogonmode is still valid, if then select it by default
                    return lm;
                }

                if (authPoint.isAuthMethodEnabled(WIAuthType.EXPLICIT))
                {
                    logonModeUsed = WIAuthType.EXPLICIT;
                }
                else if (authPoint.isAuthMethodEnabled(WIAuthType.CERTIFICATE))
                {
                    logonModeUsed = WIAuthType.CERTIFICATE;
                }
                else if (authPoint.isAuthMethodEnabled(WIAuthType.SINGLE_SIGN_ON))
                {
                    logonModeUsed = WIAuthType.SINGLE_SIGN_ON;
                }
                else if (authPoint.isAuthMethodEnabled(WIAuthType.CERTIFICATE_SINGLE_SIGN_ON))
                {
                    logonModeUsed = WIAuthType.CERTIFICATE_SINGLE_SIGN_ON;
                }
                else if (authPoint.isAuthMethodEnabled(WIAuthType.ANONYMOUS))
                {
                    logonModeUsed = WIAuthType.ANONYMOUS;
                }    
            }

            return logonModeUsed;
		}
		
        public virtual bool processPost()
		{
			WebAbstraction web = wiContext.getWebAbstraction();
			WIAuthType loginType = WIAuthType.fromString(web.getFormParameter("LoginType"));
			AuthenticationConfiguration authenticationConfiguration = wiContext.getConfiguration().getAuthenticationConfiguration();            
            if (authenticationConfiguration.getAuthPoint() is WIAuthPoint)
            {
                WIAuthPoint authPoint = (WIAuthPoint)authenticationConfiguration.getAuthPoint();
                // A missing or disabled LoginType does nothing and returns true, so the page
                // simply renders again.
                if (loginType == null || !authPoint.isAuthMethodEnabled(loginType))
                {
                    return true;
                }
            }
			return handleLoginRequest(loginType);
		}

        /// <summary>
        /// Returns true when nothing was dispatched (method disabled, point not WIAuthPoint, or a
        /// null PageAction such as after bad credentials), so the login page renders with any
        /// feedback. Returns false after a redirect or forward.
        /// </summary>
        public virtual bool handleLoginRequest(WIAuthType loginType)
		{
			PageAction pageAction = null;
			WebAbstraction web = wiContext.getWebAbstraction();
			UserEnvironmentAdaptor envAdaptor = wiContext.getUserEnvironmentAdaptor();

			AuthenticationConfiguration authenticationConfiguration = wiContext.getConfiguration().getAuthenticationConfiguration();
            if (authenticationConfiguration.getAuthPoint() is WIAuthPoint)
            {
                WIAuthPoint authPoint = (WIAuthPoint)authenticationConfiguration.getAuthPoint();
                if (authPoint.isAuthMethodEnabled(loginType))
                {
                    // The chosen method is saved as a preference before the attempt, so it is
                    // remembered even if authentication fails.
                    setLogonModePreference(loginType);
                    pageAction = getPageAction(loginType);
                    if (pageAction != null)
                    {
                        // store logon method for use by auth pages.
                        Authentication.storeLogonType(loginType, envAdaptor);

                        // A redirect leaves this request, so environment state is committed first.
                        // A forward instead goes to the page's context path within the same
                        // request.
                        if (pageAction.getUseRedirect())
                        {
                            envAdaptor.commitState();
                            envAdaptor.destroy();
                            web.clientRedirectToUrl(pageAction.getURL());
                        }
                        else
                        {
                            System.String authMethodPageContextPath = Authentication.getAuthenticationPageContextPath(wiContext, pageAction.getURL());
                            web.serverForwardToContextUrl(authMethodPageContextPath);
                        }
                    }
                }			    
            }					             
			return pageAction == null;
		}

        /// <summary>
        /// In this class, only EXPLICIT and ANONYMOUS produce an action; any other type gives null.
        /// </summary>
        public virtual PageAction getPageAction(WIAuthType loginType)
		{
			PageAction pageAction = null;
			AuthenticationConfiguration authenticationConfiguration = wiContext.getConfiguration().getAuthenticationConfiguration();
            if (authenticationConfiguration.getAuthPoint() is WIAuthPoint)
            {
                WIAuthPoint authPoint = (WIAuthPoint)authenticationConfiguration.getAuthPoint();
                if (WIAuthType.EXPLICIT.Equals(loginType))
                {
                    pageAction = authenticateExplicit((ExplicitAuth)authPoint.getAuthMethod(WIAuthType.EXPLICIT));
                }
                else if (WIAuthType.ANONYMOUS.Equals(loginType))
                {
                    pageAction = authenticateGuest();
                }
            }

			return pageAction;
		}

        /// <summary>
        /// Returns null for non-POST requests, for control characters, and when token creation
        /// fails. Otherwise it returns a forward (not a redirect) to the next queued page.
        /// </summary>
        public virtual PageAction authenticateExplicit(ExplicitAuth expAuth)
		{
			WebAbstraction web = wiContext.getWebAbstraction();
			PageAction pActionNext = null;

			if (!wiContext.getWebAbstraction().isPostRequest())
			{
				return pActionNext;
			}

			System.String user = getSafeFormParameter(web, "user").Trim();
			// Password is the only field that is not trimmed, so leading and trailing spaces are
			// kept.
			System.String password = getSafeFormParameter(web, "password");
			System.String domain =getSafeFormParameter(web, "domain").Trim();
			System.String context = getSafeFormParameter(web, "context").Trim();
            System.String passcode = getSafeFormParameter(web, "passcode").Trim();

			// A control character in any field produces the InvalidCredentials error and leaves
			// the action null.
			if (Strings.hasControlChars(user) || Strings.hasControlChars(password) || Strings.hasControlChars(domain) || Strings.hasControlChars(context)|| Strings.hasControlChars(passcode))
			{
				UIUtils.HandleLoginFailedMessage(wiContext, MessageType.ERROR, "InvalidCredentials");
			}
			else if (expAuth is ExplicitNDSAuth)
			{
				pActionNext = authenticateNDS((ExplicitNDSAuth) expAuth, user, password, passcode, context);
			}
			else
			{
				// Every explicit method that is not NDS is cast to ExplicitUDPAuth; any other
				// subtype would throw InvalidCastException here.
				ExplicitUDPAuth udpAuth = (ExplicitUDPAuth) expAuth;
				AccessTokenResult result = Authentication.createAccessToken(user, domain, password, udpAuth);
				ObrotroAuthenticationTokens.AccessToken credentials = result.getAccessToken();

				// if credentials aren't null we try to authenticate them
				if (!result.isError())
				{
					Map pageData = createExplicitAuthenticationParameters(credentials, expAuth);

					// the explicit and passcode page need to get the creds
                    Authentication.getAuthenticationState(wiContext.getWebAbstraction()).addPageToQueueHead("explicit", pageData);
					// Because pageData is the same object queued for the explicit page, the
					// passcode added below is also visible to that page.
					TwoFactorAuthMethod tfa = TwoFactorAuth.getTwoFactorAuthMethod(wiContext.getConfiguration());
					if (tfa != null)
					{
						pageData.put("Passcode", passcode);
                        Authentication.getAuthenticationState(wiContext.getWebAbstraction()).addPageToQueueHead(tfa.getName().ToLower(), pageData);
					}

                    // This page is marked completed before the current page is read, so the
                    // forward goes to the page queued after it.
                    Authentication.getAuthenticationState(wiContext.getWebAbstraction()).pageCompleted();
                    pActionNext = new PageAction(Authentication.getAuthenticationState(wiContext.getWebAbstraction()).getCurrentPage(), false);
				}
				else
				{
                    // On failure the error is recorded on the response and the action stays null,
                    // so the login page is shown again.
                    Authentication.processAccessTokenResultError(web, result);
				}
			}
			return pActionNext;
		}

        public virtual PageAction authenticateGuest()
		{
            // The guest page is queued with no parameters and then reached by forward, like the
            // explicit path.
            Authentication.getAuthenticationState(wiContext.getWebAbstraction()).addPageToQueueHead("anonymous", null);
            Authentication.getAuthenticationState(wiContext.getWebAbstraction()).pageCompleted();
            PageAction pageAction = new PageAction(Authentication.getAuthenticationState(wiContext.getWebAbstraction()).getCurrentPage(), false);
			return pageAction;
		}

        public virtual bool bIsError()
		{
			// Any feedback message counts as an error, warnings and information included.
			bool b = isFeedbackSet();
			return b;
		}

        public virtual bool redirectToPreLoginMessageVisitWhenRequired()
		{
			bool b;
			// Redirects only on a GET with no feedback while the session lacks
			// SV_PRE_LOGIN_MESSAGE_VISITED, and returns false so performInternal stops.
			if (PreLoginMessage.isPreLoginMessageConfiguredToAppear(wiContext) && getWebAbstraction().isGetRequest() && getWebAbstraction().getSessionAttribute("SV_PRE_LOGIN_MESSAGE_VISITED") == null && !isFeedbackSet())
			{
				getWebAbstraction().clientRedirectToUrl(Constants.PAGE_PRE_LOGIN_MESSAGE);
				b = false;
			}
			else
				b = true;
			return b;
		}

        public virtual Set getAllowedAuthMethods()
		{
			// A HashSet does not keep the drop-down order of ALL_AVAILABLE_METHODS. The set is
			// empty when the point is not a WIAuthPoint.
			Set options = new HashSet(10);
			AuthenticationConfiguration authenticationConfiguration = wiContext.getConfiguration().getAuthenticationConfiguration();
            if (authenticationConfiguration.getAuthPoint() is WIAuthPoint)
            {
                WIAuthPoint authPoint = (WIAuthPoint)authenticationConfiguration.getAuthPoint();
                for (int i = 0; i < ALL_AVAILABLE_METHODS.Length; i++)
                {
                    if (authPoint.isAuthMethodEnabled(ALL_AVAILABLE_METHODS[i]))
                    {
                        options.add(ALL_AVAILABLE_METHODS[i]);
                    }
                }
            }
			return options;
		}

        public virtual System.String getDefaultWelcomeBodyText()
		{
			// The multi-method text is used only when more than one method is allowed; with zero
			// or one method the apps or desktops text is chosen by branding.
			System.String welcomeBody = "";
            if (getAllowedAuthMethods().size() > 1)
            {
                welcomeBody = wiContext.getString(MULTI_AUTH_WELCOME_KEY);
            }
            else
            {
                welcomeBody = wiContext.getString(APPS_WELCOME_KEY);
                if (Include.getSiteBranding(wiContext) == UserInterfaceBranding.DESKTOPS)
                    welcomeBody = wiContext.getString(DESKTOPS_WELCOME_KEY);
            }        

			return welcomeBody;
		}

        public override void setupNavControl()
		{
			base.setupNavControl();
			// Marks the login link as current in the navigation bar.
			navControl.setCurrentLink(NavLink.LOGIN);
		}

        public virtual void setLoginDomainPreference()
		{
			WebAbstraction web = wiContext.getWebAbstraction();
			System.String domain = web.getFormParameter("domain");

			// Saved only when the domain field was posted at all; an empty value is still saved.
			if (domain != null)
			{
				UserPreferences userPreferences = Include.getRawUserPrefs(wiContext.getUserEnvironmentAdaptor());
				userPreferences.setLoginDomainPreference(domain);
				Include.saveUserPrefsPreLogin(userPreferences, wiContext);
			}
		}

        public virtual void setLogonModePreference(WIAuthType logonMode)
		{
			// A null mode leaves the stored preference unchanged.
			if (logonMode != null)
			{
				UserPreferences userPreferences = Include.getRawUserPrefs(wiContext.getUserEnvironmentAdaptor());
				userPreferences.setAuthMethod(logonMode);
				Include.saveUserPrefsPreLogin(userPreferences, wiContext);
			}
		}
		
        public virtual void doViewControlSetup()
		{
			// The wiConfiguration
			WIConfiguration configuration = wiContext.getConfiguration();
			
			// Setup order matters for the title and body: each default is set first and then
			// replaced by the compact-layout title or by a localized override, if one exists.
			recordCurrentPageURL();
			
			layoutControl.isLoginPage = true;

			setupNavControl();
			
			System.String sysMessage = LocalisedText.getLoginSysMessage(wiContext);
			if (sysMessage != null)
				sysMessageControl.setMessage(sysMessage);
			
			// setup Welcome user text
			welcomeControl.setTitle(wiContext.getString("LoginWelcomeTitle"));
			
			if (Include.isCompactLayout(wiContext))
			{
				welcomeControl.setTitle(wiContext.getString("ScreenTitleLogin"));
			}
			else
			{
				System.String text = LocalisedText.getLoginTitle(wiContext);
				if (text != null)
					welcomeControl.setTitle(text);
			}
			welcomeControl.setBody(getDefaultWelcomeBodyText());
			System.String body = LocalisedText.getLoginWelcomeMessage(wiContext);
			if (body != null)
				welcomeControl.setBody(body);
			
			viewControl.setShowPasscode(TwoFactorAuth.getTwoFactorAuthMethod(configuration) != null);
			viewControl.setShowAccountSelfService(AccountSelfService.isAccountSelfServiceConfigEnabled(wiContext));
            viewControl.setAccountSelfServiceLinkTextKey(AccountSelfService.getAccountSelfServiceLinkKey(wiContext));

			// For a pending direct launch with no error, passthrough being disabled gives a
			// warning and turns direct launch off for this request; otherwise an informational
			// message says an app is waiting.
			if (LaunchUtilities.getDirectLaunchModeInUse(wiContext) && !bIsError())
			{
				// disable shortcut urls if enablepassthromurls is disabled
				if (!configuration.getEnablePassthroughURLs())
				{
					setFeedback(MessageType.WARNING, "ShortcutDisabled");
					LaunchUtilities.setRequestDirectLaunch(wiContext, false);
				}
				else
				{
					setFeedback(MessageType.INFORMATION, "HaveAwaitingApplication");
				}
			}

			// Set what auth methods are allowed
			viewControl.allowedLogonModes().addAll(getAllowedAuthMethods());
			// The stored preference is checked by getDefaultLoginType, so a method that is now
			// disabled is replaced by the highest-priority enabled one.
			WIAuthType lastLogonModeUsed = getDefaultLoginType(wiContext.getUserPreferences().getAuthMethod());
			viewControl.setSelectedLogonMode(lastLogonModeUsed);

			// if explicit auth not available disable the ability to use it
			bool explicitAvailable = ((wiContext.getConfiguration().getAuthenticationConfiguration().getAuthPoint() is WIAuthPoint) && (lastLogonModeUsed.Equals(WIAuthType.EXPLICIT)));

			if (!explicitAvailable)
			{
				viewControl.setExplicitDisabled(true);
				viewControl.setDomainDisabled(true);
			}
		}

        /// <summary>
        /// Does nothing for null. The domain field is never shown for UPN format, and is hidden
        /// when domains are restricted and none are allowed. Example: field hidden, 3 selection
        /// domains, not restricted, non-UPN format gives shown.
        /// </summary>
        public virtual void setDomainDisplay(ExplicitUDPAuth udpAuth)
		{
			if (udpAuth != null)
			{
				int numSelectionDomains = udpAuth.getDomainSelection().size();
				int numAllowDomains = udpAuth.getDomains().size();

                bool showDomainField = (!udpAuth.getDomainFieldHidden() || numSelectionDomains > 1 && !udpAuth.getDomainsRestricted()) &&
                                        udpAuth.getCredentialFormat() != CredentialFormat.UPN &&
                                        (!udpAuth.getDomainsRestricted() || numAllowDomains > 0);

				viewControl.setShowDomain(showDomainField);
				
				// Selection domains and the user's saved domain are passed on only when there is
				// at least one selection domain.
				if (numSelectionDomains > 0)
				{
					viewControl.setLoginDomainSelection(udpAuth.getDomainSelectionArray());
					viewControl.setLoginDomainPreference(wiContext.getUserPreferences().getLoginDomainPreference());
				}
				
				if (numAllowDomains > 0)
				{
					viewControl.setLoginDomains(udpAuth.getDomainsArray());     
				}
				
				viewControl.setRestrictDomains(udpAuth.getDomainsRestricted());
			}
		}
	}
}
