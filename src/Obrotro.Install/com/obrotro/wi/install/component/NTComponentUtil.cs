namespace com.obrotro.wi.install.component
{
	using System;
	using File = java.io.File;
	using FileOutputStream = java.io.FileOutputStream;
	using Path = System.IO.Path;
	using ActionEnvironment = com.obrotro.wi.install.ActionEnvironment;
	using AuthPoint = com.obrotro.wi.install.config.AuthPoint;
	using ADFSWebAgentConfiguration = com.obrotro.wi.install.config.ADFSWebAgentConfiguration;
	using BootstrapConfiguration = com.obrotro.wi.install.file.BootstrapConfiguration;
	using BootstrapConfUpgrade = com.obrotro.wi.install.file.BootstrapConfUpgrade;
	using DirectorySecurity = com.obrotro.wi.install.file.DirectorySecurity;
	using FileCustomization = com.obrotro.wi.install.file.FileCustomization;
	using FileCustomizer = com.obrotro.wi.install.file.FileCustomizer;
	using TokenSubstitution = com.obrotro.wi.install.file.TokenSubstitution;
	using WIConfiguration = com.obrotro.wi.install.file.WIConfiguration;
	using WIConfUpgrade = com.obrotro.wi.install.file.WIConfUpgrade;
	using IIS7Util = com.obrotro.wi.install.iis.IIS7Util;
	using IISAppPool = com.obrotro.wi.install.iis.IISAppPool;
	using IISLocation = com.obrotro.wi.install.iis.IISLocation;
	using IISObject = com.obrotro.wi.install.iis.IISObject;
	using IISUtil = com.obrotro.wi.install.iis.IISUtil;
	using SiteDefinition = com.obrotro.wi.install.cli.SiteDefinition;
	using SiteOption = com.obrotro.wi.install.cli.SiteOption;
	using Options = com.obrotro.wi.install.cli.Options;
	using Logger = com.obrotro.wi.install.logging.Logger;
	using MessageSeverity = com.obrotro.wi.install.logging.MessageSeverity;
	using SiteProcessor = com.obrotro.wi.install.site.SiteProcessor;
	using RegisteredSite = com.obrotro.wi.install.registry.RegisteredSite;
	using RegistryUtil = com.obrotro.wi.install.registry.RegistryUtil;
	using Util = com.obrotro.wi.install.Util;
	using Warner = com.obrotro.wi.install.Warner;
	using NTWarner = com.obrotro.wi.install.NTWarner;
	using SiteLibException = com.obrotro.wi.install.SiteLibException;
	using SiteLibTool = com.obrotro.wi.install.SiteLibTool;
	using OutputWriter = com.obrotro.wi.install.OutputWriter;
	using NTActionEnvironment = com.obrotro.wi.install.NTActionEnvironment;
	using NTErrorReporter = com.obrotro.wi.install.NTErrorReporter;
	using NTSiteDefinition = com.obrotro.wi.install.cli.NTSiteDefinition;
	using NTSiteLibException = com.obrotro.wi.install.NTSiteLibException;
	using InvalidPathException = com.obrotro.wi.util.path.InvalidPathException;
	using PathAncestry = com.obrotro.wi.util.path.PathAncestry;
	using TokenizedPath = com.obrotro.wi.util.path.TokenizedPath;

	/// <summary> Platform-dependent implementation of ComponentUtil for NT/2000 platform
	/// 
	/// </summary>
	public partial class NTComponentUtil : ComponentUtil
	{
		private const string WEB_CONFIG_DEFAULT = "web.config.default";
		private const string WEB_CONFIG_ADFS = "web-adfs.config.default";
		private const string WEB_CONFIG = "web.config";
		private const string IIS_WEBAPP_FRIENDLY_NAME_PF = "SiteFriendlyName";
		public static readonly string WI_APP_POOL = "Obrotro Web Interface " + com.obrotro.wi.Version.VERSION;
		private IISLocation currentLoc;
		private IISLocation destLoc;
		private string currentFSPath;
		private string destFSPath;
		public const string UNLOAD_FILE_NAME = "app_offline.htm";
		public const int IO_ERROR_RETRIES = 20;
		public const int IO_ERROR_TIME_BETWEEN_RETRIES = 2000;

		/// <summary> Constructor
		/// 
		/// </summary>
		/// <param name="cProc">ComponentProcessor for this component
		/// </param>
		public NTComponentUtil(NTComponentProcessor cProc):base((ComponentProcessor) cProc)
		{
			currentLoc = null;
			destLoc = null;
			currentFSPath = null;
			destFSPath = null;
		}

		/// <summary> Gets the current file system path of the site
		/// 
		/// </summary>
		/// <returns> the current file system path of the site, null if the site
		/// did not exist
		/// </returns>
		virtual public string getCurrentFSPath()
		{
			return currentFSPath;
		}
		/// <summary> Gets the destination file system path of the site
		/// 
		/// </summary>
		/// <returns> the destination file system path of the site
		/// </returns>
		virtual public string getDestFSPath()
		{
			return destFSPath;
		}
		/// <summary> Generate the site ID root for the site.  Uses the site ID root of an
		/// existing bootstrap.conf file at the destination if there is one.
		/// </summary>
		/// <returns> Site ID Root
		/// </returns>
		/// <throws>  SiteLibException </throws>
		public override string generateSiteIDRoot()
		{
			File confFile = new File(getBootstrapConfLocation(), "bootstrap.conf");
			if (confFile.exists())
			{
				BootstrapConfiguration bConf = new BootstrapConfiguration(confFile.getAbsolutePath());
				return bConf.getPropertyValue("SiteIDRoot");
			}
			var siteIDRoot = new System.Text.StringBuilder();
			siteIDRoot.Append(com.obrotro.wi.install.Util.getUtil().getHostname() + ":");
			siteIDRoot.Append(destLoc.getSite() + ":");
			siteIDRoot.Append(destLoc.getPath() + ":");
			siteIDRoot.Append(get128BitNumericID());
			return siteIDRoot.ToString();
		}
		/// <summary> Gets the destination location for the bootstrap.conf file
		/// 
		/// </summary>
		public override string getBootstrapConfLocation()
		{
			return getBootstrapConfLocation(destFSPath);
		}
		/// <summary> Gets the destination location for the bootstrap.conf file
		/// 
		/// </summary>
		/// <param name="rootPath">the root path
		/// </param>
		/// <returns> the destination location for the bootstrap.conf file
		/// </returns>
		virtual public string getBootstrapConfLocation(string rootPath)
		{
			return rootPath + Path.DirectorySeparatorChar + "conf";
		}

		/// <summary> Gets the final resting destination of the WebInterface.conf file
		/// 
		/// </summary>
		public override string getWIConfLocation()
		{
			return getWIConfLocation(destFSPath);
		}
		/// <summary> Gets the final resting destination of the WebInterface.conf file
		/// 
		/// </summary>
		/// <param name="rootPath">the root path
		/// </param>
		/// <returns> the destination location for the WebInterface.conf file
		/// </returns>
		virtual public string getWIConfLocation(string rootPath)
		{
			return rootPath + Path.DirectorySeparatorChar + "conf";
		}

		/// <summary> Gets the destination location for the HTML directory
		/// 
		/// </summary>
		public override string getHtmlLocation()
		{
			return getHtmlLocation(destFSPath);
		}
		/// <summary> Gets the destination location for the HTML directory
		/// 
		/// </summary>
		/// <param name="rootPath">the root path
		/// </param>
		/// <returns> the destination location for the HTML directory
		/// </returns>
		virtual public string getHtmlLocation(string rootPath)
		{
			return rootPath + Path.DirectorySeparatorChar + "html";
		}

		/// <summary> Gets the destination location for the web.config file
		/// 
		/// </summary>
		/// <returns> the destination location for the web.config file
		/// </returns>
		virtual public string getWebConfigLocation()
		{
			return getWebConfigLocation(destFSPath);
		}
		/// <summary> Gets the destination location for the web.config file
		/// 
		/// </summary>
		/// <param name="rootPath">the root path
		/// </param>
		/// <returns> the destination location for the web.config file
		/// </returns>
		virtual public string getWebConfigLocation(string rootPath)
		{
			return rootPath;
		}

		/// <summary> Gets the location of the local configuration file on the PNAgent machine
		/// Simply returns the configuration file name, since that is stored in the
		/// registry on NT/2000.
		/// </summary>
		/// <returns> the local configuration file name
		/// </returns>
		public override string getLocalConfLocation()
		{
			return "WebInterface.conf";
		}

		/// <summary> Gets the event source name, for use in customizing the XML configuration files
		/// 
		/// </summary>
		/// <returns> the event source name
		/// </returns>
		virtual public string getEventSourceName()
		{
			var ncProc = (NTComponentProcessor) cProc;
			return ncProc.getEventSourceName();
		}
		/// <summary> Modifies the site according to settings given in a site definition,
		/// creating, reinstalling, changing or removing sites as specified.
		/// 
		/// First, the presence of the new FS path is checked, to ensure that
		/// no site already exists at that FS path.  Then the relevant configuration
		/// files are copied to a backup location, the backup definition being recorded
		/// in the registry for use by the uninstall process.  The existing site's
		/// entries are removed from IIS (except for a change operation) and then it
		/// is stopped, unless it is running within the IIS root.  Existing files
		/// are also deleted (unless within the IIS root) and then the site is
		/// recreated in the given location using the site definition.  If all this
		/// is successful, backup site files are deleted.
		/// </summary>
		/// <param name="actEnv">the action environment, containing locale information
		/// </param>
		/// <param name="siteProc">the site processor, which allows sites to intervene in the
		/// procesing
		/// </param>
		/// <throws>  SiteLibException </throws>
		public override void process(ActionEnvironment actEnv, SiteProcessor siteProc)
		{

			var ncProc = (NTComponentProcessor) cProc;

			var siteDefType = ncProc.getSiteDefType();
			var siteDef = ncProc.getSiteDef();
			var prefix = ncProc.getFieldPrefix();

			var create = siteDefType.Equals("c");
			// A "n" definition counts as a reinstall when the definition says it needs one.
			// Otherwise it is a change, which keeps the site's IIS entries and files.
			var reinstall = siteDefType.Equals("m") || (siteDefType.Equals("n") && ((NTSiteDefinition) siteDef).requiresSiteReinstall());
			var change = siteDefType.Equals("n") && !reinstall;
			var remove = siteDefType.Equals("r");

			this.currentLoc = (IISLocation) siteDef.get(prefix + "Current");
			this.destLoc = (IISLocation) siteDef.get(prefix + "Dest");
			// Reinstall and change may omit a destination. In that case the site is rebuilt in
			// place at its current location.
			if ((reinstall || change) && destLoc == null)
			{
				destLoc = currentLoc;
			}
			this.currentFSPath = siteDef.getString(prefix + "CurrentFSPath");
			this.destFSPath = siteDef.getString(prefix + "DestFSPath");

			// An explicit FS path in the definition takes priority. IIS is only asked for the path
			// when none was given.
			if (currentFSPath == null && currentLoc != null)
			{
				currentFSPath = com.obrotro.wi.install.iis.IISUtil.getWebappFSPath(currentLoc);
			}
			if (destFSPath == null && destLoc != null)
			{
				destFSPath = com.obrotro.wi.install.iis.IISUtil.getWebappFSPath(destLoc);
			}

			// Overlap with other registered sites is checked only when files will land somewhere
			// new. A reinstall in place is allowed to overwrite itself.
			if (create || (reinstall && !destLoc.Equals(currentLoc)))
				ensureDestinationFSPathIsValid(actEnv);

			String backupLocation = null;
			if (reinstall)
			{
				// A site at an IIS site root cannot be moved by reinstall, because its files are
				// never deleted and it is never stopped in removeExistingSite.
				if (!destLoc.Equals(currentLoc) && currentLoc.isIISSiteRoot())
				{
					throw new com.obrotro.wi.install.NTSiteLibException(com.obrotro.wi.install.NTSiteLibException.CANNOT_MOVE_SITE_FROM_ROOT, IISUtil.getIISSiteDescription(currentLoc.getSite()));
				}
				//backupLocation will be retained for use in a potential rollback
				backupLocation = createBackupLocation();
				backupConfigFiles(backupLocation);
				// The backup paths are recorded in the definition so that customizeBootstrapConf
				// and customizeWebInterfaceConf copy the old configuration into the new site.
				putBackupFields(siteDef, backupLocation);
			}
			else if (change)
			{
				//fields normally taken from 'old' site definition
				putDummyBackupFields(siteDef);
			}
			else if (remove)
			{
				// A removal backs up configuration only when the definition supplies a backup
				// folder. Otherwise nothing is copied.
				backupLocation = siteDef.getString(prefix + "BackupConfPath");
				if (backupLocation != null)
				{
					backupConfigFiles(backupLocation);
				}
			}

			try
			{
				if (create)
				{
					Logger.getLogger().log(this, "Operation: Create site", MessageSeverity.INFO);
					createNewSite(actEnv, true);
				}
				else if (reinstall)
				{
					Logger.getLogger().log(this, "Operation: Reinstall site", MessageSeverity.INFO);
					// The unload file is written before removal so that the running application
					// shuts down and releases its files before they are deleted.
					unloadExistingSite();
					removeExistingSite(actEnv);
					createNewSite(actEnv, true);
				}
				else if (change)
				{
					Logger.getLogger().log(this, "Operation: Change site", MessageSeverity.INFO);
					unloadExistingSite();
					createNewSite(actEnv, false);
				}
				else if (remove)
				{
					Logger.getLogger().log(this, "Operation: Remove site", MessageSeverity.INFO);
					unloadExistingSite();
					removeExistingSite(actEnv);
				}
			}
			catch (SiteLibException sle)
			{
				// Only create and reinstall are rolled back. A failed change or remove is left as
				// it is.
				if (create || reinstall)
				{
					rollback(actEnv, sle, backupLocation);
				}

				//site upgrade failure is reported as a non-fatal warning
				if (siteDef.get("UpgradeFromVersionMajor") != null && siteDef.get("UpgradeFromVersionMinor") != null)
				{
					Warner.getWarner().warn(actEnv, com.obrotro.wi.install.NTWarner.SITE_UPGRADE_FAILED, destLoc.ToString(), actEnv.getLocalizedErrorMessage(sle));
				}
				else
				{
					throw;
				}
			}
			finally
			{
				// This runs on every path, success or failure, so the site never stays offline.
				// Rollback has already run inside the catch by this point.
				ensureUnloadFileIsGone();
				if (reinstall)
					deleteBackupLocation(backupLocation);
			}
		}
		/// <summary> Convert a string representing a file system location to a tokenized path
		/// array, throwing a SiteLibException if the path is invalid.
		/// 
		/// </summary>
		/// <param name="fsPath">the file system path as a string
		/// </param>
		/// <returns> the file system path as a tokenized path
		/// </returns>
		/// <throws>  SiteLibException </throws>
		private TokenizedPath getTokenizedFSPathFromString(string fsPath)
		{
			try
			{
				return new TokenizedPath(fsPath, System.IO.Path.DirectorySeparatorChar, true);
			}
			catch (com.obrotro.wi.util.path.InvalidPathException e)
			{
				throw new com.obrotro.wi.install.SiteLibException(com.obrotro.wi.install.SiteLibException.INTERNAL_ERROR, "Filesystem path appears invalid", fsPath);
			}
		}

		/// <summary> Ensure that we are not currently setting up a site inside an existing
		/// site or setting this site up at a location previously occupied by another site.
		/// If we are trying to install to a location previously occupied by another site,
		/// the destination filesystem path must be within the current filesystem path,
		/// to allow for a site to be reinstalled on top of itself.
		/// 
		/// </summary>
		/// <param name="actEnv">the action environment, containing locale information
		/// </param>
		/// <throws>  SiteLibException </throws>
		private void ensureDestinationFSPathIsValid(ActionEnvironment actEnv)
		{

			// An invalid destination path fails immediately with INTERNAL_ERROR instead of being
			// skipped.
			TokenizedPath destPath = getTokenizedFSPathFromString(destFSPath);
			TokenizedPath currentPath = null;
			if (currentFSPath != null)
			{
				currentPath = getTokenizedFSPathFromString(currentFSPath);
			}

			//iterate through all sites registered in the registry
			for (java.util.Iterator i = com.obrotro.wi.install.registry.RegistryUtil.getAllRegisteredSites().iterator(); i.hasNext(); )
			{
				com.obrotro.wi.install.registry.RegisteredSite regSite = (com.obrotro.wi.install.registry.RegisteredSite) i.next();
				//for each site
				com.obrotro.wi.install.iis.IISLocation currentSiteLocation = regSite.getLocation();
				String currentSiteFSPath = com.obrotro.wi.install.iis.IISUtil.getWebappFSPath(currentSiteLocation);

                //test whether the target filesystem location is within or the same as a registered filesystem location
				try
				{
					TokenizedPath currentSitePath = new TokenizedPath(currentSiteFSPath, System.IO.Path.DirectorySeparatorChar, true);
					// The site being reinstalled is skipped, so it is never reported as
					// conflicting with itself.
					if (currentPath == null || !currentPath.Equals(currentSitePath))
					{
						// A non-null ancestry means the destination is the same as, or nested
						// with, this registered site. Equal paths give SITE_ALREADY_EXISTS, and
						// any other nesting gives SITE_WITHIN_SITE_ERROR.
						PathAncestry pa = destPath.getAncestry(currentSitePath);
						if (pa != null)
						{
							if (pa.isEquals())
							{
								throw new com.obrotro.wi.install.NTSiteLibException(com.obrotro.wi.install.NTSiteLibException.SITE_ALREADY_EXISTS, currentSiteLocation.ToString());
							}
							else
							{
								throw new com.obrotro.wi.install.NTSiteLibException(com.obrotro.wi.install.NTSiteLibException.SITE_WITHIN_SITE_ERROR, currentSiteLocation.ToString());
							}
						}
					}
				}
				catch (com.obrotro.wi.util.path.InvalidPathException)
				{
					com.obrotro.wi.install.logging.Logger.getLogger().log(this, "The path " + currentSiteFSPath + " found for the existing site at " + currentSiteLocation.ToString() + " was invalid; ignoring and continuing", com.obrotro.wi.install.logging.MessageSeverity.WARNING);
				}
			}
		}
		/// <summary> Create a temporary directory for backup files
		/// 
		/// </summary>
		/// <returns> the directory path of the temporary directory
		/// </returns>
		/// <throws>  SiteLibException </throws>
		private String createBackupLocation()
		{
			// The folder name is made unique under the temp directory, so backups from separate
			// runs do not collide.
			String backupLocation = com.obrotro.wi.install.Util.getUtil().generateUniqueFilename(System.IO.Path.GetTempPath() + "WIModifyBackup", "");
			try
			{
				System.IO.Directory.CreateDirectory(backupLocation);
			}
			catch (System.Exception e)
			{
				throw new com.obrotro.wi.install.NTSiteLibException(com.obrotro.wi.install.SiteLibException.IO_ERROR, e.Message);
			}
			return backupLocation;
		}
		/// <summary> Copy the current site's bootstrap.conf, WebInterface.conf and web.config
		/// files to a given backup location
		/// 
		/// </summary>
		/// <param name="backupLocation">the temporary directory to back up files into
		/// </param>
		/// <throws>  SiteLibException </throws>
		private void backupConfigFiles(String backupLocation)
		{
			for (java.util.Iterator i = ((NTComponentProcessor) cProc).getConfigFiles(currentFSPath).iterator(); i.hasNext(); )
			{
				File src = (File) i.next();
				try
				{
					String srcLoc = src.getCanonicalPath();
					String dstLoc = new File(backupLocation, src.getName()).getCanonicalPath();
					Logger.getLogger().log(this, "Backing up " + srcLoc + " to " + dstLoc, MessageSeverity.INFO);
					// Existing copies in the backup folder are overwritten. On a remove, the
					// folder may already hold files from an earlier backup.
					System.IO.File.Copy(srcLoc, dstLoc, true);
				}
				catch (System.Exception e)
				{
					throw new com.obrotro.wi.install.NTSiteLibException(com.obrotro.wi.install.NTSiteLibException.CONF_BACKUP_FAILED, e.Message);
				}
			}
		}
		/// <summary> Record the location of the backup directory and original location of the site
		/// configuration files, so that tey are available to the uninstall program
		/// </summary>
		/// <param name="siteDef">the site definition
		/// </param>
		/// <param name="backupLocation">the temporary directory where backup files were saved to
		/// </param>
		/// <throws>  SiteLibException </throws>
		private void putBackupFields(SiteDefinition siteDef, String backupLocation)
		{
			String prefix = cProc.getFieldPrefix();

			// Values already present are kept, so a path from an earlier step, such as the
			// definition used for rollback, is not replaced.
			if (siteDef.get(prefix + "OldBootstrapConfPath") == null)
				siteDef.put(prefix + "OldBootstrapConfPath", backupLocation);

			// NOTE: WebInterface.conf is backed up into same location as bootstrap.conf
			if (siteDef.get(prefix + "OldConfPath") == null)
				siteDef.put(prefix + "OldConfPath", backupLocation);

			((NTComponentProcessor) cProc).putBackupFields(siteDef, backupLocation);
		}
		/// <summary> Record dummy fields indicating the original location of the site
		/// configuration files, as these are normally derived using the original
		/// site defintion when a site is reinstalled
		/// </summary>
		/// <param name="siteDef">the site definition
		/// </param>
		/// <throws>  SiteLibException </throws>
		private void putDummyBackupFields(SiteDefinition siteDef)
		{
			String prefix = cProc.getFieldPrefix();

			// For a change, the "old" configuration paths point at the site's own live
			// configuration folder, since no backup is taken.
			if (siteDef.get(prefix + "OldBootstrapConfPath") == null)
				siteDef.put(prefix + "OldBootstrapConfPath", getBootstrapConfLocation(currentFSPath));

			// NOTE: WebInterface.conf is backed up into same location as bootstrap.conf
			if (siteDef.get(prefix + "OldConfPath") == null)
				siteDef.put(prefix + "OldConfPath", getWIConfLocation(currentFSPath));

			((NTComponentProcessor) cProc).putDummyBackupFields(siteDef);
		}
		/// <summary> Create "unload" file for the site, which is a file that will force a site to exit
		/// cleanly when its respective app pool is restarted.  This file persists
		/// within the target even on a reinstall, and is deleted by ensureUnloadFileIsGone
		/// once processing ends.
		/// </summary>
		/// <throws>  SiteLibException </throws>
		private void unloadExistingSite()
		{
			//Create unload file
			File unloadFile = new File(currentFSPath, UNLOAD_FILE_NAME);
			// An unload file that already exists is reused and not truncated. Its contents do not
			// matter, only that it is there.
			if (!unloadFile.exists())
			{
				com.obrotro.wi.install.logging.Logger.getLogger().log(this, "Creating unload file at " + unloadFile.getAbsolutePath(), com.obrotro.wi.install.logging.MessageSeverity.INFO);
				FileOutputStream fos = null;
				try
				{
					// create unload file
					fos = new FileOutputStream(unloadFile);
				}
				catch (java.io.IOException e)
				{
					throw new com.obrotro.wi.install.SiteLibException(com.obrotro.wi.install.SiteLibException.IO_ERROR, e.getMessage());
				}
				finally
				{
					if (fos != null)
					{
						try
						{
							fos.close();
						}
						catch (java.io.IOException e)
						{
						}
					}
				}
			}
		}
		/// <summary> Delete the app_offline.htm unload file, to ensure that the site will operate
		/// normally after a reinstall.
		/// 
		/// </summary>
		private void ensureUnloadFileIsGone()
		{
			File unloadFile = new File(currentFSPath, UNLOAD_FILE_NAME);
			if (unloadFile.exists())
			{
				unloadFile.delete();
			}
		}
		/// <summary> Unpack the relevant ZIP files into the target dir,
		/// then set up the site in IIS according to the site definition
		/// 
		/// </summary>
		/// <param name="actEnv">the action environment, containing locale information
		/// </param>
		/// <param name="installFiles">if true, new file content will be installed, otherwise file content will not be installed
		/// </param>
		/// <throws>  SiteLibException </throws>
		private void createNewSite(ActionEnvironment actEnv, bool installFiles)
		{

			var ncProc = (NTComponentProcessor) cProc;
			var registryCommonFilesPath = RegistryUtil.getCommonFilesLocation();
			// common.zip is unpacked first, then the component's own archive, so files in the
			// component archive overwrite common ones when overwrite is on.
			expandZip(destFSPath, registryCommonFilesPath + System.IO.Path.DirectorySeparatorChar + "common.zip", installFiles, null, ncProc.blacklistedFileEntries());           
			expandZip(destFSPath, registryCommonFilesPath + System.IO.Path.DirectorySeparatorChar + ncProc.getFieldPrefix() + ".zip", installFiles, null, ncProc.blacklistedFileEntries());


			// ADFS values are filled in before the configuration files are customized, because the
			// web.config tokens read them.
			if (AuthPoint.IsADFS(cProc.getSiteDef()))
			{
				populateADFSWebAgentConfig(cProc.getSiteDef());
			}

			// MAN-1675: put a useful retry on errors caused by customizeConfigFiles
			int loop;
			SiteLibException ex = null;
			// Customization is retried up to 20 times, 2000 ms apart. Files may still be locked by
			// the previous site.
			for (loop = 0; loop < IO_ERROR_RETRIES; loop++)
			{
				try
				{
					ncProc.customizeConfigFiles(actEnv);
				}
				catch (SiteLibException e)
				{
                    ex = e;
					System.Threading.Thread.Sleep(IO_ERROR_TIME_BETWEEN_RETRIES);
					continue;
				}
                // Skip fail out if customizeConfigFiles works the first time.
                break;
            }
			// When every attempt has failed, the loop ends at the limit and the last customization
			// error is rethrown.
			if (loop == IO_ERROR_RETRIES)
			{
				throw ex;
			}
            
			// The registry entry and the file ACLs are changed only when files are installed. A
			// change keeps the existing registration and permissions.
			if (installFiles)
				com.obrotro.wi.install.registry.RegisteredSite.createSite(destLoc, ncProc.getFieldPrefix());

			// IIS is configured after the files and configuration are in place, so the web app
			// points at complete content.
			ncProc.setupSiteInIIS(actEnv, destLoc, destFSPath, installFiles);

			if (installFiles)
			    DirectorySecurity.secureFilesAuthWebSite(destFSPath);
		}
		/// <summary> Populate the ADFSWebAgentConfiguration with default unfilled values
		/// </summary>
		/// <param name="siteDef">The site definition for the site
		/// </param>
		/// <throws>  SiteLibException </throws>
		private void populateADFSWebAgentConfig(SiteDefinition siteDef)
		{
			// get configuration data
            var adfsConfig = (ADFSWebAgentConfiguration)siteDef.get("ADFSWebAgentConfig");
			// A missing configuration object is created and stored back into the definition, so
			// customizeWebConfig later finds it.
			if (adfsConfig == null)
			{
				adfsConfig = new ADFSWebAgentConfiguration();
				siteDef.put("ADFSWebAgentConfig", adfsConfig);
			}

			//get the service url
			if (adfsConfig.getServiceUrl() == null)
			{
				String serviceUrl = null;
				// Before IIS 7 the service URL comes from the older metabase helper. From IIS 7
				// onwards it comes from the IIS 7 helper.
				if (com.obrotro.wi.install.iis.IISUtil.getIISMajorVersion() < 7)
				{
					serviceUrl = IISUtil.getADFSServiceURL();
				}
				else
				{
					serviceUrl = IIS7Util.getADFSServiceURL();
				}

				adfsConfig.setServiceUrl(serviceUrl);
			}

			// Return URL is by default the absolute URL of our site
			var destLoc = (IISLocation) siteDef.get(cProc.getFieldPrefix() + "Dest");
			// Values the user supplied are never overwritten. Only missing ones are filled in.
			if (adfsConfig.getReturnUrl() == null)
			{
				adfsConfig.setReturnUrl(IISUtil.guessURL(destLoc));
			}

			// set the cookie path from site location if none provided
			if (adfsConfig.getCookiePath() == null)
			{
				adfsConfig.setCookiePath(destLoc.getURLPath());
			}
		}
		/// <summary> Remove existing site files and remove site from IIS.  Since a site that is in the
		/// root of IIS cannot be stopped, the site will be removed from IIS after
		/// files have been retrieved, except for the case of a changeSite, in which
		/// case the site remains registered in IIS.
		/// 
		/// If removing a site at the root of IIS using the remove option, a warning
		/// is given that the site has not be completely uninstalled, and the user will
		/// need to do that separately, as it is not possible to stop the web site so
		/// the registry tidy-up action and site removal cannot reliably take place.
		/// 
		/// </summary>
		/// <param name="actEnv">the action environment, containing locale information
		/// </param>
		/// <throws>  SiteLibException </throws>
		private void removeExistingSite(ActionEnvironment actEnv)
		{
			var ncProc = (NTComponentProcessor) cProc;

			//if the site is the root of IIS, do not stop it, so this would be
			//the point to remove the site registration or specified parts of it
			if (currentLoc.isIISSiteRoot())
			{
				//if we could not stop the site using the remove action, we cannot complete the
				//tidying-up of the site registration now until the site is actually shut down;
				//we should not tidy up the registry now to avoid leaving the site broken
				if (ncProc.getSiteDefType().Equals("r"))
				{
					Warner.getWarner().warn(actEnv, com.obrotro.wi.install.NTWarner.SITE_IN_ROOT_UNINSTALL_INCOMPLETE, IISUtil.getIISSiteDescription(currentLoc.getSite()));
				}
			}
			else
			{
				//restart app pool
				try
				{
					// The shared pool is restarted so the app_offline.htm file takes effect before
					// deletion is attempted.
					IISAppPool applicationPool = IISAppPool.getAppPoolObj(WI_APP_POOL);
					applicationPool.restartService();
				}
				catch (com.obrotro.wi.install.SiteLibException e)
				{
					Logger.getLogger().log(this, "Error stopping App Pool: " + actEnv.getLocalizedErrorMessage(e) + "; continuing", MessageSeverity.ERROR);
				}

				//remove entries from IIS
				try
				{
					ncProc.removeSiteFromIIS(currentLoc);
				}
				catch (com.obrotro.wi.install.SiteLibException e)
				{
					Logger.getLogger().log(this, "Error removing site's entries from IIS: " + actEnv.getLocalizedErrorMessage(e) + "; continuing", MessageSeverity.ERROR);
				}

				//delete files, retrying since the site may not have finished unloading
				//even if the unload file is no longer present
				int i;
				// Deletion is retried up to 20 times, 2000 ms apart. Success is judged by whether
				// the folder still exists, not by an exception.
				for (i = 0; i < IO_ERROR_RETRIES; i++)
				{
					try
					{
						System.IO.Directory.Delete(currentFSPath, true);
					}
					catch (System.Exception e)
					{
						Logger.getLogger().log(this, "Could not delete site files: " + e.StackTrace + "; retrying", MessageSeverity.WARNING);
					}
					if (!new File(currentFSPath).isDirectory())
					{
						//if the directory is now removed successfully, consider tidying up
						//empty directories left behind; stop when a directory couldn't be
						//removed, and don't delete the root directory
						if (currentLoc.hasParent())
						{
							File temp = new File(currentFSPath).getParentFile();
							for (var sLoc = currentLoc.getParent(); sLoc.hasParent() && temp != null && temp.isDirectory(); sLoc = sLoc.getParent(), temp = temp.getParentFile())
							{
								if (!temp.delete())
									break;
							}
						}
						break;
					}
					// wait for site to unload
					System.Threading.Thread.Sleep(IO_ERROR_TIME_BETWEEN_RETRIES);
				}
				// Files that are never deleted only produce a warning. The registry entry is still
				// removed.
				if (i == IO_ERROR_RETRIES)
				{
					Warner.getWarner().warn(actEnv, com.obrotro.wi.install.NTWarner.SITE_FILES_DELETE_FAILED);
				}
			}

			// Remove site entry from registry
			var rs = RegistryUtil.getRegisteredSite(currentLoc);
			if (rs != null)
			{
				rs.remove();
			}
		}
		/// <summary> Restore a backed up site definition if the site creation failed for
		/// some reason, and log the problem
		/// 
		/// </summary>
		/// <param name="actEnv">the action environment, containing locale information
		/// </param>
		/// <param name="sle">the exception causing the rollback
		/// </param>
		/// <param name="backupLocation">the temporary directory containing files backed up
		/// prior to site recreation
		/// </param>
		private void rollback(ActionEnvironment actEnv, SiteLibException sle, String backupLocation)
		{
			Logger.getLogger().log(this, "An error occurred: " + actEnv.getLocalizedErrorMessage(sle) + "; attempting rollback", MessageSeverity.ERROR);
			Logger.getLogger().logStackTrace(this, sle, MessageSeverity.ERROR);
			var prefix = cProc.getFieldPrefix();
			var sdType = cProc.getSiteDefType();
			var sDef = cProc.getSiteDef();

			// Rollback runs in a copy of the environment, so its options do not replace those of
			// the running action.
			var revActEnv = new NTActionEnvironment((NTActionEnvironment) actEnv);

			bool create = sdType.Equals("c");
			bool reinstall = sdType.Equals("m") || (sdType.Equals("n") && ((NTSiteDefinition) sDef).requiresSiteReinstall());

			try
			{
				//if desired location of new installation differs from the old one,
				//remove the directory in which the install was attempted
				if (create || (reinstall && !currentLoc.Equals(destLoc)))
				{
					java.util.Map siteDefMap = new java.util.HashMap();
					siteDefMap.put(prefix + "Current", destLoc);
					siteDefMap.put(prefix + "CurrentFSPath", destFSPath);
					var revSiteDef = new SiteDefinition(siteDefMap);
					setupRollbackOption(revActEnv, "r", revSiteDef);
				}

				//if reinstalling a site, restore the old site and use the backup
				//to determine ports and so on
				if (reinstall)
				{
					// Reinstall rollback rebuilds the old site at its original location from a
					// copy of the definition, reading configuration from the backup folder.
					java.util.Map defMap = sDef.copySiteDefMap();
					defMap.put(prefix + "Dest", currentLoc);
					defMap.put(prefix + "DestFSPath", currentFSPath);
					var newSiteDef = new SiteDefinition(defMap);
					putBackupFields(newSiteDef, backupLocation);
					setupRollbackOption(revActEnv, "c", newSiteDef);
				}

				// A non-zero result from processing the rollback sites means failure, and the user
				// is warned.
				if (SiteLibTool.processSites(revActEnv) == 0)
				{
					Logger.getLogger().log(this, "Rollback succeeded", MessageSeverity.INFO);
				}
				else
				{
					Warner.getWarner().warn(actEnv, com.obrotro.wi.install.NTWarner.ROLLBACK_FAILED);
				}
			}
			catch (System.Exception t)
			{
				NTErrorReporter.getNTErrorReporter().handleError(revActEnv, t);
				Warner.getWarner().warn(actEnv, com.obrotro.wi.install.NTWarner.ROLLBACK_FAILED);
			}
		}
		/// <summary> Make and apply a rollback action to the given action environment
		/// 
		/// </summary>
		/// <param name="rollbackEnvironment">the action environment to use
		/// </param>
		/// <param name="siteDefType">the type of site definition being supplied
		/// </param>
		/// <param name="siteDefinition">the restored site definition to use in the rollback
		/// </param>
		/// <throws>  SiteLibException </throws>
		private void setupRollbackOption(ActionEnvironment rollbackEnvironment, String siteDefType, SiteDefinition siteDefinition)
		{
			SiteOption rollbackOption = new SiteOption(siteDefType, siteDefinition);
			Logger.getLogger().log(this, "Adding rollback option: " + rollbackOption.ToString(), MessageSeverity.INFO);
			java.util.List options = new java.util.ArrayList();
			options.add(rollbackOption);
			var rollbackOptions = new Options(options);
			rollbackEnvironment.setOptions(rollbackOptions);
			rollbackOptions.actOn(rollbackEnvironment);
		}
		/// <summary> Delete the backup location, ignoring errors and just warning the user
		/// that it cannot be deleted (which should not be serious as they are
		/// in the temporary directory)
		/// 
		/// </summary>
		/// <param name="backupLocation">the temporary files location
		/// </param>
		private void deleteBackupLocation(String backupLocation)
		{
			try
			{
				// Deletion is recursive. A null location from a failed backup creation ends up in
				// the catch as a warning.
				System.IO.Directory.Delete(backupLocation, true);
			}
			catch (System.Exception e)
			{
				Logger.getLogger().log(this, "Unable to delete backup location: " + backupLocation + "; continuing", MessageSeverity.WARNING);
			}
		}
		/// <summary> Customize the "bootstrap.conf" for this site
		/// 
		/// </summary>
		/// <param name="actEnv">the action environment, containing locale information
		/// </param>
		/// <throws>  SiteLibException </throws>
		public override void customizeBootstrapConf(ActionEnvironment actEnv)
		{
			var siteDef = cProc.getSiteDef();
			String oldBootstrapPath = siteDef.getString(cProc.getFieldPrefix() + "OldBootstrapConfPath");
			// The old bootstrap.conf is used only if it exists as a file. Otherwise a fresh one is
			// generated by the base class.
			if (oldBootstrapPath != null && new File(oldBootstrapPath, "bootstrap.conf").isFile())
			{
				String srcFile = oldBootstrapPath + System.IO.Path.DirectorySeparatorChar + "bootstrap.conf";
				String dstFile = getBootstrapConfLocation() + System.IO.Path.DirectorySeparatorChar + "bootstrap.conf";
				// An upgrade merges the old file with the new default. A plain reinstall copies it
				// unchanged.
				if (siteDef.get("UpgradeFromVersionMajor") != null && siteDef.get("UpgradeFromVersionMinor") != null)
				{
                    BootstrapConfUpgrade.upgradeBootstrapConf(srcFile, dstFile, getBootstrapConfLocation() + System.IO.Path.DirectorySeparatorChar + "bootstrap.conf.default");
				}
				else
				{
					try
					{
						// Source and destination can be the same file during a change, so the copy
						// is skipped when the canonical paths match.
						if (!new File(srcFile).getCanonicalPath().Equals(new File(dstFile).getCanonicalPath()))
							System.IO.File.Copy(srcFile, dstFile, true);
					}
					catch (System.Exception e)
					{
						throw new com.obrotro.wi.install.NTSiteLibException(com.obrotro.wi.install.NTSiteLibException.CONF_COPY_FAILED, srcFile, dstFile, e.Message);
					}
				}
			}
			else
			{
				base.customizeBootstrapConf(actEnv);
			}

			// The site ID root is printed only for a create run from ASC, for the caller to read.
			if (((NTActionEnvironment) actEnv).runFromASC() && cProc.getSiteDefType().Equals("c"))
			{
                OutputWriter.getOutputWriter().writeLine(getSiteIDRoot());
			}
		}
        /// <summary> Customize the "WebInterface.conf" for this site
        /// 
        /// </summary>
        /// <throws>  SiteLibException </throws>
        public override void customizeWebInterfaceConf()
        {
			var ncProc = (NTComponentProcessor) cProc;
            var siteDef = cProc.getSiteDef();
            var oldConfPath = siteDef.getString(ncProc.getFieldPrefix() + "OldConfPath");

            // An upgrade converts the old WebInterface.conf to the new format, writes it using the
            // new default file, and then applies the component's own customization.
            if (siteDef.get("UpgradeFromVersionMajor") != null && siteDef.get("UpgradeFromVersionMinor") != null)
			{
				// upgrading user: upgrade the old WebInterface.conf
				var findOld = (oldConfPath != null && new File(oldConfPath, "WebInterface.conf").isFile());
				if (findOld)
				{
					var oldWIConfPath = oldConfPath + System.IO.Path.DirectorySeparatorChar + "WebInterface.conf";
					var oldWIConf = new WIConfiguration(oldWIConfPath);
					var newWIConf = WIConfUpgrade.upgradeWIConf(oldWIConf);
					newWIConf.writeConfiguration(getWIConfLocation() + System.IO.Path.DirectorySeparatorChar + "WebInterface.conf.default", getWIConfLocation() + System.IO.Path.DirectorySeparatorChar + "WebInterface.conf");

					ncProc.customizeWebInterfaceConf();
				}
				else
				{
					// An upgrade with no old WebInterface.conf falls back to building a new one.
					Logger.getLogger().log(this, "Upgrading with no old WI configuration file: creating a new one instead", MessageSeverity.INFO);
					base.customizeWebInterfaceConf();
				}
			}
			else if (oldConfPath != null && new File(oldConfPath, "WebInterface.conf").isFile())
			{
				var srcFile = oldConfPath + System.IO.Path.DirectorySeparatorChar + "WebInterface.conf";
				var dstFile = getWIConfLocation() + System.IO.Path.DirectorySeparatorChar + "WebInterface.conf";

				try
				{
					// This is skipped when the old and new files are the same file, as during a
					// change.
					if (!new File(srcFile).getCanonicalPath().Equals(new File(dstFile).getCanonicalPath()))
						System.IO.File.Copy(srcFile, dstFile, true);
				}
				catch (System.Exception e)
				{
					throw new com.obrotro.wi.install.NTSiteLibException(com.obrotro.wi.install.NTSiteLibException.CONF_COPY_FAILED, srcFile, dstFile, e.Message);
				}
			}
			else
			{
				base.customizeWebInterfaceConf();
			}
		}

        /// <summary> Customize the "web.config" for this site
        /// 
        /// </summary>
        /// <throws>  SiteLibException </throws>
        public virtual void customizeWebConfig()
        {
            // Apply tokens to the web.config
            String webConfigDir = getWebConfigLocation();
            String siteFilesLoc = RegistryUtil.getCommonFilesLocation();

            // build list of tokens to handle
            var tokenList = new System.Collections.SortedList
                {
                    {"[EVENT_SOURCE]", getEventSourceName()},
                    {"[SITE_FILESYSTEM_PATH]", this.destFSPath},
                    {"[COMMON_FILES_PATH]", siteFilesLoc}
                };

            // check if ADFS is differrent
            String webConfigDefaultFileName = WEB_CONFIG_DEFAULT;
            // Any stored ADFS configuration switches the template to web-adfs.config.default and
            // adds the ADFS tokens.
            ADFSWebAgentConfiguration adfsConfig = (ADFSWebAgentConfiguration)cProc.getSiteDef().get("ADFSWebAgentConfig");
            if (adfsConfig != null)
            {
                webConfigDefaultFileName = WEB_CONFIG_ADFS;
                String serviceUrl = adfsConfig.getServiceUrl();
                String returnUrl = adfsConfig.getReturnUrl();
                String cookiePath = adfsConfig.getCookiePath();

                // SortedList.Add throws on a duplicate key, so each token may be added only once.
                tokenList.Add("[ADFS_FEDERATION_SERVICE_URL]", serviceUrl);
                tokenList.Add("[ADFS_RETURN_URL]", returnUrl);
                tokenList.Add("[ADFS_COOKIES_PATH]", cookiePath);
                tokenList.Add("[ADFS_HOSTED_APP_URL]", returnUrl);

                // IIS7.0 Handler Settings
                // MAN-1744
                // Manually register the ifsext.dll that affects the WI only.  
                // The correct way to do this is to install the AdfsWebAgentIIsExtnsions 
                // feature and enable the isapi feature for the web interface install 
                // directory, but this is confusing to the user, so we should install 
                // with adfsWebAgentIISExtensions configured for the web interface 
                // directory instead.  
                // For those customers who really prefer sharing libraries across 
                // multiple web interface installs, I've also left the code here 
                // to enable the isapi feature but reference it by absolute path.
                String IIS7Handler =
                    "     <system.webServer>\n" +
                    "        <handlers>\n" +
                    "            <add name=\"AD_FS-WindowsToken-BasedAgent-Extension\" path=\"*\" verb=\"*\" modules=\"IsapiModule\" scriptProcessor=\"%SYSTEMROOT%\\ADFS\\bin\\ifsext.dll\" resourceType=\"Unspecified\" requireAccess=\"None\" responseBufferLimit=\"0\" />\n" +
                    "        </handlers>\n" +
                    "    </system.webServer>";

                // The handler block is only valid in IIS 7 configuration. Earlier versions get an
                // empty string, so the token is still replaced.
                if (com.obrotro.wi.install.iis.IISUtil.getIISMajorVersion() >= 7)
                {
                    tokenList.Add("[ADFS_LH_HANDLER]", IIS7Handler);
                }
                else
                {
                    tokenList.Add("[ADFS_LH_HANDLER]", "");
                }

            }

            // generate the token substitutions
            FileCustomization[] fileCust = new FileCustomization[tokenList.Count];
            // generate from the sorted list
            var e = tokenList.Keys.GetEnumerator();
			// The token array is sized to the list count, so every key maps to exactly one
			// substitution, in sorted key order.
			for (int i = 0; e.MoveNext(); i++)
            {
                String key = (String)e.Current;
                String val = (String)tokenList[key];
                fileCust[i] = new TokenSubstitution(key, val);
            }

            // create customization object
            var fc = new FileCustomizer(webConfigDir + System.IO.Path.DirectorySeparatorChar + webConfigDefaultFileName, webConfigDir + System.IO.Path.DirectorySeparatorChar + WEB_CONFIG, 
                "UTF8", "UTF8", fileCust);
            try
            {
                fc.customize();
            }
            catch (java.io.IOException e2)
            {
                throw new com.obrotro.wi.install.SiteLibException(com.obrotro.wi.install.SiteLibException.CUSTOMIZATION_FAILED,
                    webConfigDir + System.IO.Path.DirectorySeparatorChar + WEB_CONFIG, e2.getMessage());
            }
        }
        /// <summary> Return a vector of Files containing config files to be backed up
        /// when reinstalling a site
        /// 
        /// </summary>
        /// <param name="path">the physical location of the virtual dir
        /// </param>
        /// <returns> the list of config files to back up; the ACL file isn't on the
        /// list since it is the same for all sites
        /// </returns>
        /// <throws>  SiteLibException </throws>
        public virtual java.util.List getConfigFiles(String path)
        {
            java.util.List v = new java.util.ArrayList();

            // All three files sit under the given path: bootstrap.conf and WebInterface.conf in
            // its conf folder, and web.config at the root.
            v.add(new File(getBootstrapConfLocation(path), "bootstrap.conf"));
            v.add(new File(getWIConfLocation(path), "WebInterface.conf"));
            v.add(new File(getWebConfigLocation(path), "web.config"));
            return v;
        }
        /// <summary> Make the IIS web application for the web site.
        /// 
        /// </summary>
        /// <param name="actEnv">the action environment, containing locale-specific information
        /// </param>
        /// <param name="loc">the IIS location where the web app is to be made
        /// </param>
        /// <param name="destPath">the physical path given for the virtual directory
        /// </param>
        /// <param name="allowNTLM">whether to allow NTLM authentication on the web app
        /// </param>
        /// <throws>  SiteLibException </throws>
        public virtual void makeWebApp(ActionEnvironment actEnv, IISLocation loc, String destPath, bool allowNTLM)
        {
            makeRealWebApp(actEnv, loc, destPath, allowNTLM);

            // After creating the "real" site at loc, check for "fake" sites at child paths
            Logger.getLogger().log(this, "Web app created, now check for 'fake' sites", MessageSeverity.INFO);
            // Other sites found under the new physical path are sealed, so the outer site's files
            // cannot be served as a second application.
            java.util.Set sitesWithinSite = IISObject.searchForSite(destPath);
            // ignore the actual site we created above
            sitesWithinSite.remove(loc);
            for (var iterator = sitesWithinSite.iterator(); iterator.hasNext(); )
            {
                var nextLoc = (IISLocation) iterator.next();
                sealFakeLocation(actEnv, nextLoc);
            }
        }



        /// <summary> Method containing implementation for actually building the webapp.
        /// 
        /// </summary>
        /// <param name="loc">the IIS location (target) for the site.  Can also be
        /// a child location of a site making a "fake" site that cannot be
        /// manipulated from the user interface, but can be manipulated by the
        /// command line.
        /// </param>
        /// <param name="destPath">the file system path where the site's files have been uploaded
        /// 
        /// </param>
        /// <throws>  SiteLibException </throws>
        private void makeRealWebApp(ActionEnvironment actEnv, IISLocation loc, String destPath, bool allowNTLM)
        {

            Logger.getLogger().log(this, "Making real web app at " + loc.ToString(), MessageSeverity.INFO);
            // A trailing separator is ensured, so the error page path below joins as destPath +
            // "html" + separator + "...".
            if (!destPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                destPath += System.IO.Path.DirectorySeparatorChar.ToString();
            }

            //Note virtual dir always created since the site installed could be a child (fake) site
            var newVDir = IISObject.get("IIsWebVirtualDir", loc);
            bool webAppPoolExisted;

            //AppPools object won't exist/won't be supported by IIS 6 and below
            if (IISObject.getAppPoolsObj().exists())
            {
                //if the app pool doesn't exist, it'll get created
                var applicationPool = IISAppPool.getAppPoolObj(WI_APP_POOL);
                // Existence is read before createApp, which creates the pool when it is missing.
                // This lets first-use configuration run only once.
                webAppPoolExisted = applicationPool.exists();

                newVDir.createApp(WI_APP_POOL);

                //configure app pool the first time it gets used
                if (!webAppPoolExisted)
                {
                    Logger.getLogger().log(this, "Configuring Web Interface application pool '" + WI_APP_POOL + "' for the first time.", MessageSeverity.INFO);
                    configureAppPool();
                }
            }
            else
            {
                Logger.getLogger().log(this, "IIS AppPools object does not exist or could not be retrieved (IIS version <6?)", MessageSeverity.WARNING);
                newVDir.createApp();
            }

            newVDir.setPropertyValue("Path", destPath);

            int accessFlags = 1; //non-secure;
            if (allowNTLM)
                accessFlags = 5; //non-secure + NTLM;
            newVDir.setPropertyValue("AuthFlags", accessFlags);
            newVDir.setPropertyValue("AspKeepSessionIDSecure", 1);

            // Set friendly name
            newVDir.setPropertyValue("AppFriendlyName", actEnv.getLocalizedString(IIS_WEBAPP_FRIENDLY_NAME_PF + cProc.getFieldPrefix()));

            // Remove any "unsafe" response headers 
            IISUtil.removeUnsafeHttpHeaders(loc);

            //lock down bin, conf and also web.config, since there is sensitive information in there
            setNoRemoteAccess("IIsWebFile", new IISLocation(loc, "web.config"));
            setNoRemoteAccess("IIsWebDirectory", new IISLocation(loc, "bin"));
            setNoRemoteAccess("IIsWebDirectory", new IISLocation(loc, "conf"));
            setNoRemoteAccess("IIsWebDirectory", new IISLocation(loc, "languages"));

            //Since this method may get called for a "fake" site inside an actual site, we must make
            //these call this method, not the IIS based SetScriptMap, to be sure we modify the
            //correct IIS objects supporting script maps
            IISUtil.setScriptMap(loc, ".inc");


            // Redirect 5xx error messages to our custom blank page
            // HTML Errors such as 403.9 with a sub-status code are redirected to 500
            // We also need to configure the 500 page to take effect
            String errorPage = destPath + "html" + System.IO.Path.DirectorySeparatorChar + "serverErrorText.html";
            String errorType = "FILE";
            Object[] currhttperrs = newVDir.getArrayPropertyValue("HttpErrors");
            System.Collections.Generic.List<String> vector = new System.Collections.Generic.List<String>();
            for (int i = 0; i < currhttperrs.Length; i++)
            {
                // Existing 5xx handlers keep their code and sub-code but are redirected to the
                // blank error page. For example, "500,13,URL,/x" becomes
                // "500,13,FILE,<dest>html\\serverErrorText.html".
                if (((String)currhttperrs[i]).StartsWith("5"))
                {
                    System.String artInfo = (String)currhttperrs[i];
                    var customsc = new System.Text.StringBuilder();
                    customsc.Append(artInfo.Split(',')[0]);
                    customsc.Append(",");
                    customsc.Append(artInfo.Split(',')[1]);
                    customsc.Append(",");
                    customsc.Append(errorType);
                    customsc.Append(",");
                    customsc.Append(errorPage);
                    vector.Add(customsc.ToString());
                }
            }
            // Wildcard handlers for 500, 501 and 502 are added as "500,*,FILE,<page>" through
            // "502,*,FILE,<page>".
            for (int i = 0; i <= 2; i++)
            {
                var custom500 = new System.Text.StringBuilder();
                custom500.Append((500 + i).ToString());
                custom500.Append(",*,");
                custom500.Append(errorType);
                custom500.Append(",");
                custom500.Append(errorPage);
                vector.Add(custom500.ToString());
            }

			// append to IIS HttpErrors property - keeping old HttpErrors, overriding when old and new overlaps
			addHTTPErrorHandlers(newVDir, vector.ToArray());
		}
		/// <summary> Configure the app pool on first instantiation
		/// 
		/// </summary>
		/// <throws>  SiteLibException </throws>
		private void configureAppPool()
		{

			var applicationPool = IISAppPool.getAppPoolObj(WI_APP_POOL);

			// Zero idle timeout and zero periodic restart time stop IIS recycling the pool on
			// those triggers. A single fixed-time restart is scheduled instead.
			applicationPool.setPropertyValue("IdleTimeout", 0);
			applicationPool.setPropertyValue("PeriodicRestartTime", 0);
			applicationPool.setArrayPropertyValue("PeriodicRestartSchedule", new System.Object[]{"02:00"});

			// Bitness is set only on IIS 7 and later, where the pool supports it.
			if (com.obrotro.wi.install.iis.IISUtil.getIISMajorVersion() >= 7)
			{
				// set the application pool to 64 or 32 bit depending on the
				// IIS version and the OS bitedness
				com.obrotro.wi.install.iis.IIS7Util.setAppPoolAs32bit(WI_APP_POOL);
			}
		}

        /// <summary> Seal location of a web site in IIS, where we had to create a "fake" site
        /// Method deletes all child IIS objects of the "fake" site so that they
        /// cannot be inappropriately protected or manipulated through ASP, which could break
        /// the site.
        /// 
        /// </summary>
        /// <param name="actEnv">the action environment, containing locale information
        /// </param>
        /// <param name="loc">the location of the fake site
        /// </param>
        /// <throws>  SiteLibException </throws>
        private void sealFakeLocation(ActionEnvironment actEnv, IISLocation loc)
        {
            Logger.getLogger().log(this, "Sealing " + loc.ToString(), MessageSeverity.INFO);
            var iisObj = IISObject.get(loc);
            try
            {
                // An existing fake location loses all its child IIS objects and is then locked
                // with its existing type. A missing one is created as a web directory and locked.
                if (iisObj.exists())
                {
                    var immediateChildren = iisObj.getChildren(null);

                    // for each object, delete it
                    for (var i = immediateChildren.iterator(); i.hasNext(); )
                    {
                        var nextObject = (IISObject) i.next();
                        nextObject.delete();
                    }
                    setNoRemoteAccess(null, loc);
                }
                else
                {
                    setNoRemoteAccess("IIsWebDirectory", loc);
                }
            }
            catch (SiteLibException e)
            {
                Logger.getLogger().log(this, "Could not seal fake WI site location " + loc.ToString() + ": " + actEnv.getLocalizedErrorMessage(e) + "; ignoring and continuing", MessageSeverity.WARNING);
                Logger.getLogger().logStackTrace(this, e, MessageSeverity.WARNING);
            }
        }

        /// <summary> Create a common files virtual directory at given location.
        /// 
        /// </summary>
        /// <param name="loc">the IIS location where the virtual dir is to be made
        /// </param>
        /// <param name="targetName">the physical relative directory name for the virtual
        /// directory
        /// </param>
        /// <param name="vDirName">the virtual directory name
        /// </param>
        /// <throws>  SiteLibException </throws>
        public virtual void makeCommonVirtualDir(IISLocation loc, String targetName, String vDirName)
        {

            String path = RegistryUtil.getCommonFilesLocation();
            // A missing common files path is treated as registry corruption, not as an empty path.
            if (path != null)
            {
                Logger.getLogger().log(this, "Setting " + vDirName + " path to " + path + System.IO.Path.DirectorySeparatorChar + targetName, com.obrotro.wi.install.logging.MessageSeverity.INFO);
                IISObject newOverwriteVDir = IISObject.get("IIsWebVirtualDir", new IISLocation(loc, vDirName));
                newOverwriteVDir.setPropertyValue("Path", path + System.IO.Path.DirectorySeparatorChar + targetName);
            }
            else
            {
                throw new com.obrotro.wi.install.NTSiteLibException(com.obrotro.wi.install.NTSiteLibException.REGISTRY_CORRUPT, "Common files location null");
            }
        }
        
        /// <summary> Creates a web directory called "mobile" to redirect
        /// to the correct web directory for mobile devices.  The
        /// redirect will take place at the root of the IIS
        /// site.
        /// 
        /// The mobile directory in the web content will take
        /// precedence if mobile is specified at the first
        /// web content directory.  This will break the
        /// mobile redirect so make sure it's not allowed
        /// </summary>
        /// <param name="loc">the IIS location where the web app is to be made
        /// </param>
        /// <throws>  SiteLibException </throws>
        public virtual void makeMobileRedirect(IISLocation loc)
        {
            if (loc != null)
            {
                // Both "mobile" and "m" send the browser to the site's compact layout page. This
                // only applies when a location is given.
                System.String destUrl = loc.getPath() + "/auth/changeMode.aspx?LayoutType=Compact,EXACT_DESTINATION";

                IISObject iisObj = IISObject.get("IIsWebDirectory", new IISLocation(loc, "mobile"));
                iisObj.setPropertyValue("HttpRedirect", destUrl);

                IISObject iisObj2 = IISObject.get("IIsWebDirectory", new IISLocation(loc, "m"));
                iisObj2.setPropertyValue("HttpRedirect", destUrl);
            }
        }
        /// <summary> Set AccessFlags AccessNoRemote and AccessNoPhysicalDir
        /// 
        /// </summary>
        /// <param name="type">the IIS type
        /// </param>
        /// <param name="loc">the location to set access flags to (not remote)
        /// </param>
        /// <throws>  SiteLibException </throws>
        public virtual void setNoRemoteAccess(System.String type, IISLocation loc)
        {

            var iisObj = IISObject.get(type, loc);
            iisObj.setPropertyValue("AccessFlags", 62464);
        }
        /// <summary> Set the appropriate SSL flags on a certificate vdir to support
        /// client certificate logins
        /// 
        /// </summary>
        /// <param name="certFile">the IISObject representing the certificate directory
        /// in IIS
        /// </param>
        /// <throws>  SiteLibException </throws>
        public virtual void setCertificateLoginSSLFlags(IISObject certFile)
        {

            int sslFlags = certFile.getIntegerPropertyValue("AccessSSLFlags");
            // The existing SSL flags are kept, and these bits are added to them.
            sslFlags |= 8;
            sslFlags |= 128;
            sslFlags |= 32;
            sslFlags |= 64;
            certFile.setPropertyValue("AccessSSLFlags", sslFlags);
        }
        /// <summary> Remove a site's configuration entries from IIS
        /// 
        /// </summary>
        /// <param name="loc">the location of the site in IIS
        /// </param>
        /// <throws>  SiteLibException </throws>
        public virtual void removeSiteFromIIS(IISLocation loc)
        {

            var iisObj = IISObject.get(loc);
            // Only the IIS application is removed. The virtual directory object itself is left.
            iisObj.deleteApp();
        }
        /// <summary> Return whether a filename is in a list
        /// 
        /// </summary>
        /// <param name="filePath">filePath to test, Of the form foobar\image.gif.
        /// If this is just a filename (foobar), we will interpret it that way as well
        /// </param>
        /// <param name="list">a list of String objects, Of the form foobar\image.gif.  
        /// If this is just a filename (image.gif), we will interpret it that way as well.
        /// </param>
        /// <returns> whether the filepath is in the list
        /// </returns>
        private static bool isFilenameInTheList(System.String filePath, java.util.List list)
        {
            bool isInExtractList = false;

            // A null list means nothing is listed, so the result is false.
            if (list != null)
            {
                int lastFileSeparator = filePath.LastIndexOf('/');
                // The name keeps the last '/' in front of it. For example, "auth/logo.gif" becomes
                // "/logo.gif", which matches a list entry "site/auth/logo.gif" but not
                // "site/authlogo.gif". A path with no '/' is matched by its bare name.
                String fileName = (lastFileSeparator != -1) ? filePath.Substring(lastFileSeparator).ToLower() : filePath.ToLower();

                java.util.Iterator filenameIter = list.iterator();
                while (filenameIter.hasNext())
                {
                    var listFileName = filenameIter.next().ToString().ToLower();
                    // This is a case-insensitive suffix match, so one list entry can match entries
                    // from different folders of the zip that share a trailing path.
                    if (listFileName.EndsWith(fileName))
                    {
                        isInExtractList = true;
                        break;
                    }
                }
            }
            return isInExtractList;
        }

        /// <summary> Returns whether a ZipEntry can safely be extracted from the 
        /// input zip file.  If the whitelist is not null, the file will only be
        /// extracted if it is in the whitelist.  If it's not in the blacklist,
        /// the file will be extracted, the blacklist taking higher precedence
        /// than thewhitelist.  If the blacklist is not null, the file will
        /// only be extracted if it is not in the blacklist.
        /// </summary>
        /// <param name="filePath">filePath to test, Of the form foobar\image.gif.
        /// If this is just a filename (image.gif), we will interpret it that way as well
        /// </param>
        /// <param name="whitelist">a whitelist of String objects, Of the form foobar\image.gif.  
        /// If this is just a filename (image.gif), we will interpret it that way as well.
        /// A white list will specify the list of files that are the only ones that are extracted from
        /// the zip file.
        /// </param>
        /// <param name="blacklist">a blacklist of String objects, Of the form foobar\image.gif.  
        /// If this is just a filename (image.gif), we will interpret it that way as well.
        /// A black list will specify the lopt of files that are NOT extracted from the zip file.
        /// </param>
        /// <returns> whether the filepath may be extracted
        /// </returns>
        private static bool isFileExtractAllowed(System.String filePath, java.util.List whitelist, java.util.List blacklist)
		{
			// set to true if the file name can be extracted
			bool allowExtract = true;

			// no whitelist
			if (whitelist == null)
			{
				// assume that the file is not black due to no blacklist either
				bool isBlack = false;

				// if we've got a blacklist, check if our file is in it
				if (blacklist != null)
				{
					isBlack = isFilenameInTheList(filePath, blacklist);
				}

				// With no whitelist, everything is allowed except blacklisted entries. With
				// neither list, every entry is extracted.
				allowExtract = !isBlack;
			}
			// whitelist exists
			else
			{
				bool isWhite = isFilenameInTheList(filePath, whitelist);

				// if we've got a blacklist, check if our file is in it
				bool isBlack = false;
				if (blacklist != null)
				{
					isBlack = isFilenameInTheList(filePath, blacklist);
				}

				// With a whitelist, an entry is extracted only if it is whitelisted and not
				// blacklisted. The blacklist always overrides the whitelist.
				allowExtract = isWhite && !isBlack;
			}

			return allowExtract;
		}

		/// <summary> Expand the given ZIP file into the destination directory
		/// 
		/// </summary>
		/// <param name="destPath">destination file path
		/// </param>
		/// <param name="zipFileLocation">the location of the zip file
		/// </param>
		/// <param name="overwrite">if true, files already present in the destination will
		/// be overwritten
		/// </param>
		/// <param name="fileWhitelist">a list of files which if nonnull it is the only thing 
		/// that could be extracted
		/// </param>
		/// <param name="fileBlacklist">a list of files that may not be extracted
		/// </param>
		/// <throws>  SiteLibException </throws>
		public static void  expandZip(System.String destPath, System.String zipFileLocation, bool overwrite, 
								      java.util.List fileWhitelist, java.util.List fileBlacklist)
		{
			java.util.zip.ZipFile zf = null;
			try
			{
				zf = new java.util.zip.ZipFile(zipFileLocation);
				java.util.Enumeration e = zf.entries();
				// One 32 KB buffer is reused for every entry in the archive.
				sbyte[] buffer = new sbyte[32768];

				// try to parse every entry in the file
				while (e.hasMoreElements())
				{
					var z = (java.util.zip.ZipEntry) e.nextElement();

					// if the file in question may not be extracted,
					// just continue to the next file without extracting
					// this one
					if (!isFileExtractAllowed(z.getName(), fileWhitelist, fileBlacklist))
					{
						continue;
					}

					// Zip entry names use '/'. These are turned into the platform's separators and
					// resolved under destPath.
					File f = new File(destPath + File.separator + z.getName().Replace('/', System.IO.Path.DirectorySeparatorChar));
					// If we have a directory, create it
					if (z.isDirectory())
					{
						if (!f.exists())
						{
							f.mkdirs();
						}
					}
						// Otherwise we're looking at a file to extract
					else
					{
						// If the file already exists we need to check whether or
						// not to overwrite it
						if (f.exists() && !overwrite)
						{
							continue; // continue prcoessing next file in zip archive
						}

						// OK, so either the file doesn't exist or we're going to overwrite
						// it.
						int loop;
						java.io.IOException ex = null;
						// Writing a file is retried up to IO_ERROR_RETRIES times, 2000 ms apart,
						// about 40 seconds in all. Files may still be locked while the old site
						// unloads.
						for (loop = 0; loop < IO_ERROR_RETRIES; loop++)
						{
							try
							{
								File parent;
								// The parent folder is created here because the archive may not
								// hold a directory entry before the files inside it.
								parent = new File(f.getParent());
								if (!parent.exists())
								{
									parent.mkdirs();
								}
								java.io.InputStream @in = null;
								java.io.OutputStream @out = null;
								try
								{
									@in = zf.getInputStream(z);
									@out = new FileOutputStream(f);
									int b;
									while ((b = @in.read(buffer)) != - 1)
									{
										@out.write(buffer, 0, b);
									}
								}
								finally
								{
									if (@in != null)
									{
										try
										{
											@in.close();
										}
										catch (java.io.IOException ignored)
										{
										}
									}
									if (@out != null)
									{
										try
										{
											@out.close();
										}
										catch (java.io.IOException ignored)
										{
										}
									}
								}
								// A successful copy leaves the retry loop at once, without
								// sleeping.
								break;
							}
							catch (java.io.IOException e1)
							{
								com.obrotro.wi.install.logging.Logger.getLogger().log(java.lang.Class.FromType(typeof(NTComponentUtil)), "Error while creating new site file " + z.getName() + ": " + e1.Message + "; retrying", MessageSeverity.WARNING);
								ex = e1;
							}
							// wait for site to unload
							System.Threading.Thread.Sleep(IO_ERROR_TIME_BETWEEN_RETRIES);
						}
						// If every attempt failed, the loop counter equals the limit and the last
						// IOException is rethrown. The outer catch wraps it as
						// SITE_CREATION_FAILED.
						if (loop == IO_ERROR_RETRIES)
						{
							// ex is non-null here, because reaching the limit means the catch ran
							// on every pass.
							throw ex;
						}
					}
				}
			}
			catch (java.io.IOException e)
			{
				com.obrotro.wi.install.logging.Logger.getLogger().log(java.lang.Class.FromType(typeof(NTComponentUtil)), "IOException thrown whilst unpacking site files:", MessageSeverity.ERROR);
				com.obrotro.wi.install.logging.Logger.getLogger().logStackTrace(java.lang.Class.FromType(typeof(NTComponentUtil)), e, MessageSeverity.ERROR);
				throw new com.obrotro.wi.install.NTSiteLibException(com.obrotro.wi.install.NTSiteLibException.SITE_CREATION_FAILED, e.getMessage());
			}
			finally
			{
				// The archive is closed even on failure. Errors while closing are ignored so they
				// cannot hide the original exception.
				if (zf != null)
				{
					try
					{
                        zf.close();
					}
					catch (java.io.IOException ignored)
					{
					}
				}
			}
		}
        /// <summary> Appends (adds) and overrides (replaces) arrays of HTTP errors handling
        /// Used for Web apps, to restore the error handling for  a new web app to  that of 
        /// the previous one, while making sure the new error handlers override the previous ones,
        /// should the error codes overlap.
		/// 
		/// </summary>
		/// <param name="iisObj">the IIS object we are assimilating to (adding http error code files to)
		/// </param>
		/// <param name="additions">the http error handlers to add for the new site
		/// </param>
		/// <throws>  com.obrotro.wi.install.SiteLibException </throws>
		public virtual void addHTTPErrorHandlers(IISObject iisObj, System.Object[] additions)
		{

			// Get the old values
			var currHttpErrs = iisObj.getArrayPropertyValue("HttpErrors");

            // Keyed by error code and sub-code, so an entry added later for the same pair replaces
            // the earlier one. The order of the written array follows the map, not the original
            // property order.
            var vector = new java.util.HashMap();

			// Add the old error handlers in vector
			for (int i = 0; i < currHttpErrs.Length; i++)
			{
				// Existing handlers go in first so that entries the site already had and which are
				// not overridden are kept.
				addHttpErrorCodeToMap(currHttpErrs[i], vector);
			}

			// Now we add the new error handlers, First, building HttpErrorCode objects from the strings
			for (int i = 0; i < additions.Length; i++)
			{
			    // New handlers go in after the existing ones so that, where the codes overlap, the
			    // new handler wins.
			    addHttpErrorCodeToMap(additions[i], vector);
            }

			// Now We populate the array with vector toArray method
			iisObj.setArrayPropertyValue("HttpErrors", (System.Object[]) vector.values().toArray());
		}

		/// <summary> Remove site's HTTP error handler
		/// 
		/// </summary>
		/// <param name="iisObj">the actual site object in IIS
		/// </param>
		/// <throws>  SiteLibException </throws>
		public virtual void removeHTTPErrorHandler(IISObject iisObj, String errorCode, String subCode)
		{

			// Get the old values
			var currHttpErrs = iisObj.getArrayPropertyValue("HttpErrors");
			// make this stuff a vector
			var vector = new System.Collections.ArrayList((System.Collections.ICollection) System.Array.AsReadOnly(currHttpErrs));

			//Change the HttpErrors
			for (int i = 0; i < vector.Count; i++)
			{
				try
				{
				    var curr = (String) vector[i];
					String[] errs = curr.Split(',');
					// An entry needs at least a code and a sub-code before it is compared. Entries
					// that are malformed or not strings are left in place by the catch below.
					if (errs.Length >= 2 && errs[0].Equals(errorCode) && errs[1].Equals(subCode))
					{
						vector.RemoveAt(i);
					}
				}
				catch (System.Exception ignored)
				{
				}
			}

			// save it
			iisObj.setArrayPropertyValue("HttpErrors", vector.ToArray());
        }

        /// <summary>
        /// Key type pairing an HTTP status code with its sub-status code, used to decide when a new
        /// error handler replaces an existing one.
        /// </summary>
        private class HttpErrorCode
        {
            public String errorCode;
            public String subCode;

            public HttpErrorCode(String ec, String sc)
            {
                errorCode = ec;
                subCode = sc;
            }
            public override String ToString()
            {
                return errorCode + ":" + subCode;
            }
            public override bool Equals(object obj)
            {
                // Equality compares the "code:subcode" text ignoring case, so "500:*" and "500:*"
                // written in different case count as the same handler.
                return obj is HttpErrorCode && string.Equals(((HttpErrorCode)obj).ToString(), ToString(), StringComparison.OrdinalIgnoreCase);
            }
            public override int GetHashCode()
            {
                return ToString().GetHashCode();
            }
        }
    }
}
