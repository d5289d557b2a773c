using System;
using System.Collections;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.obrotro.wing;
using com.obrotro.wi.clientdetect;
using com.obrotro.wi.clientdetect.type;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.pageutils.clientdetection;
using com.obrotro.wi.pages;
using com.obrotro.wi.pages.site;
using com.obrotro.wi.types;

namespace com.obrotro.wi.pages.site_auth.clientdetection
{
	//PUBLIC CLASS
	public class PreInputs : com.obrotro.wi.pages.StandardPage
	{
		/**************************************
		 * Variables
		 *************************************/
		[JavaFlags(4)]
		public VariablesForPostPageControl viewControl;

		private WebAbstraction web;

		/**************************************
		 * Constructor
		 *************************************/
		public PreInputs(WIContext wiContext) : base(wiContext)
		{
			viewControl = new VariablesForPostPageControl();
			wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", viewControl);
			web = getWebAbstraction();
		}
		/**************************************
		 * Methods
		 *************************************/
		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		public override bool performImp()
		{

			bool forceXenAppClient = com.ms.vjsharp.lang.StringImpl.equals("True", web.getRequestParameter("FORCE_ICA_JAVA"));
			// The Java client is forced only when manual fallback is enabled. Otherwise the flag
			// is ignored and normal detection setup runs.
			if ( forceXenAppClient && pageutils.clientdetection.DetectionUtils.isJavaFallbackModeEnabled ( wiContext, JavaFallbackMode.MANUAL))
			{
				// Only do fallback if we are allowed
				this.forceUseOfJavaClient ();
				return false;
			}
			else
			{
				ClientDetectionWizardState wizardState = pageutils.Include.getWizardState ( wiContext);
				UserEnvironmentAdaptor userEnv = wiContext.getUserEnvironmentAdaptor ();
				// Invocation flags from an earlier run are cleared before this request sets the
				// new mode and flags.
				wizardState.clearInvocationState ();
				bool preferStream = StringImpl.equals ( pageutils.Constants.VAL_ACCESS_METHOD_STREAMING, web.getRequestParameter ( "CLIENT_TYPE"));
				bool preferRemote = StringImpl.equals ( pageutils.Constants.VAL_ACCESS_METHOD_REMOTE, web.getRequestParameter ( "CLIENT_TYPE"));
				bool forceDetectClient = StringImpl.equals ( "True", web.getRequestParameter ( "DETECTCURRENT"));
				bool showZone = StringImpl.equals ( "True", web.getRequestParameter ( "SHOWZONE"));
				bool showUpgrade = StringImpl.equals ( "True", web.getRequestParameter ( "SHOWUPGRADE"));
				bool toolBar = StringImpl.equals ( "True", web.getRequestParameter ( "TOOLBAR"));
				bool settings = StringImpl.equals ( "True", web.getRequestParameter ( "SETTINGS"));

                com.obrotro.wi.clientdetect.Mode modeFromString = com.obrotro.wi.clientdetect.Mode.getModeFromString(web.getQueryStringParameter("Mode"));

				bool fromPostLoginStart = StringImpl.equals ( "True", web.getRequestParameter ( "POSTLOGINSTARTPAGE"));
				bool toolBarSettingsDisabled = !pageutils.Include.getAllowUserToCustomizeClient ( wiContext);
				// Customisation being disabled suppresses the advanced wizard even when SETTINGS
				// or TOOLBAR is requested. In that case the request falls to AUTO mode and is
				// still marked as invoked from the toolbar.
				bool showWizard = toolBarSettingsDisabled ? false : settings || toolBar;
                bool startSilent = modeFromString == com.obrotro.wi.clientdetect.Mode.SILENT ? true : false;
				bool loggedIn = pageutils.Include.isLoggedIn ( web);
				if ( settings || toolBar)
				{
					showUpgrade = true;
					showZone = true;
				}
				// Silent mode from the query string wins over the wizard or auto choice.
				if ( startSilent)
				{
					wizardState.setMode ( com.obrotro.wi.clientdetect.Mode.SILENT);
				}
				else if ( showWizard)
				{
					wizardState.setMode ( com.obrotro.wi.clientdetect.Mode.ADVANCED);
					showZone = true;
					showUpgrade = true;
					com.obrotro.wi.clientdetect.Client preferredClient = pageutils.clientdetection.InputUtilities.getPreferredClient ( wiContext);
					if ( preferredClient != null)
						viewControl.setPreferredClient ( preferredClient.getClientAsString ());
				}
				else
				{
					wizardState.setMode ( com.obrotro.wi.clientdetect.Mode.AUTO);
					viewControl.setShowWelcomeScreen ( false);
					if ( toolBar || settings)
						wizardState.setInvokedFromToolbar ( true);
					if ( fromPostLoginStart)
					{
						wizardState.setInvokedAtLogin ( true);
						showUpgrade = showUpgrade || pageutils.clientdetection.DetectionUtils.promptForStreamingUpgrade ( wiContext) || pageutils.clientdetection.DetectionUtils.promptForLocalIcaUpgrade ( wiContext);
					}
				}
				if ( showZone)
					viewControl.setShowZonePage ( "On");
				if ( showUpgrade)
					viewControl.setShowUpgradePage ( "On");
				java.util.List streamingClients = new java.util.ArrayList ();
				java.util.List accessClients = new java.util.ArrayList ();

				// DETECTCURRENT checks only the currently selected remote client, and no streaming
				// clients are listed.
				if ( forceDetectClient)
				{
					com.obrotro.wi.clientdetect.type.ClientType ctype = com.obrotro.wi.clientdetect.type.ClientType.getClientTypeFromMPSClientType ( pageutils.Include.getSelectedRemoteClient ( wiContext));
					accessClients.@add((Object)ctype);
				}
				else if (preferStream)
				{
					streamingClients= pageutils.clientdetection.DetectionUtils.createStreamingClientList(wiContext, null);
				}
				else if (preferRemote)
				{
					accessClients	= pageutils.clientdetection.DetectionUtils.createRemoteClientList(wiContext, null);
				}
				else
				{
					streamingClients = pageutils.clientdetection.DetectionUtils.createStreamingClientList(wiContext, wizardState.getMode());
					accessClients	= pageutils.clientdetection.DetectionUtils.createRemoteClientList(wiContext, wizardState.getMode());
				}

				// Keep-same-client is set for a forced detection, or in silent mode when the user
				// already forced a client. Outputs then saves the single requested client as the
				// default.
				if ( forceDetectClient || (java.lang.Boolean.TRUE.Equals(wiContext.getUserPreferences().getForcedClient()) && wizardState.getMode() == com.obrotro.wi.clientdetect.Mode.SILENT))
					wizardState.setKeepSameClient ( true);
				wizardState.setRemoteClientsToDetect ( accessClients);
				wizardState.setStreamingClientsToDetect(streamingClients);
				// The detection lists and mode must be stored in the wizard state before the
				// cookie is set and the view strings are built from that state.
				pageutils.clientdetection.DetectionUtils.setRadeDetectionStartCookie ( wiContext, wizardState);
				viewControl.setRemoteClients ( wizardState.getRemoteClientsToDetectAsString ());
				viewControl.setStreamingClient ( wizardState.getStreamingClientsToDetectAsString ());
				viewControl.setWizardMode ( wizardState.getMode ().ToString ());
				// The wizard posts back to the Outputs page under the same /auth or /site root as
				// this request. Direct launch info is added only on the site path.
				if ( StringImpl.startsWith ( web.getRequestPathRelativeToContext (), "/auth" ))
					viewControl.setRedirectURL ( "../auth/" + pageutils.Constants.PAGE_WIZARD_OUTPUT);
				else
				{
					string redirectURL = "../site/" + pageutils.Constants.PAGE_WIZARD_OUTPUT;
					redirectURL = com.obrotro.wi.pages.site.DirectLaunch.propagateDirectLaunchInfo ( web, redirectURL);
					viewControl.setRedirectURL ( redirectURL);
				}
				viewControl.setLogout ( loggedIn ? "On" : "Off");
				com.obrotro.wi.types.ProductType productType = pageutils.Include.getSiteBranding ( wiContext) == com.obrotro.wi.types.UserInterfaceBranding.DESKTOPS ? com.obrotro.wi.types.ProductType.XEN_DESKTOP : com.obrotro.wi.types.ProductType.XEN_APP;
				viewControl.setProductType ( productType.ToString ());
				if ( pageutils.clientdetection.DetectionUtils.isJavaFallbackModeEnabled ( wiContext, JavaFallbackMode.AUTO))
					viewControl.setJavaFallback ( true);
				else if ( pageutils.clientdetection.DetectionUtils.isJavaFallbackModeEnabled ( wiContext, JavaFallbackMode.MANUAL))
				{
					if ( com.obrotro.wi.clientdetect.Mode.AUTO.Equals ( wizardState.getMode ()) || com.obrotro.wi.clientdetect.Mode.ADVANCED.Equals ( wizardState.getMode()))
						viewControl.setJavaFallback ( true);
				}
				viewControl.setAccessGatewayCompatibility ( pageutils.AGEUtilities.isAGEIntegrationEnabled ( wiContext));
				// Skipped inside a hidden frame so the later return redirect does not land on the
				// frame's URL.
				if ( ! wizardState.isInHiddenFrame ())
					pageutils.PageHistory.recordCurrentPageURL ( web);
				// The state is committed and the adaptor released before rendering, because no
				// user context is checked out on this path.
				userEnv.commitState ();
				userEnv.destroy ();
				return true;
			}
		}
        
		/// <summary>
		/// This method is similar to the Outputs.processWizardResult except that it does the processing without
		/// the Wizard.
		/// </summary>
		[JavaThrownExceptions("1;java/net/UnknownHostException;")]
		private void  forceUseOfJavaClient()
		{
			// obtain UserContext if user logged in
			// Note that we do not redirect the user to Main.jsp if they are already logged in but instead show them
			// the login page but since they are already logged in they will see their user name and can simply log out
			// and log back in again, or they can log in as a different user
			com.obrotro.wing.webpn.UserContext userContext = null;
			if ( pageutils.Include.isLoggedIn ( wiContext.getWebAbstraction ()))
				userContext = pageutils.SessionUtils.checkOutUserContext ( wiContext);

			// Save the fact that we want to use the Java Client, no detection needed
			UserPreferences updatedUserPrefs = pageutils.Include.getRawUserPrefs ( wiContext.getUserEnvironmentAdaptor ());
			updatedUserPrefs.setForcedClient ( java.lang.Boolean.TRUE);
			updatedUserPrefs.setClientType ( com.obrotro.wi.types.MPSClientType.JAVA);

			// Save the content in the writeableUserPrefs object either in the UserContext if logged in or UserEnvironmentAdaptor if not
			// Note that we do not want to save another type of access besides remote access, just in case
			// they don't have any access available.  Then it is too late to tell them.
			if ( userContext == null)
			{
				pageutils.Include.saveUserPrefsPreLogin ( updatedUserPrefs,  wiContext);
			}
			else
			{
				pageutils.Include.saveUserPrefs ( updatedUserPrefs, wiContext, userContext);
			}

			// Return the user context to the session
			if ( userContext == null)
			{
				wiContext.getUserEnvironmentAdaptor ().commitState ();
				wiContext.getUserEnvironmentAdaptor ().destroy ();
			}
			else
				pageutils.SessionUtils.returnUserContext ( userContext);

			// Create a feedback message to show that that we modified the settings
			String feedback = pageutils.UIUtils.getMessageQueryStr( MessageType.SUCCESS, "SettingsSaved");

			// Redirect the user to their Main.jsp either as a direct launch or as a normal main page for a logged in user
			pageutils.PageHistory.redirectToHomePage ( wiContext, feedback);
		}

	}

} // package
