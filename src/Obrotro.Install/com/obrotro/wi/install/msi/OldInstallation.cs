using System;
using System.IO;
using System.Collections.Generic;
using com.obrotro.wi.install.iis;
using System.Diagnostics;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.registry;
using java.lang;
using com.obrotro.wi.util;

namespace com.obrotro.wi.install.msi
{
    /// <summary>
    /// The OldInstallation abstract class is an abstraction of an already present
    /// installation of the Web Interface.  It has supporting functions to map an
    /// upgradable database (getUpgradeDefMaps), as well as functions to actually
    /// trigger an uninstall of the old product.  This class must be 
    /// subclassed by each different version that could possibly be upgraded from.
    /// </summary>
    /// 
    public abstract class OldInstallation
    {
        public InstallerWrapper installerW;

        public string productCode;
        public string upgradeCode;
        public VersionNumber version;
        public string tempLocation;
        public string productName;

        /// <summary>
        /// Generates an array of maps that represent a set of mappings from an upgradable database to
        /// a newly installed one.
        /// </summary>
        /// <returns>a list of maps that would allow an upgradable database to place its properties
        /// in a newly installed one.</returns>
        public abstract java.util.List getUpgradeDefMaps(ActionEnvironment actEnv);

        public virtual void setInstallerWrapper(InstallerWrapper installerW)
        {
            this.installerW = installerW;
        }


        /// <summary>
        /// Setter for the productCode instance variable.
        /// </summary>
        /// <param name="productCode"> the product code to set</param>
        /// 
        public virtual void setProductCode(System.String productCode)
        {
            this.productCode = productCode;
        }

        /// <summary>
        /// Setter for the upgradeCode instance variable.
        /// </summary>
        /// <param name="upgradeCode">the upgrade code to set</param>
        /// 
        public virtual void setUpgradeCode(System.String upgradeCode)
        {
            this.upgradeCode = upgradeCode;
        }

        /// <summary>
        /// Setter for the version instance variable in the case where we haven't set an actual version string.
        /// </summary>
        /// <param name="versionMajor">the major component of the product version</param>
        /// <param name="versionMinor">the minor component of the product version</param>
        /// 
        public virtual void setVersion(int versionMajor, int versionMinor)
        {
            // Builds a two-component version, e.g. 3 and 0 give components {3, 0}.
            this.version = new VersionNumber(new int[] { versionMajor, versionMinor });
        }

        /// <summary>
        /// Setter for the version instance variable.
        /// </summary>
        /// <param name="version">the version to set</param>
        /// 
        public virtual void setVersion(VersionNumber version)
        {
            this.version = version;
        }

        /// <summary>
        /// Getter for the version instance variable
        /// </summary>
        /// <returns>the version of the OldInstallation</returns>
        /// 
        public virtual VersionNumber getVersion()
        {
            return this.version;
        }

        /// <summary>
        /// Setter for the productName instance variable.
        /// </summary>
        /// <param name="productName">the name of the product to set</param>
        /// 
        public virtual void setProductName(System.String productName)
        {
            this.productName = productName;
        }

        /// <summary>
        /// Create a temporary directory where the old database will be stored.
        /// </summary>
        /// <exception cref="SiteLibException">if the temporary directory cannot be created for whatever reason.</exception>
        /// 
        public virtual void createTempDirectory()
        {
            try
            {
                // The name joins the temp path, the concrete type name and the product code, then
                // is made unique so several old installations can stage copies side by side.
                tempLocation = Util.getUtil().generateUniqueFilename(
                    Path.GetTempPath() + System.IO.Path.DirectorySeparatorChar + this.GetType().FullName + "_" + productCode, "");
                Directory.CreateDirectory(tempLocation);
            }
            catch (System.Exception e)
            {
                throw new SiteLibException(SiteLibException.IO_ERROR, e.Message);
            }
        }

        /// <summary>
        /// Uninstalls the old product: restarts its IIS site if there is one, runs the MSI
        /// uninstall, removes the remaining paths and deletes its registry subkey.
        /// </summary>
        /// 
        public virtual void uninstallOldProduct(ActionEnvironment actEnv)
        {
            // prepare to restart IIS
            string siteToRestart = getIISSiteToRestart(actEnv);
            // Only the first path that maps to an IIS application names the site, so at most one
            // site is restarted and queued for restart.
            if (siteToRestart != null)
            {
                ((NTActionEnvironment)actEnv).addIISSiteToRestart(IISUtil.getIISSiteDescription(siteToRestart));
                try
                {
                    // IISWebServer.getWebServerObj and restartService can throw SiteLibException;
                    // a failed restart is logged and skipped so the uninstall still goes ahead.
                    IISWebServer iis = IISWebServer.getWebServerObj(siteToRestart);
                    Logger.getLogger().log(this, "Restarting IIS site " + siteToRestart, MessageSeverity.INFO);
                    iis.restartService();
                }
                catch (SiteLibException sle)
                {
                    Logger.getLogger().log(this, "An error occurred: " + actEnv.getLocalizedErrorMessage(sle) + "; ignoring and continuing", MessageSeverity.WARNING);
                    Logger.getLogger().logStackTrace(this, sle, MessageSeverity.WARNING);
                }
            }
            // before wiping, find the paths to collect
            string[] pathsToWipe = getPathsToWipe();
            // uninstall the old MSI product
            uninstallMSIProduct(actEnv);
            // remove the old directory (under the path sent to us)
            wipePaths(pathsToWipe);
            // finally, remove the WI subkey for this version
            RegistryUtil.deleteWISubKey(version);
        }

        /// <summary>
        /// Returns the site of the first path to wipe that maps to an IIS application, or null when
        /// none does. It calls getPathsToWipe again, which logs the same lookups a second time.
        /// </summary>
        public virtual string getIISSiteToRestart(ActionEnvironment actEnv)
        {
            string[] pathsToWipe = getPathsToWipe();
            for (int i = 0; i < pathsToWipe.Length; i++)
            {
                IISLocation loc = IISUtil.getIISAppLocationFromFSPath(actEnv, pathsToWipe[i]);
                if (loc != null)
                {
                    return loc.getSite();
                }
            }
            return null;
        }


        /// <summary>
        /// Builds the list of directories to delete. A directory component is kept as is, a file
        /// component adds its parent directory, and a missing path is logged and skipped. Errors
        /// for one component are logged and do not stop the others.
        /// </summary>
        public virtual string[] getPathsToWipe()
        {
            java.util.List temp = new java.util.ArrayList();
            string[] mscs = getMSIComponentsToWipe();
            for (int i = 0; i < mscs.Length; i++)
            {
                string path = this.installerW.getComponentPath(productCode, mscs[i]);
                if (path != null)
            {
                try
                {
                    if (Directory.Exists(path))
                    {
                    	Logger.getLogger().log(this, "Got directory path to wipe " + path + " from component " + mscs[i], MessageSeverity.INFO);
                        temp.add(path);
                    }
                    else if (File.Exists(path))
                    {
                        string parent = Directory.GetParent(path).FullName;
                        Logger.getLogger().log(this, "Got file path to wipe "+path+" from component "+mscs[i]+"; adding parent path "+parent, MessageSeverity.INFO);
                        temp.add(parent);
	                    }
	                    else
	                    {
	                        Logger.getLogger().log(this, "Cannot find path "+path+" from component "+mscs[i]+"; ignoring", MessageSeverity.INFO);
	                    }
	                }
	                catch (System.Exception e)
	                {
	                    Logger.getLogger().log(this, "An error occurred: " + e.Message + "; ignoring and continuing", MessageSeverity.WARNING);
                        Logger.getLogger().log(this, e.StackTrace, MessageSeverity.WARNING);
	                }
	            }
        }
            // Additional paths are appended without checking that they exist or duplicate a
            // component path; wipePaths tolerates both by logging the failure.
            temp.addAll(java.util.Arrays.asList(getAdditionalPathsToWipe()));
            return (string[])temp.toArray(new string[0]);
        }

        public abstract string[] getMSIComponentsToWipe();

        public abstract string[] getAdditionalPathsToWipe();

        /// <summary>
        /// Removes the old product through its cached MSI with REMOVE=ALL, using a fresh temporary
        /// folder. A SiteLibException becomes a warning instead of aborting the upgrade.
        /// </summary>
        public virtual void uninstallMSIProduct(ActionEnvironment actEnv)
        {
            string tempLocation = null;
            InstallerWrapper cmd = null;
            try
            {
                tempLocation = Util.getUtil().generateUniqueFilename(Path.Combine(Path.GetTempPath(), "WIUninstall"), "");
                Directory.CreateDirectory(tempLocation);
                cmd = new InstallerWrapper();
                cmd.setCachedMsiFile(productCode);
                cmd.addProperty("REMOVE", "ALL");
                cmd.runInstaller(false, null, tempLocation);
            }
            catch (SiteLibException sle)
            {
                Warner.getWarner().warn(actEnv, NTWarner.CANNOT_UNINSTALL_OLD_PRODUCT);
            }
            finally
            {
                // tempLocation stays null if generating the name failed, so there is nothing to
                // delete; a failed delete is ignored.
                if (tempLocation != null) {
                    try
                    {
                        Directory.Delete(tempLocation, true);
                    }
                    catch (System.Exception e)
                    {
                        // do nothing
                    }
                }
            }
        }

        /// <summary>
        /// Each path is deleted recursively on its own; a failure is logged and the loop moves on,
        /// so one locked folder does not block the rest.
        /// </summary>
        public virtual void wipePaths(string[] pathsToWipe)
        {
            for (int i = 0; i < pathsToWipe.Length; i++)
            {
                try
                {
                    Logger.getLogger().log(this, "Got path " + pathsToWipe[i] + " to delete", MessageSeverity.INFO);
                    // Directory.Delete fails on read-only files, so their attributes are cleared
                    // first.
                    CSUtil.ensureNoReadOnlyFiles(pathsToWipe[i]);
                    Directory.Delete(pathsToWipe[i], true);
                }
                catch (System.Exception e)
                {
                    Logger.getLogger().log(this, "An error occurred: " + e.Message + "; ignoring and continuing", MessageSeverity.WARNING);
                    Logger.getLogger().log(this, e.StackTrace, MessageSeverity.WARNING);
                }
            }
        }

        /// <summary>
        /// Deletes the directory made by createTempDirectory; if that was never called,
        /// tempLocation is null, the delete throws and only a warning is logged.
        /// </summary>
        public virtual void close()
        {
            try
            {
                Directory.Delete(tempLocation, true);
            }
            catch (System.Exception e)
            {
                Logger.getLogger().log(this, "Could not clear out temporary location: " + e.Message, MessageSeverity.WARNING);
            }
        }

        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }


        public virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
