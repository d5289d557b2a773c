/*
 * Backs the client settings page and carries state across three steps of one request. The
 * constructor reads the selected client, the available clients and the permission flags, and
 * records the user's saved Java client packages. processPostRequest replaces the client choice and
 * package flags with the values posted in the form. setupViewControl copies the state into the
 * control for display. savePreferences writes the state back to the user preferences and throws if
 * processPostRequest was not called first.
 */
using System;

using com.obrotro.wi.clientdetect;
using com.obrotro.wi.controls;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils.clientdetection;
using com.obrotro.wi.types;
using com.obrotro.wi.util;

namespace com.obrotro.wi.pageutils
{
	public class ClientSettingsUtils
	{
		WIContext wiContext = null;
		WebAbstraction web = null;
	
		/// <summary>
		/// True when the user may choose the remote client type. It controls both the client-type
		/// choice in the view and the saving of that choice.
		/// </summary>
		bool bCustomizeClients;
		bool bCustomizeJICAPackages;
		MPSClientType remoteClientType;
		bool autoClient;
		/// <summary>
		/// Remote clients that are enabled in the configuration and supported on this system. It is
		/// used to decide which client-type choices are shown.
		/// </summary>
		java.util.List possibleRemoteClients;

		/// <summary>
		/// The Java package flags start false and are set from the saved package set only when that
		/// set is not null.
		/// </summary>
		bool bJicaAudio;
		bool bJicaCDM;
		bool bJicaClipboard;
		bool bJicaConfigUI;
		bool bJicaPrinter;
        bool bJicaZero;

		bool bShowAdvancedModeWizardLink = false;
		bool bShowAutoModeWizardLink = false;

		/// <summary>
		/// Set by processPostRequest. savePreferences checks it and throws if it is false.
		/// </summary>
		bool bProcessPostDone = false;

		public ClientSettingsUtils(WIContext wiContext)
		{
			this.wiContext = wiContext;
			web = wiContext.getWebAbstraction();

			remoteClientType = Include.getSelectedRemoteClient(wiContext);
			possibleRemoteClients = DetectionUtils.getAvailableRemoteClients(wiContext);

			bCustomizeClients = Include.getAllowUserToCustomizeClient(wiContext);

			// Package customization requires permission plus either a Java selected client or no
			// support for the client wizard.
			bCustomizeJICAPackages = Include.getAllowUserToCustomizeJavaPackages(wiContext)
				&& (MPSClientType.JAVA.Equals(Include.getSelectedRemoteClient(wiContext))
				|| !Include.clientWizardSupported(wiContext));

			java.util.Set jicaPackages = wiContext.getUserPreferences().getJavaClientPackages();
			if (jicaPackages != null)
			{
				bJicaAudio         = jicaPackages.contains(JavaPackage.AUDIO);
				bJicaCDM           = jicaPackages.contains(JavaPackage.CLIENT_DRIVE_MAPPING);
				bJicaClipboard     = jicaPackages.contains(JavaPackage.CLIPBOARD);
				bJicaConfigUI      = jicaPackages.contains(JavaPackage.CONFIG_UI);
				bJicaPrinter       = jicaPackages.contains(JavaPackage.PRINTER_MAPPING);
                bJicaZero = jicaPackages.contains(JavaPackage.ZERO_LATENCY);
			}
            bShowAdvancedModeWizardLink = (Include.isWizardModeSupported(wiContext, Mode.ADVANCED) && DetectionUtils.clientsAvailableForDetection(wiContext, null));
			// The auto-mode link is offered only when the advanced link is not, so the view shows
			// at most one wizard link.
			bShowAutoModeWizardLink = !bShowAdvancedModeWizardLink && DetectionUtils.clientsAvailableForDetection(wiContext, null) && Include.isWizardModeSupported(wiContext, Mode.AUTO) && Include.isLoggedIn(web);
		}

		public virtual bool anyCustomizableSettings()
		{
			// The page has something to customize if the user may choose a client, choose Java
			// packages, or reach either wizard.
			return bCustomizeClients || bCustomizeJICAPackages || bShowAdvancedModeWizardLink || bShowAutoModeWizardLink;
		}

		public virtual void processPostRequest()
		{
			string clientTypeValue = web.getFormParameter("slClientType");
			remoteClientType = MPSClientType.fromString(clientTypeValue);
			// The value "AutoClient" is also passed to fromString above. The autoClient flag makes
			// savePreferences use the wizard's detected client instead.
			autoClient = com.obrotro.wing.util.Strings.equalsIgnoreCase("AutoClient", clientTypeValue);

			// A checkbox counts as selected only when its posted value equals "On", ignoring case.
			bJicaAudio = com.obrotro.wing.util.Strings.equalsIgnoreCase("On", web.getFormParameter("chkJICAAudio"));
			bJicaCDM = com.obrotro.wing.util.Strings.equalsIgnoreCase("On", web.getFormParameter("chkJICACDM"));
			bJicaClipboard = com.obrotro.wing.util.Strings.equalsIgnoreCase("On", web.getFormParameter("chkJICAClipboard"));
			bJicaConfigUI = com.obrotro.wing.util.Strings.equalsIgnoreCase("On", web.getFormParameter("chkJICAConfigUI"));
			bJicaPrinter = com.obrotro.wing.util.Strings.equalsIgnoreCase("On", web.getFormParameter("chkJICAPrinter"));
			bJicaZero = com.obrotro.wing.util.Strings.equalsIgnoreCase("On", web.getFormParameter("chkJICAZero")); 

			bProcessPostDone = true;
		}

		public virtual void setupViewControl(ClientSettingsControl clientSettingsControl)
		{
			clientSettingsControl.selectedClient = remoteClientType;
			// The advanced link, the auto link and the client-type choice are exclusive, tried in
			// that order. The Java packages are shown independently of them.
			if (bShowAdvancedModeWizardLink)
			{
				clientSettingsControl.showAdvancedModeWizardLink = true;
			}
			else if (bShowAutoModeWizardLink)
			{
				clientSettingsControl.showAutoModeWizardLink = true;
			}
			else if (bCustomizeClients)
			{
				clientSettingsControl.showClientType = true;
				clientSettingsControl.showICALocal = possibleRemoteClients.contains(MPSClientType.LOCAL_ICA);
				clientSettingsControl.showICAJava = possibleRemoteClients.contains(MPSClientType.JAVA);
				clientSettingsControl.showRDPEmbedded = possibleRemoteClients.contains(MPSClientType.EMBEDDED_RDP);

				// Set the inline help
				String why = "";
				// The inline help is built by appending the help text for each shown client in a
				// fixed order: native, Java, RDP. The result is passed into the "Help_ClientType"
				// string.
				if (clientSettingsControl.showICALocal)
				{
					why = why + wiContext.getString("Help_ClientType_Native");
				}
				if (clientSettingsControl.showICAJava)
				{
					why = why + wiContext.getString("Help_ClientType_Java");
				}
				if (clientSettingsControl.showRDPEmbedded)
				{
					why = why + wiContext.getString("Help_ClientType_RDP");
				}

				clientSettingsControl.clientTypeInlineHelp = wiContext.getString("Help_ClientType", why);
			}

			if (bCustomizeJICAPackages)
			{
				clientSettingsControl.showJicaPackages = true;

				clientSettingsControl.jicaAudioSelected = bJicaAudio;
				clientSettingsControl.jicaCDMSelected = bJicaCDM;
				clientSettingsControl.jicaClipboardSelected = bJicaClipboard;
				clientSettingsControl.jicaConfigUISelected = bJicaConfigUI;
				clientSettingsControl.jicaPrinterSelected = bJicaPrinter;
                clientSettingsControl.jicaZeroSelected = bJicaZero;
                
			}
		}

		private MPSClientType getAutoClientType()
		{
			// Returns null when the detection wizard has no remote client result.
			MPSClientType clientType = null;

			Client remoteClient = Include.getWizardState(wiContext).getRemoteClientResult();
			if (remoteClient != null)
			{
				clientType = remoteClient.getClientType().getMPSClientType();
			}

			return clientType;
		}

		private void savePrefs(UserPreferences userPrefs, WIContext wiContext, com.obrotro.wing.webpn.UserContext userContext)
		{
			// A null user context means the user is not logged in, so the prefs are saved through
			// the pre-login path.
			if (userContext == null)
			{
				Include.saveUserPrefsPreLogin(userPrefs, wiContext);
			}
			else
			{
				Include.saveUserPrefs(userPrefs, wiContext, userContext);
			}
		}

		public virtual void savePreferences(com.obrotro.wing.webpn.UserContext userContext)
		{
            if (!bProcessPostDone)
			{
				throw new java.lang.RuntimeException("clientSettingsUtils: you must call processPostRequest() before calling savePreferences()");
			}

			// Works on the raw user preferences, which are saved twice below.
			UserPreferences userPrefs = Include.getRawUserPrefs(wiContext.getUserEnvironmentAdaptor());

			// Save the client settings
			if (bCustomizeClients)
			{
				// With AutoClient, the detected client is saved with forced set to false. If
				// nothing was detected, the client preferences are left unchanged.
				if (autoClient)
				{
					remoteClientType = getAutoClientType();
					if (remoteClientType != null)
					{
						userPrefs.setClientType(remoteClientType);
						userPrefs.setForcedClient(new java.lang.Boolean(false));
					}
				}
				else if (remoteClientType != null)
				{
					// An explicitly chosen client is saved with forced set to true.
					userPrefs.setClientType(remoteClientType);
					userPrefs.setForcedClient(new java.lang.Boolean(true));
				}
			}

			// The first save stores the client choice before the selected client is read again.
			// Only a Java selection then lets the package set be written.
			savePrefs(userPrefs, wiContext, userContext);

            // get the selected remote client
            remoteClientType = Include.getSelectedRemoteClient(wiContext);

			// Save the JICA pakcages
			if (bCustomizeJICAPackages && MPSClientType.JAVA.Equals(remoteClientType))
			{
				// Builds a new set from the flags, so packages that are not ticked are dropped
				// from the saved set.
				java.util.HashSet jicaPackages = new java.util.HashSet();
				if (bJicaAudio) jicaPackages.add(JavaPackage.AUDIO);
				if (bJicaCDM) jicaPackages.add(JavaPackage.CLIENT_DRIVE_MAPPING);
				if (bJicaClipboard) jicaPackages.add(JavaPackage.CLIPBOARD);
				if (bJicaConfigUI) jicaPackages.add(JavaPackage.CONFIG_UI);
				if (bJicaPrinter) jicaPackages.add(JavaPackage.PRINTER_MAPPING);
                if (bJicaZero) jicaPackages.add(JavaPackage.ZERO_LATENCY);

				userPrefs.setJavaClientPackages(jicaPackages);
			}

			savePrefs(userPrefs, wiContext, userContext);
		}
	}
}
