using System;

using com.obrotro.wi.install.cli;
using com.obrotro.wi.install.iis;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.util;

using ActionEnvironment = com.obrotro.wi.install.ActionEnvironment;
using SiteLibException = com.obrotro.wi.install.SiteLibException;

namespace com.obrotro.wi.install.component
{
	/// <summary> The NT counterpart to the Component Processor.
	/// A Component Processor will run methods that are specific to
	/// an NT OS.  Specifically, it has 2 methods that handle setting up
	/// backup and installation parameters, and also a method to process
	/// a component.
	/// </summary>
	public interface NTComponentProcessor : ComponentProcessor
	{
		/// <summary> Get the value that should appear in the "Source" column for events logged
		/// to the Application section of the WebInterface event logs.  Default is each
		/// component processor's name, though certain derivatives of each component (e.g. PNADiff)
		/// is overridden.
		/// <p>
		/// Note that you can only manipulate this value via the Windows Registry.
		/// See Microsoft documentation regarding event logging.
		/// </summary>
		System.String getEventSourceName();
		
		
		/// <summary> Sets up the Site Definition for Uninstall.  This method should
		/// set up the definition so that only the following rules are run
		/// on an uninstall
		/// 
		/// Stop Service
		/// Rename Files
		/// Revert Reg Parameters
		/// Delete files specifically marked for deletion by NTSiteDir
		/// Delete Reg Params
		/// </summary>
		/// <param name="siteDef">   the SiteDefinition for the current site</param>
		/// <param name="backupLocation">the location of the directory that reflects
		/// the backup copy of the previous version's
		/// directory.
		/// 
		/// </param>
		void  putBackupFields(SiteDefinition siteDef, System.String backupLocation);
		
		
		/// <summary> Should be used in case everything in the at least next 2 methods
		/// to be combined.  This is called only when {@link SiteProcessor#SiteProcessor(String, HashTable) SiteProcessor}
		/// finds out that the Site Definitions needed to run the backup routine.
		/// 
		/// </summary>
		void  putDummyBackupFields(SiteDefinition siteDef);
		
		
		/// <summary> This method sets up an IIS virtual directory to point to the site data
		/// directory
		/// 
		/// </summary>
		/// <param name="loc">  The IIS location to run this command at.
		/// </param>
		/// <param name="path">  The path to set loc's virtual directory to point to.
		/// </param>
		/// <param name="install">True if we are installing the site, false if we are uninstalling.
		/// </param>
		/// <exception cref="IISLocationController.FailedToStopSiteException">See overridden method for further details
		/// </exception>
		/// <exception cref="IISLocationController.FailedToStartSiteException">See overridden method for further details
		/// </exception>
		void  setupSiteInIIS(ActionEnvironment actEnv, IISLocation loc, System.String path, bool install);
		
		
		/// <summary> Handles the removal of the current site from the IIS server.
		/// 
		/// </summary>
		void  removeSiteFromIIS(IISLocation loc);
		
		
		/// <summary> Handles customization of webinterface.conf at the end of the install process.
		/// 
		/// </summary>
		void  customizeWebInterfaceConf();
		
		/// <summary> Gets a list of the config files in the specified path.
		/// 
		/// </summary>
		java.util.List getConfigFiles(System.String path);
		
		/// <summary> Returns a list of files that we should never remove, because they
		/// are indelible filenames that Wi, the MMC, or NFuse might deposit.
		/// 
		/// </summary>
		java.util.List blacklistedFileEntries();
	}
}
