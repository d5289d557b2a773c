using com.obrotro.wi;
using com.obrotro.wi.install;
using com.obrotro.wi.install.gui;
using com.obrotro.wi.install.cli;
using com.obrotro.wi.install.@file;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.iis;
using com.obrotro.wi.install.msi;
using com.obrotro.wi.install.progress;
using com.obrotro.wi.install.registry;
using com.obrotro.wi.install.remote;
using com.obrotro.wi.install.site;
using com.obrotro.wi.install.eventsource;
using com.obrotro.wi.util;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using java.io;
using java.util;
using java.lang;
using java.text;
using Exception = System.Exception;
using StringImpl = com.ms.vjsharp.lang.StringImpl;
using ObjectImpl = com.ms.vjsharp.lang.ObjectImpl;
using Utilities = com.ms.vjsharp.util.Utilities;
using System;
namespace com.obrotro.wi.install
{
	
	/// <summary> Setup is the main Setup.exe class. Setup requires the
	/// WebInterface msi file in the same directory as the setup executable.<p>
	/// 
	/// Setup can be run in interactive mode, in which GUI dialogs are
	/// displayed else non interactive mode, in which command line options
	/// need to be specified to provide information and runtime options to
	/// setup.<p>
	/// 
	/// Setup call the SiteLibTool to parse command line options and to create
	/// any sites specified using command line options.<p>
	/// 
	/// Setup invokes the Windows installer using the WebInterface.msi file to
	/// first install the files that will eventually exist in the client common
	/// files directory and then create the web sites using command line
	/// options.<p>
	/// 
	/// Setup moves any old (Web Interface 4.1/MCM) sites to URL sets and
	/// deletes these old sites. This is invoked only if the sites were created
	/// using 4.5 uninstaller.<p>
	/// 
	/// Setup performs post installation cleanups.<p>
	/// </summary>
    [Serializable]
	public partial class Setup
	{
		
		/// <summary> Constants</summary>
		private const string WEB_INTERFACE_MSI = "WebInterface-IIS.msi";
		private const string WI_INSTALL_OPTIONS = "WI_INSTALL_OPTIONS";
		private const string FROM_AUTORUN_OPTION = "FROM_AUTORUN";
		private const string SELF_EXTRACTOR_FILENAME_OPTION = "SELF_EXTRACTOR_FILENAME";
		private const string LANGUAGE_OPTION = "LANGUAGE";
		private const string WI_COMMAND_LINE = "WI_COMMAND_LINE";
		private const string VALUE_TRUE = "TRUE";
		
		private const string PLEASE_WAIT_POST_LANGUAGE_SELECTION = "PleaseWaitPostLanguageSelection";
		private const string PLEASE_WAIT_SITE_PROCESSING = "PleaseWaitSiteProcessing";
		private const string PLEASE_WAIT_FINISHING_UP = "PleaseWaitFinishingUp";
		private const string PLEASE_WAIT_NON_INTERACTIVE = "PleaseWaitNonInteractive";
		
		// Interactive mode please wait post language selection progress points
		private const int POST_LSEL_FOUND_UPGRADEABLE_INSTALLATIONS = 1;
		private const int POST_LSEL_LOCALIZED_INSTALLER = 2;
		private const int POST_LSEL_POINTS = 2;
		
		// Interactive mode finishing up progress points
		private const int FINISHING_UP_LOCKDOWN_COMPLETE = 1;
		private const int FINISHING_UP_DEFAULT_OR_UPGRADE = 2;
		private const int FINISHING_UP_POINTS = 2;
		
		// Silent progress points
		private const int SILENT_POST_LSEL_COMPLETE = 1;
		private const int SILENT_MSI_COMPLETE = SILENT_POST_LSEL_COMPLETE + 1;
		private const int SILENT_FINISHING_UP_COMPLETE = SILENT_MSI_COMPLETE + 1;
		private const int SILENT_SITE_PROCESSING_COMPLETE = SILENT_FINISHING_UP_COMPLETE + 1;
		private const int SILENT_POINTS = SILENT_SITE_PROCESSING_COMPLETE;
		
		// Autorun constants
		private const string OBROTRO_INSTALL_HIVE = "SOFTWARE\\Obrotro\\Install";
		private const string DISABLE_OBROTRO_AUTORUN_KEY = "DisableClientCdAutorun";

		/// <summary> Runs setup and cleans up
		/// 
		/// </summary>
		/// <param name="args">
		/// </param>
        public static void main(String[] args)
        {
            // Forces the J# runtime's static initializer to run before any J# string or collection
            // helper is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ObjectImpl).TypeHandle);
			System.Windows.Forms.Application.EnableVisualStyles();

			int returnCode = 0;

			// Setup runs in its own AppDomain and is reached through a proxy, so it must stay
			// serializable or remotable. Unloading the domain drops everything setup loaded there.
			AppDomain domain = AppDomain.CreateDomain(SETUP_DOMAIN);
			Setup setup = (Setup) domain.CreateInstanceAndUnwrap(
				System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
				java.lang.Class.ToType((java.lang.Class.FromType(typeof(Setup)))).FullName);

			// Create a temp directory in the "temp" path
			System.String tempPath = new NTUtil().generateUniqueFilename(
				System.IO.Path.Combine(System.IO.Path.GetTempPath(), "WITemp"), "");

			try
			{
				// The directory must exist before doSetup, because localisation and the installer
				// write into it.
				System.IO.Directory.CreateDirectory(tempPath);
				returnCode = setup.doSetup(args, tempPath);
			}
			finally
			{
				// The domain is unloaded before the temp directory is deleted, so the directory is
				// not deleted while setup in that domain is still running.
				AppDomain.Unload(domain);
				// Delete the temp directory regardless of how setup ends
				try
				{
					// Delete failures are ignored so that a locked or missing temp directory
					// cannot change the exit code.
					System.IO.Directory.Delete(tempPath, true);
				}
				catch (Exception)
				{
				}
				// Exit runs inside finally, so the process ends here even when doSetup throws; the
				// cleanup call after the try block is never reached.
				java.lang.System.exit(returnCode);
			}

			Utilities.cleanupAfterMainReturns();
		}
		
		private const string SETUP_DOMAIN = "setupDomain";
		/// <summary> Actual Setup</summary>
		/// <param name="args">  command line arguments
		/// </param>
		/// <returns> non zero return value if there is an error or the user
		/// cancels out.
		/// </returns>
		public virtual int doSetup(System.String[] args, System.String tempPath)
		{
			
			int returnCode = 0;
			
			SetupActionEnvironment setupActEnv = new SetupActionEnvironment(new SetupOptionFactory(), new NTSiteDefinitionFactory(), Class.FromType(typeof(NTSiteProcessor)));
			OutputWriter.setOutputWriter(new OutputWriter());
			ErrorReporter.setErrorReporter(new SetupErrorReporter());
			Warner.setWarner(new SetupWarner());
			Util.setUtil(new NTUtil());

			java.util.List upgInstallations = null;
			
			try
			{
				System.String startupPath = System.Windows.Forms.Application.StartupPath;
				
				// Builds the summary of environment variables available to
				// this process
				setupActEnv.addLanguagePackLocation(startupPath);
				
				// The privilege check comes before option parsing, so a user without enough rights
				// gets that error and not an options error.
				if (!setupActEnv.hasSufficientPrivileges())
				{
					throw new NTSiteLibException(NTSiteLibException.INSUFFICIENT_INSTALL_PRIVILEGES);
				}
				
				// A nonzero code means the options were rejected or already fully handled, and all
				// install work is skipped.
				returnCode = SiteLibTool.parseOptions(args, setupActEnv);
				if (returnCode == 0)
				{
					// Environment options are applied after the command line, so a LANGUAGE value
					// here overrides the language selection and sets languageOnCLI.
					parseOptionsInEnvironment(setupActEnv);
					
					// If the .EXE is run from the client CD generated from
					// the AMC then the "running" self extractor will have a
					// dialog displayed. We hide it until any security
					// configuration has been done, that way the user does not
					// have the ability to remove the source files.
					hideSelfExtractorDialog(setupActEnv);

					InstallerWrapper installerW = new InstallerWrapper();
					bool commonFilesInstalled = installerW.commonFilesInstalled();
					// The language dialog, admin console check and prerequisite checks run only
					// for a fresh install or upgrade. A repair or uninstall of existing common
					// files skips them.
					if (!commonFilesInstalled)
					{
						displayLanguageSelectionDialog(setupActEnv);
						checkForASC(setupActEnv);
						runPreReqChecks(setupActEnv, installerW);
					}
					
					PleaseWait pleaseWait = null;
					if (setupActEnv.getShowAnyUI())
					{
						pleaseWait = displayPleaseWaitDialog(setupActEnv, 
							(!setupActEnv.isInteractive()) ? PLEASE_WAIT_NON_INTERACTIVE : PLEASE_WAIT_POST_LANGUAGE_SELECTION);
					}
					else
					{
						// With no UI, a no-op progress sink is installed so later getProgress
						// calls never return null.
						setupActEnv.setProgress(new NullProgressPoints());
					}
					
					// The number of progress points and the events triggering
					// progress points are marked out in this particular
					// source file.
					
					// The following progress points are used by GUI and non
					// GUI invocations.
					
					if (!setupActEnv.isInteractive())
					{
						// Inserting SILENT_POINTS will set the tick resolution
						// to 100% / SILENT_POINTS.

						setupActEnv.getProgress().insertProgressPoints(SILENT_POINTS);
					}

					setupActEnv.getProgress().insertProgressPoints(POST_LSEL_POINTS);
					
					// Parse the installer package and build the storage
					// mappings that will be used for subsequent
					// customisation tasks
					// Actually, before passing the msi file to the
					// InstallerWrapper, set the msi file.
					installerW.setMsiFile(startupPath + System.IO.Path.DirectorySeparatorChar + WEB_INTERFACE_MSI);
					// Tells the package it was started by this setup and not opened directly.
					installerW.addProperty("RUN_FROM_WEBINTERFACESETUP", "1");
					
					bool installationExists = false;
					if (!commonFilesInstalled)
					{
						upgInstallations = installerW.getUpgradeableInstallations();
						// getUpgradeableInstallations is called only for a fresh install.
						// Otherwise upgInstallations stays null and the finally block skips
						// closing.
						installationExists = findExistingSitesToUpgrade(setupActEnv, installerW, commonFilesInstalled, upgInstallations);
					}

					setupActEnv.getProgress().crossProgressPoint(POST_LSEL_FOUND_UPGRADEABLE_INSTALLATIONS);
					
					// Customise the installer package/msi file so it installs
					// in the correct language
					
					localiseInstaller(setupActEnv, installerW, tempPath);
					
					// Configure the web interface files on the file system
					
					if (!commonFilesInstalled)
					{
						install(setupActEnv, installerW, installationExists, pleaseWait, upgInstallations, tempPath);		
					}
					else
					{
						// Gets in here only if Web Interface Setup package is
						// being invoked on the same machine on which web
						// interface has already been installed.

						repairOrUninstall(setupActEnv, installerW, pleaseWait, tempPath);
					}
					
					// End of the SILENT_*, MSI_*, INTERACTIVE_* progress
					// points
					setupActEnv.getProgress().crossProgressPoint(POST_LSEL_LOCALIZED_INSTALLER);
					if (!setupActEnv.isInteractive())
					{
						setupActEnv.getProgress().crossProgressPoint(SILENT_FINISHING_UP_COMPLETE);
					}
					
					// pleaseWait is null when no UI is shown. In interactive mode install and
					// repairOrUninstall have closed the first dialog and put a finishing-up one in
					// as the progress sink, which is the one shown now.
					if (pleaseWait != null)
					{
						pleaseWait = (PleaseWait) setupActEnv.getProgress();
					}

					// Create sites
					returnCode = processSites(setupActEnv, pleaseWait);
					
					if (pleaseWait != null)
					{
						pleaseWait.closeDialog();
					}
					
					// If site processing was okay then we can continue with
					// other customisations
					if (returnCode == 0)
					{
						// The admin console is launched only when site processing returned 0.
						if (setupActEnv.launchASC())
						{
							launchASC();
						}
					}
				}
			}
			catch (Exception e)
			{
				// Every failure, including a user cancel, is turned into a return code here, so
				// main always reaches its cleanup.
				returnCode = NTErrorReporter.getNTErrorReporter().handleError(setupActEnv, e);
			}
			finally
			{
				// Each old installation holds an open handle that must be closed even after a
				// failure. The logger is closed last so these steps can still log.
				if (upgInstallations != null)
				{
					java.util.Iterator installationIterator = upgInstallations.iterator();
					while (installationIterator.hasNext())
					{
						OldInstallation installation = (OldInstallation) installationIterator.next();
						installation.close();
					}
				}
				
				Logger.getLogger().close();
			}
			
			return returnCode;
		}
		
		/* Contains flag to indicate whether the .msi file is part of a patch application.
		*  True: if it is a patch application; False: otherwise.
		*/
		private bool isRemoteUpgrade = false;
		/// <summary>
		/// Set by findExistingSitesToUpgrade and read later by addUpgradeProperties, so the search
		/// must run before the install properties are added.
		/// </summary>
		private bool hasMCMSites = false;
		
		/// <summary> Hides the self extractor dialog if it was present earlier.<p>
		/// </summary>
		/// <param name="setupActEnv">setup runtime properties
		/// </param>
		private void hideSelfExtractorDialog(SetupActionEnvironment setupActEnv)
		{
			SelfExtractorDialog dlg = setupActEnv.getSelfExtractorDialog();
			if (dlg != null)
			{
				dlg.hideDialog();
			}
		}
		
		/// <summary> Displays the language selection dialog if setup is being
		/// run in interactive mode else does nothing. Records the
		/// selected language if setup in interactive mode.
		/// 
		/// </summary>
		/// <param name="setupActEnv">
		/// </param>
		/// <throws>  SiteLibException </throws>
		private void  displayLanguageSelectionDialog(SetupActionEnvironment setupActEnv)
		{

			if (setupActEnv.isInteractive() && !setupActEnv.languageOnCLI())
			{
				// Application.Run blocks until the language form closes. A cancel is read
				// afterwards from the environment.
				System.Windows.Forms.Application.Run(new LanguageSelection(setupActEnv));
				if (setupActEnv.cancelledInGUI())
				{
					throw new SiteLibException(NTSiteLibException.CANCELLED);
				}
			}
		}

		/// <summary>
		/// Checks for a Obrotro Admin Console installation
		/// </summary>
		/// <param name="setupActEnv"></param>
		/// <exception cref="SiteLibException"></exception>
		private void  checkForASC(SetupActionEnvironment setupActEnv)
		{

			if (setupActEnv.checkForASC())
			{
				VersionNumber ascVersion = RegistryUtil.getASCInstalledVersion();
				// A missing console version counts as too old, so any console older than the
				// required version stops setup.
				if (ascVersion == null || ascVersion.compareTo(Version.getAMCVersionNumber()) < 0)
				{
					throw new SiteLibException(NTSiteLibException.ADMIN_CONSOLE_NOT_FOUND);
				}
			}
		}

		/// <summary> 
		/// Run pre-requisites checks: checks whether IIS is installed on the
		/// target machine, whether the IIS mode is set to 32/64 bit, and
		/// whether prerequisite ASP.net files are installed and enabled on the
		/// target machine
		/// </summary>
		/// <param name="setupActEnv">set up runtime properties</param>
		/// <param name="installerW">the OS installer to query the upgradeable products</param>
		/// <exception cref="SiteLibException">If the user cancels while being prompted that the iis mode needs to be switched</exception>
		/// <exception cref="NTSiteLibException">If the IIS, the required version of ASP.net is not installed or accessible.</exception>
		private void  runPreReqChecks(SetupActionEnvironment setupActEnv, InstallerWrapper installerW)
		{
			

			// Ensure IIS is installed
			checkForIIS();

			// Ensure IIS is in 32bit mode
			switchIISMode(setupActEnv);

			// Only .NET 2 is supported
			checkForASPDotNet(setupActEnv);

			// This must run before runInstaller reads the property bag. It is only reached on a
			// fresh install.
			if (setupActEnv.getDisableNetfxCheck())
			{
				installerW.addProperty("DISABLE_NETFX_CHECK", "1");
			}
		}
		
		/// <summary>
		/// Checks for the existence of IIS and the ASPDotNet extensions.  If IIS or
		/// ASPDotNet is not installed properly the entire installation will fail.
		/// This can be set to be a warning only condition, but in the past, it is
		/// found to be deemed result in a better installation situation.
		/// </summary>
		/// <exception cref="NTSiteLibException">If the IIS or needed extension are not accessible</exception>
		private void checkForIIS()
		{
			int majorVersion = IISUtil.getIISMajorVersion();
			// A major version of 0 means IIS is not installed. IIS 7 and later also need the IIS 6
			// compatibility layer and ASP.NET. Every version must then answer isIISContactable.
			if (majorVersion == 0)
			{
				// IIS is not installed, raise an exception
				throw new NTSiteLibException(NTSiteLibException.IIS_NOT_INSTALLED);
			}
			else if (majorVersion >= 7)
			{
				if (!IISUtil.isIIS6CompatibilityInstalled())
				{
					throw new NTSiteLibException(NTSiteLibException.NO_IIS_6_COMPATIBILITY);
				}

				if (!IISUtil.isASPNETInstalledOnIIS7())
				{
					throw new NTSiteLibException(NTSiteLibException.ASPDOTNET_NOT_INSTALLED);
				}
			}

			if (!IISUtil.isIISContactable())
			{
				throw new NTSiteLibException(NTSiteLibException.IIS_NOT_INSTALLED);
			}
		}		
		
		/// <summary>
		/// Checks for whether IIS is running in 32 or 64 bit mode.  If it is
		/// running in the 64 bit mode, the 32 bit mode switch is automatically
		/// set (if silent specified) or a prompt is displayed asking the user to
		/// do this.  It no such mode switch is available, the installation exist
		/// while telling what to do if the user got to this point.
		/// </summary>
		/// <param name="setupActEnv">set up runtime properties</param>
		/// <exception cref="SiteLibException">If the user cancels while being prompted that the iis mode needs to be switched</exception>
		private void switchIISMode(SetupActionEnvironment setupActEnv)
		{
			if (IISUtil.isIISmodeSwitchRequired())
			{
				// Switch IIS to 32bit mode
				if (setupActEnv.getAutoSwitchIIS() || 
					(setupActEnv.getShowAnyUI() && promptUserToSwitchIISMode(setupActEnv)))
				{
					IISUtil.switchIISto32bitMode();
				}
				else
				{
					throw new SiteLibException(NTSiteLibException.CANCELLED);
				}
			}
		}
		
		/// <summary>
		/// Checks whether ASPDotNet is installed, and the appropriate extensions are enabled.
		/// If appropriate extensions are not installed, but the extensions application
		/// files are there, then the extensions are enabled.  If the extensions application
		/// files are not present, then installation of such extensions are needed.  Such
		/// checks are only done for non IIS 7 platforms.
		/// </summary>
		/// <param name="setupActEnv">setup runtime properties</param>
		/// <exception cref="SiteLibException">If the user cancels while being prompted to enable the ASPDotNet extensions.</exception>
		private void checkForASPDotNet(SetupActionEnvironment setupActEnv)
		{
			// On IIS 7 and later, ASP.NET was already checked in checkForIIS. Here ASP.NET is
			// installed without a prompt, but enabling it follows the same consent rule as
			// switchIISMode.
			if (IISUtil.getIISMajorVersion() < 7)
			{
				if (IISUtil.isASPNET2x32installRequired())
				{
					IISUtil.installASPNET2x32();
				}
				
				if (IISUtil.isASPNET2x32enableRequired())
				{
					if (setupActEnv.getAutoEnableASPNET() || 
						(setupActEnv.getShowAnyUI() && promptUserToEnableASPNET(setupActEnv)))
					{
						IISUtil.enableASPNET2x32();
					}
					else
					{
						throw new SiteLibException(NTSiteLibException.CANCELLED);
					}
				}
			}
		}
		
		
		/// <summary>
		/// Searches for existing Web Installations for Obrotro tools and collisions
		/// </summary>
		/// <param name="setupActEnv">runtime information for how to behave</param>
		/// <param name="installerW">access to existing installations</param>
		/// <param name="commonFilesInstalled">is the common files (not to rebuild) already installed</param>
		/// <param name="upgInstallations">list of installations to examined</param>
		/// <returns>true if existing sites can be upgraded, false otherwise</returns>
		/// <exception cref="SiteLibException">thrown if existing blocking conditions are met (example, cancel of upgrade)</exception>
		private bool  findExistingSitesToUpgrade(SetupActionEnvironment setupActEnv, InstallerWrapper installerW, bool commonFilesInstalled, java.util.List upgInstallations)
		{
			bool installationExists = false;
			
			
			java.util.Iterator instIterator = upgInstallations.iterator();
			java.util.List remoteUrlSetInst = new java.util.ArrayList();
			java.util.List remoteMCMInst = new java.util.ArrayList();
			
			while (instIterator.hasNext())
			{
				// Any upgradeable installation, of any kind, counts as existing, so the install
				// runs as an upgrade.
				installationExists = true;
				OldInstallation installation = (OldInstallation)instIterator.next();
				if (installation is Post40Installation)
				{
					// The installation is from 4.5
					if (((Post40Installation) installation).getRemoteSites(remoteUrlSetInst, remoteMCMInst) && !isHotfix(installation))
					{
						isRemoteUpgrade = true;
					}

					if (((Post40Installation) installation).hasMCMSites())
					{
						hasMCMSites = true;
					}
				}
				else if (installation is Pre40MCMInstallation)
				{
					// The installation is pre 4.5 MCM
					hasMCMSites = true;
				}
			}
			
			
			// The remote-site warning is shown only in interactive mode. A true result, meaning
			// the user declined, cancels setup.
			if (setupActEnv.isInteractive() && 
				RemoteSite.showWarningMessage(setupActEnv, remoteUrlSetInst, remoteMCMInst))
			{
					throw new SiteLibException(NTSiteLibException.CANCELLED);
			}
			
			return installationExists;
		}
		
		/// <summary> Performs MSI localisation
		/// 
		/// </summary>
		/// <param name="setupActEnv">
		/// </param>
		/// <param name="installerW">
		/// </param>
		/// <param name="tempPath">
		/// </param>
		/// <throws>  SiteLibException </throws>
		private void  localiseInstaller(SetupActionEnvironment setupActEnv, InstallerWrapper installerW, System.String tempPath)
		{
			// Builds the localized package in the temp directory. It must run before install or
			// repairOrUninstall, which run it.
			installerW.createLocalizedInstaller(setupActEnv, tempPath);
			
			// Increment progress
			setupActEnv.getProgress().crossProgressPoint(POST_LSEL_LOCALIZED_INSTALLER);
			if (!setupActEnv.isInteractive())
			{
				// Crossed here before the MSI runs. SILENT_MSI_COMPLETE is crossed in doCleanUp.
				setupActEnv.getProgress().crossProgressPoint(SILENT_POST_LSEL_COMPLETE);
			}
		}
		
		/// <summary> Invokes the windows installer to install the files and the sites
		/// 
		/// </summary>
		/// <param name="setupActEnv">
		/// </param>
		/// <param name="installerW">
		/// </param>
		/// <param name="isUpgrade">
		/// </param>
		/// <param name="pleaseWaitDialog"> the please wait dialog reference
		/// </param>
		/// <param name="upgInstallations">
		/// </param>
		/// <throws>  SiteLibException </throws>
		private void  install(SetupActionEnvironment setupActEnv, InstallerWrapper installerW, bool isUpgrade, PleaseWait pleaseWaitDialog, java.util.List upgInstallations, System.String tempPath)
		{
			try
			{
				addInstallProperties(setupActEnv, installerW);
				if (isUpgrade)
				{
					addUpgradeProperties(setupActEnv, installerW);
				}
				// Client CD autorun is disabled while the MSI runs. doCleanUp re-enables it
				// (enableAutorun is true) whether the install succeeded or failed.
				disableObrotroCDAutorun();
				if (setupActEnv.isInteractive() && pleaseWaitDialog != null)
				{
					// The dialog is closed so the MSI's own UI can take over. doCleanUp opens a
					// new finishing-up dialog afterwards.
					pleaseWaitDialog.closeDialog();
				}
				installerW.runInstaller(setupActEnv.isInteractive(), setupActEnv, tempPath);
			}
			finally
			{
				// Cleanup and lockdown run even when the installer throws. The steps after finally
				// run only on success.
				doCleanUp(setupActEnv, installerW, pleaseWaitDialog, true);
			}
			// Runs after the MSI, so the common files location is read from the registry the
			// installer just wrote.
			customiseInstallLangConf(setupActEnv, RegistryUtil.getCommonFilesLocation());
			if (isUpgrade)
			{
				// Sites are moved to the new installation before each old product is uninstalled,
				// because the old installation provides the site definitions.
				doUpgradeSites(setupActEnv, upgInstallations);
			}
			EventSourceUtil.createEventSources();
		}
		
		///	<summary> 
		///	Invokes the windows installer to repair or uninstall the installation.
		///	</summary>
		///	<param name="setupActEnv">runtime information to manage operation of setup</param>
		///	<param name="installerW">the installer object used to configure or repair the installation</param>
		///	<param name="pleaseWaitDialog">the please wait dialog</param>
		/// <exception cref="SiteLibException">If a problem occurs in configuration of the installation.</exception>
		private void  repairOrUninstall(SetupActionEnvironment setupActEnv, InstallerWrapper installerW, PleaseWait pleaseWaitDialog, System.String tempPath)
		{
			try
			{
				if (setupActEnv.silentUninstall())
				{
					// REMOVE=ALL makes the MSI uninstall the whole product, not repair it.
					installerW.addProperty("REMOVE", "ALL");
				}

				if (setupActEnv.isInteractive() && pleaseWaitDialog != null)
				{
					pleaseWaitDialog.closeDialog();
				}
				
				installerW.runInstaller(setupActEnv.isInteractive(), setupActEnv, tempPath);
			}
			finally
			{	
				// Passes false, so autorun is not re-enabled after a repair or uninstall.
				doCleanUp(setupActEnv, installerW, pleaseWaitDialog, false);
			}
		}
		
		///	<summary> 
		/// Adds properties that should only be used when performing an installation
		///	</summary>
		///	<param name="setupActEnv">runtime information for how operations are to behave</param>
		///	<param name="installerW">installer to use to gather available information about existing installations</param>
		private void  addInstallProperties(SetupActionEnvironment setupActEnv, InstallerWrapper installerW)
		{
			System.String commonPath = setupActEnv.getCommonFilesPath();

			// Set the CD source location for Client upgrades
            System.String cdSrcPath = setupActEnv.getClientCDSrcPath();
            if (cdSrcPath != null)
			{
				installerW.addProperty("CLIENT_CD_LOCATION", cdSrcPath);
			}

			if (commonPath != null)
			{
				installerW.addProperty("CTX_SITEMGR_LOCATION", commonPath);
			}
			else
			{
				// With no common path given, the default comes from the newest installed version
				// of this product code. If nothing is found, CTX_SITEMGR_LOCATION is not set.
				VersionNumber mostRecentWIversion = installerW.getMostRecentInstalledVersionOf("{6D776606-160F-428F-8852-BDFBEC55CDB9}");

				System.String mostRecentCommonPath = RegistryUtil.getCommonFilesLocation(mostRecentWIversion);
				if (mostRecentCommonPath != null)
				{
					// Strip off the right most path
					mostRecentCommonPath = mostRecentCommonPath.Substring(0, (mostRecentCommonPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1 - 1));
					installerW.addProperty("CTX_SITEMGR_LOCATION", mostRecentCommonPath);
				}
			}
			
			if (setupActEnv.runFromAutorun())
			{
				installerW.addProperty("RUN_FROM_AUTORUN", "1");
			}

			if (setupActEnv.getSelfExtractorFilename() != null)
			{
				installerW.addProperty(SELF_EXTRACTOR_FILENAME_OPTION, setupActEnv.getSelfExtractorFilename());
			}

			if (setupActEnv.getSelfExtractorVolumeSerialNumber() != null)
			{
				installerW.addProperty("SELF_EXTRACTOR_VOLUME_SERIAL_NUMBER", setupActEnv.getSelfExtractorVolumeSerialNumber());
			}
			
			if (setupActEnv.isInteractive() && setupActEnv.checkForASC())
			{
				installerW.addProperty("ADMIN_CONSOLE_DETECTED", "1");
			}
			
			if (setupActEnv.isInteractive() && setupActEnv.iisSiteRestartRequired())
			{
				installerW.addProperty("IIS_SITE_RESTART_REQUIRED", "1");
			}
			
			// Only display warning about unsupported products if this is
			// an interactive installation.
			if (setupActEnv.isInteractive() && installerW.getUnsupportedProductsInstalled())
			{
				installerW.addProperty("UNSUPPORTED_VERSION_DETECTED", "1");
			}
		}
		
		///	<summary> 
		/// Adds properties that should only be used when performing an upgrade
		///	</summary>
		///	<param name="setupActEnv">runtime information for how to perform operations</param>
		///	<param name="installerW">installer able to report existing script characteristics</param>
		private void  addUpgradeProperties(SetupActionEnvironment setupActEnv, InstallerWrapper installerW)
		{
			installerW.addProperty("UPGRADE_OLD_SITES", "1");
			if (hasMCMSites)
			{
				installerW.addProperty("ATTEMPTED_MCM_SITE_UPGRADE", "1");
			}
		}
		
		
		///	<summary> 
		/// Displays a please wait dialog as the main userinterface is being disposed of and replaced (if appropriate)
		///	</summary>
		///	<param name="setupActEnv">runtime information for how to perform operations, and accessor for user interface</param>
		///	<param name="msg">resource identifier for message to be displayed on the userinterface</param>
		///	<returns> the dialog created</returns>
		private PleaseWait displayPleaseWaitDialog(SetupActionEnvironment setupActEnv, System.String msg)
		{
			PleaseWait pleaseWaitDialog = null;
			DialogManagerThread pleaseWaitThread = null;
			
			pleaseWaitDialog = new PleaseWait(setupActEnv, msg);
			// The dialog becomes the progress sink, replacing any earlier one, so later progress
			// points update it.
			setupActEnv.setProgress(pleaseWaitDialog);
			
			// Run please wait dialog in thread - 
			// It has to be run in a new thread since the finishing up
			// dialog has to update it
			pleaseWaitThread = new DialogManagerThread(pleaseWaitDialog);
			// The dialog runs on its own thread so setup can keep working and update progress
			// while it is shown.
			pleaseWaitThread.start();
			// Calls on the dialog are passed to its thread, which needs its window for that.
			while (!pleaseWaitDialog.IsHandleCreated && !pleaseWaitDialog.IsDisposed)
			{
				System.Threading.Thread.Sleep(10);
			}
			return pleaseWaitDialog;
		}
		
		///	<summary> 
		/// Used to replace the language section within the file that contains information about language resources
		///	</summary>
		///	<param name="setupActEnv">runtime information for how to perform operations</param>
		///	<param name="commonFilesPath">the location where the common files should live</param>
		///	<exception cref="SiteLibException">If an error occurs while customizing the language descriptor file</exception>
		private void  customiseInstallLangConf(SetupActionEnvironment setupActEnv, System.String commonFilesPath)
		{
			System.String template = commonFilesPath + System.IO.Path.DirectorySeparatorChar + "InstallLanguage.conf.default";
			System.String customised = commonFilesPath + System.IO.Path.DirectorySeparatorChar + "InstallLanguage.conf";
			System.String templateEncoding = "UTF8";
			System.String customisedEncoding = "UTF8";
			
			// The template's [LANGUAGE] token is replaced with the chosen language, written UTF-8
			// to UTF-8.
			FileCustomization[] fileCustomizations = new FileCustomization[] {new TokenSubstitution("[LANGUAGE]", setupActEnv.getLanguage())};
			FileCustomizer fileCustomizer = new FileCustomizer(template, customised, templateEncoding, customisedEncoding, fileCustomizations);
			
			try
			{
				fileCustomizer.customize();
			}
			catch (IOException e)
			{
				// Throw an site lib exception so the error can be handled in the outer most try catch
				
				throw new SiteLibException(SiteLibException.CUSTOMIZATION_FAILED, commonFilesPath + System.IO.Path.DirectorySeparatorChar + "InstallLanguage.conf", e.Message);
			}
		}
		
		///	<summary> 
		/// Converts a 4.1 installation to a 4.5 installation, converting Relative paths
		/// to URL Sets and MCM sites to MCM 4.5 sites
		///	</summary>
		///	<param name="setupActEnv">runtime information for how to perform operations</param>
		///	<param name="upgInstallations">collection of installations</param>
		/// <exception cref="SiteLibException">If conversions fail</exception> 
		private void  doUpgradeSites(SetupActionEnvironment setupActEnv, java.util.List upgInstallations)
		{
			java.util.Iterator installationIterator = upgInstallations.iterator();
			while (installationIterator.hasNext())
			{
				// For each upgradeable installation
				OldInstallation installation = (OldInstallation) installationIterator.next();
				
				Logger.getLogger().log(Class.FromType(typeof(Setup)), "Processing next upgradeable installation", MessageSeverity.INFO);
				
				java.util.Iterator upgDefMapIterator = installation.getUpgradeDefMaps(setupActEnv).iterator();
				while (upgDefMapIterator.hasNext())
				{
					// For each old site definition
					java.util.Map upgDefMap = (java.util.Map) upgDefMapIterator.next();
					
					// Convert to a site option using default overwrite mode and create the site
					SiteOption siteOption = new SiteOption("c", new SiteDefinition(upgDefMap));
					Logger.getLogger().log(Class.FromType(typeof(Setup)), "Upgrading site using site option: " + siteOption, MessageSeverity.INFO);
					siteOption.actOn(setupActEnv);
				}

				Logger.getLogger().log(Class.FromType(typeof(Setup)), "Uninstalling next upgradeable installation", MessageSeverity.INFO);
				// Each old product is uninstalled only after all of its sites have been recreated.
				// A failure leaves the remaining installations untouched.
				installation.uninstallOldProduct(setupActEnv);
			}
		}

		/// <summary>
		/// Performs cleanup work regardless of how the calling method exits
		/// </summary>
		/// <param name="setupActEnv">runtime information - how to perform activities</param>
		/// <param name="installerW">installer object used to find out whether a repair or new installation just occured</param>
		/// <param name="pleaseWaitDialog">indicator whether it is in use</param>
		/// <param name="enableAutorun">should the autorun be enable or disabled (disable, during installation, enable during configuration only)</param>
		/// <exception cref="SiteLibException">If file security permissions can't be completed</exception>
		private void  doCleanUp(SetupActionEnvironment setupActEnv, InstallerWrapper installerW, PleaseWait pleaseWaitDialog, bool enableAutorun)
		{
			if (!setupActEnv.isInteractive())
			{
				setupActEnv.getProgress().crossProgressPoint(SILENT_MSI_COMPLETE);
			}
			else if (pleaseWaitDialog != null)
			{
				// In interactive mode with a progress window, a new finishing-up dialog replaces the
				// progress sink, where doSetup finds it again.
				pleaseWaitDialog = displayPleaseWaitDialog(setupActEnv, PLEASE_WAIT_FINISHING_UP);
				setupActEnv.setProgress(pleaseWaitDialog);
			}
			
			setupActEnv.getProgress().insertProgressPoints(FINISHING_UP_POINTS);
			
			if (enableAutorun)
			{
				enableObrotroCDAutorun();
			}
			
			// Perform permission related commands
			// To repair a package, or to uninstall from control panel will
			// not result in the configuration file (or the ability to configure)
			if (installerW.commonFilesInstalled())
			{
				lockdownCommonFiles(RegistryUtil.getCommonFilesLocation());
			}

			setupActEnv.getProgress().crossProgressPoint(FINISHING_UP_LOCKDOWN_COMPLETE);
		}
		
		///	<summary> 
		/// Performs site processing
		///	</summary>
		///	<param name="setupActEnv">runtime information for how to perform operations</param>
		///	<param name="pleaseWaitDialog">GUI containing a site processing message</param>
		private int  processSites(SetupActionEnvironment setupActEnv, PleaseWait pleaseWaitDialog)
		{
			// Note: Site processing will happen only if site processors are specified.
			if (setupActEnv.isInteractive() && pleaseWaitDialog != null && setupActEnv.getSiteProcessors().hasNext())
			{
				pleaseWaitDialog.setMessageText(PLEASE_WAIT_SITE_PROCESSING);
			}
			
			int retCode = SiteLibTool.processSites(setupActEnv);
			
			if (!setupActEnv.isInteractive())
			{
				setupActEnv.getProgress().crossProgressPoint(SILENT_SITE_PROCESSING_COMPLETE);
			}
			
			return retCode;
		}
		
		/// <summary> Parses the options from the setup environment variables and
		/// applies them. Setup can invoked in two ways: From add and
		/// remove programs or from autorun. If it is invoked from
		/// autorun, it sets environment variables to tell Setup.exe
		/// that it is invoked from autorun and the self extractor file name
		/// is. If Setup is being run in silent mode, options specified
		/// in an environment variable are actioned.<p>
		/// 
		/// </summary>
		/// <param name="setupActEnv">Setup Action Env
		/// </param>
		/// <throws>  SiteLibException </throws>
		private void  parseOptionsInEnvironment(SetupActionEnvironment setupActEnv)
		{
			System.String sEnvOptions = System.Environment.GetEnvironmentVariable(WI_INSTALL_OPTIONS);
			if (sEnvOptions != null)
			{
				// WI_INSTALL_OPTIONS holds KEY=VALUE pairs separated by ';', e.g.
				// "FROM_AUTORUN=TRUE;LANGUAGE=de". Empty tokens are skipped by the tokenizer.
				java.util.StringTokenizer optionsTokenizer = new java.util.StringTokenizer(sEnvOptions, ";");
				while (optionsTokenizer.hasMoreTokens())
				{
					parseOptionInEnvironment(setupActEnv, optionsTokenizer.nextToken());
				}
			}
			
			System.String siteCmdLine = System.Environment.GetEnvironmentVariable(WI_COMMAND_LINE);
			if (siteCmdLine != null)
			{
				Options siteOptions = new Options(siteCmdLine, setupActEnv);
				Logger.getLogger().log(Class.FromType(typeof(Setup)), "Command line options in environment were:", MessageSeverity.INFO);
				Logger.getLogger().log(Class.FromType(typeof(Setup)), siteOptions.ToString(), MessageSeverity.INFO);
				siteOptions.actOn(setupActEnv);
			}
		}


		///	<summary> 
		/// Parse a setup environment variable
		///	</summary>
		///	<param name="setupActEnv">runtime information for how to perform operations</param>
		///	<param name="option">the option</param>
		private void  parseOptionInEnvironment(SetupActionEnvironment setupActEnv, System.String option)
		{
			int indexOfEqual = StringImpl.indexOf(option, "=");
			// Tokens without '=' are dropped without a warning. The value is everything after the
			// first '=', so it may itself contain '='.
			if (indexOfEqual != - 1)
			{
				System.String key = StringImpl.substring(option, 0, indexOfEqual);
				System.String value_Renamed = StringImpl.substring(option, indexOfEqual + 1, StringImpl.length(option));
				
				Logger.getLogger().log(Class.FromType(typeof(Setup)), "Got environment option " + key + " with value " + value_Renamed, MessageSeverity.INFO);
				
				if (StringImpl.equalsIgnoreCase(key, FROM_AUTORUN_OPTION))
				{
					// FROM_AUTORUN with any value other than TRUE falls through and is logged as
					// unparseable.
					if (StringImpl.equalsIgnoreCase(value_Renamed, VALUE_TRUE))
					{
						setupActEnv.setRunFromAutorun(true);
						return ;
					}
				}
				else if (StringImpl.equalsIgnoreCase(key, SELF_EXTRACTOR_FILENAME_OPTION))
				{
					setupActEnv.setSelfExtractorFilename(value_Renamed);
					// The volume serial number is taken from the self-extractor path and later
					// passed to the installer with the file name.
					setupActEnv.setSelfExtractorVolumeSerialNumber(CSUtil.getVolumeSerialNumberStr(value_Renamed));
					return ;
				}
				else if (StringImpl.equalsIgnoreCase(key, LANGUAGE_OPTION))
				{
					setupActEnv.setLanguage(value_Renamed);
					setupActEnv.setLanguageOnCLI(true);
					return ;
				}
				
				Logger.getLogger().log(Class.FromType(typeof(Setup)), "Unable to parse environment option " + option + "; continuing", MessageSeverity.WARNING);
			}
		}

		/// <summary> Removes write permission on all files in the
		/// "common files" directory for all accounts other than
		/// administrators and the "SYSTEM" pseudo user.<p>
		/// 
		/// </summary>
		/// <throws>  SiteLibException If permissions configuration fails for any reason </throws>
		private void  lockdownCommonFiles(System.String commonFilesPath)
		{
			// The common files root is secured as a Program Files location. These three subfolders
			// get web-site permissions.
			DirectorySecurity.secureFilesInProgramFiles(commonFilesPath);
			DirectorySecurity.secureFilesAuthWebSite(commonFilesPath + System.IO.Path.DirectorySeparatorChar + "Clients");
			DirectorySecurity.secureFilesAuthWebSite(commonFilesPath + System.IO.Path.DirectorySeparatorChar + "languages");
			DirectorySecurity.secureFilesAuthWebSite(commonFilesPath + System.IO.Path.DirectorySeparatorChar + "clientDetection");
		}
		
		///	<summary> 
		/// Disables the Obrotro client AutoRun on CD functionality.
		/// Does not disable the Context Cd sample web site creator.
		///	</summary>
		/// <remarks>
		/// The key "HK_LM/SOFTWARE/Obrotro/Install/DisableClientCdAutorun"
		/// will be set to true for 4.5 and subsequent versions of the
		/// "Obrotro Access Essentials for Windows" product.<p>
		///	</remarks>
		/// <remarks>
		/// Autorun only Client installation software checks for the
		/// existence of the "autorun.rel" file in the web server virtual
		/// directory specified and then checks the value of the registry
		/// key above.<p>
		/// On Windows platforms this is specified in the setup.ini file in
		/// the installation directory.<p>
		///	</remarks>
		private void  disableObrotroCDAutorun()
		{
			try
			{
				// The value is written as 1 under HKLM SOFTWARE\Obrotro\Install. A write failure
				// is only logged and does not stop the install.
				RegistryUtil.setValue(
					OBROTRO_INSTALL_HIVE, 
					DISABLE_OBROTRO_AUTORUN_KEY,
					1);
			}
			catch (RegistryAccessException)
			{
				Logger.getLogger().log(Class.FromType(typeof(Setup)), "Could not create autorun disable key", MessageSeverity.WARNING);
			}
		}
		
		/// <summary> Enables the Obrotro client AutoRun on CD functionality.
		/// Does not affect the Context Cd sample web site creator.
		/// </summary>
		private void  enableObrotroCDAutorun()
		{
			try
			{
				// Deleting the value re-enables autorun. A failure is only logged.
				RegistryUtil.deleteValue(
					OBROTRO_INSTALL_HIVE,
					DISABLE_OBROTRO_AUTORUN_KEY);
			}
			catch (RegistryAccessException)
			{
				Logger.getLogger().log(Class.FromType(typeof(Setup)), "Could not remove autorun disable key", MessageSeverity.WARNING);
			}
		}
		
		/// <summary> Displays a message box asking the user if it is okay to switch
		/// ISS mode.
		/// 
		/// </summary>
		private static bool promptUserToSwitchIISMode(ActionEnvironment actEnv)
		{
			System.String title = actEnv.getLocalizedString("WindowTitle");
			System.String sMessage = actEnv.getLocalizedString("SwitchIISModeMessage");

			System.Windows.Forms.DialogResult r = System.Windows.Forms.MessageBox.Show(
				ForegroundWindowWrapper.Handle,
				sMessage,
				title,
                System.Windows.Forms.MessageBoxButtons.OKCancel, 
                System.Windows.Forms.MessageBoxIcon.Exclamation);

			// Only OK counts as consent. Closing the box returns Cancel, which cancels setup.
			return r.Equals(System.Windows.Forms.DialogResult.OK);
		}
		
		/// <summary> Displays a message box asking the user if it is okay to
		/// enable .NET to serve the ASP.NET files through IIS.
		/// 
		/// </summary>
		private static bool promptUserToEnableASPNET(ActionEnvironment actEnv)
		{
			System.String title = actEnv.getLocalizedString("WindowTitle");
			System.String sMessage = actEnv.getLocalizedString("EnableASPNET");
			
            System.Windows.Forms.DialogResult r = System.Windows.Forms.MessageBox.Show(
                ForegroundWindowWrapper.Handle,
				sMessage,
				title,
                System.Windows.Forms.MessageBoxButtons.OKCancel, 
                System.Windows.Forms.MessageBoxIcon.Exclamation);

            return r.Equals(System.Windows.Forms.DialogResult.OK);
		}

		/// <summary> Method checks is the installation is for a service pack for a version of product already installed.
		/// Note: To compare if the above condition occurs, looking at the top two version component similarity will not suffice.
		/// This method ensures that the version of setup being installed is only 1 higher than the last.  For example,
		/// 4.5 with .msi file v #4.5.1.900 for SP1 does not satisfy, but #5.0.0.900 for XenApp would be ok.  A version unknown
		/// string means that preceeding conditions of service and other things would break the installation.
		/// </summary>
		/// <param name="old">Old installation to check against</param>
		/// <returns>true if a hotfix is in-use, false otherwise</returns>
		private bool isHotfix(OldInstallation old)
		{
			VersionNumber myVersion = Version.getVersionNumber();
			VersionNumber oldVersion = old.getVersion();
			
			// Counts as a hotfix only when the first two version components match and the third is
			// strictly higher, e.g. 4.5.2 over 4.5.1 is a hotfix but 4.6.0 over 4.5.1 is not.
			// Versions with fewer than three components are never a hotfix. A hotfix stops
			// getRemoteSites from setting isRemoteUpgrade.
			if ((myVersion.getComponentCount() >= 3) &&
				(oldVersion.getComponentCount() >= 3) &&
				(myVersion.getComponent(0) == oldVersion.getComponent(0)) &&
				(myVersion.getComponent(1) == oldVersion.getComponent(1) &&
				(myVersion.getComponent(2) > oldVersion.getComponent(2))))
			{
				return true;
			}

			return false;					
		}
	}
}
