/*
 * Collects what is needed to upgrade the sites registered under the old version. getUpgradeDefMaps
 * walks those sites and calls buildUpgDefMap once per site. That call copies the site's conf files
 * into a backup folder under tempLocation, builds a map of upgrade keys, and unregisters the site.
 * createTempDirectory therefore has to run before any site is handled. The other methods read the
 * same registered sites to name paths to wipe, to split remote sites by whether their
 * configuration is available, and to tell whether any site is an MCM site.
 */
using System;
using com.obrotro.wi.install.remote;
using java.util;

namespace com.obrotro.wi.install.msi
{
   public class Post40Installation : OldInstallation
   {
       /// <summary>
       /// getMSIComponentsToWipe returns this array itself rather than a copy, so a caller that
       /// changes it changes it for every later caller.
       /// </summary>
       public static readonly System.String[] wiComponentsToWipe = { InstallerWrapper.SITE_MGMT_TOOL_COMPONENT };

       /// <exception cref="com.obrotro.wi.install.SiteLibException">
       /// </exception>
       public Post40Installation() : base()
       {
       }
       
       /// <exception cref="com.obrotro.wi.install.SiteLibException">
       /// </exception>
       public override List getUpgradeDefMaps(ActionEnvironment actEnv)
       {
           List upgradeDefMaps = new ArrayList();
           // Runs before the loop because buildUpgDefMap puts each site's backup folder under
           // tempLocation.
           createTempDirectory();
           com.obrotro.wi.install.logging.Logger.getLogger().log(this, "Searching for installed sites for existing installation of Web Interface " + version, com.obrotro.wi.install.logging.MessageSeverity.INFO);
           java.util.Iterator iter = com.obrotro.wi.install.registry.RegistryUtil.getRegisteredSites(version).iterator();
           while(iter.hasNext())
           {
               com.obrotro.wi.install.registry.RegisteredSite site = (com.obrotro.wi.install.registry.RegisteredSite) iter.next();
               com.obrotro.wi.install.logging.Logger.getLogger().log(this, "Found a site at " + site.getLocation(), com.obrotro.wi.install.logging.MessageSeverity.INFO);
               try
               {
                   Map upgDefMap = this.buildUpgDefMap(site);
                   upgradeDefMaps.add(upgDefMap);
               }
               catch (com.obrotro.wi.install.remote.SiteLibInvocationException ex)
               {
                   // A failure to invoke the site tool ends the whole upgrade of this version. The
                   // break below skips the remaining sites, but maps already built are still
                   // returned.
                   com.obrotro.wi.install.logging.Logger.getLogger().log(this, "Failed to invoke site tool for version " + ex.getVersion() + "; Problem loading " + ex.getPath() + ". Upgrade of this version of Web Interface will not continue.", com.obrotro.wi.install.logging.MessageSeverity.ERROR);
                   Warner.getWarner().warn(actEnv, com.obrotro.wi.install.NTWarner.PRODUCT_UPGRADE_FAILED, version.ToString(), productName);
                   break;
               }
               catch (SiteLibException ex)
               {
                   // Any other site failure is warned about for that site alone, and the loop
                   // moves on to the next site.
                   Warner.getWarner().warn(actEnv, NTWarner.SITE_UPGRADE_FAILED, site.getLocation().ToString(), actEnv.getLocalizedErrorMessage(ex));
               }
           }
           // Holds one map per site that succeeded; it is empty when no sites are registered.
           return upgradeDefMaps;
       }
       
       public override System.String[] getMSIComponentsToWipe()
       {
           return wiComponentsToWipe;
       }
       
       public override System.String[] getAdditionalPathsToWipe()
       {
           List paths;
           java.util.Iterator iter;
           
           paths = new ArrayList();
           iter = com.obrotro.wi.install.registry.RegistryUtil.getRegisteredSites(version).iterator();
           while (iter.hasNext())
           {
               com.obrotro.wi.install.registry.RegisteredSite site = (com.obrotro.wi.install.registry.RegisteredSite)iter.next();
               try
               {
                   // A site whose web application path cannot be resolved is logged and left out,
                   // so the result can be shorter than the number of sites.
                   paths.add(com.obrotro.wi.install.iis.IISUtil.getWebappFSPath(site.getLocation()));
               }
               catch (System.Exception ex)
               {
                   com.obrotro.wi.install.logging.Logger.getLogger().log(this, "An error occurred: " + ex.Message + "; ignoring and continuing", com.obrotro.wi.install.logging.MessageSeverity.WARNING);
                   com.obrotro.wi.install.logging.Logger.getLogger().log(this, ex.StackTrace, com.obrotro.wi.install.logging.MessageSeverity.WARNING);
               }
           }
           // Java's toArray allocates an array of the right size when the zero-length array passed
           // in is too small.
           return (System.String[])paths.toArray(new System.String[0]);
       }
       
       /// <summary>Separates sites into two groups, those which appear to have config information available, and those which do not </summary>
       public virtual bool getRemoteSites(List remoteSitesWithConfig, List remoteSitesWithoutConfig)
       {
           // True once any remote site is seen, whichever list it lands in. Non-remote sites are
           // ignored, and both lists are appended to, never cleared.
           bool foundRemoteSites = false;
           
           java.util.Iterator e = com.obrotro.wi.install.registry.RegistryUtil.getRegisteredSites(version).iterator();
           
           while (e.hasNext())
           {
               com.obrotro.wi.install.registry.RegisteredSite site = (com.obrotro.wi.install.registry.RegisteredSite)e.next();
               if (RemoteSite.isRemoteSite(site))
               {
                   foundRemoteSites = true;
                   
                   // site is using a farm - can it be configured automatically?
                   if (RemoteSite.isConfigAvailable(site))
                   {
                       remoteSitesWithConfig.add(site.getLocation());
                   }
                   else
                   {
                       remoteSitesWithoutConfig.add(site.getLocation());
                   }
               }
           }
           return foundRemoteSites;
       }

       /// <summary>
       /// Builds the definition that recreates a site of this installation at the same place under
       /// this version. The site's configuration files are copied aside for the new site to take
       /// over, and its registration under the old version is removed, so the old product's
       /// uninstall leaves the recreated site's files alone.
       /// </summary>
       private Map buildUpgDefMap(com.obrotro.wi.install.registry.RegisteredSite site)
       {
           System.String prefix = site.getSiteType();
           com.obrotro.wi.install.iis.IISLocation loc = site.getLocation();
           // For example, a web application at C:\inetpub\site gives C:\inetpub\site\conf.
           System.String confPath = com.obrotro.wi.install.iis.IISUtil.getWebappFSPath(loc) + System.IO.Path.DirectorySeparatorChar + "conf";
           System.String backup = Util.getUtil().generateUniqueFilename(tempLocation + System.IO.Path.DirectorySeparatorChar + prefix, "");
           try
           {
               System.IO.Directory.CreateDirectory(backup);
               // Directory.GetFiles is not recursive, so only files directly inside conf are
               // copied and subfolders are left behind.
               foreach (System.String file in System.IO.Directory.GetFiles(confPath))
               {
                   System.IO.File.Copy(file, System.IO.Path.Combine(backup, System.IO.Path.GetFileName(file)));
               }
               // A site that keeps its configuration in a Configuration Service takes it along
               // from there; one whose configuration is not available gets a new one.
               if (RemoteSite.isRemoteSite(site) && RemoteSite.isConfigAvailable(site))
               {
                   RemoteSite.saveConfigFilesTo(site, backup);
               }
           }
           catch (System.Exception e)
           {
               // Any copy failure is rethrown as a backup error before site.remove() runs, so the
               // site keeps its registration under the old version.
               throw new NTSiteLibException(NTSiteLibException.CONF_BACKUP_FAILED, e.Message);
           }
           Map upgDefMap = new HashMap();
           // Keys carry the site type as a prefix, so a type of "WI" gives "WIDest" and
           // "WIOldConfPath". The bootstrap and conf entries both point at the same backup folder.
           upgDefMap.put(prefix + "Dest", loc);
           upgDefMap.put(prefix + "OldBootstrapConfPath", backup);
           upgDefMap.put(prefix + "OldConfPath", backup);
           if (site.isPNA())
           {
               upgDefMap.put("OldPNAConfPath", backup);
           }
           if (site.isWI() && site.isDefaultSite())
           {
               upgDefMap.put("WIDefaultSite", java.lang.Boolean.TRUE);
           }
           // Components 0 and 1 of the old version are stored as its major and minor numbers.
           upgDefMap.put("UpgradeFromVersionMajor", new java.lang.Integer(version.getComponent(0)));
           upgDefMap.put("UpgradeFromVersionMinor", new java.lang.Integer(version.getComponent(1)));
           // Reached only after the backup and the map have both been built.
           site.remove();
           return upgDefMap;
       }

        public virtual bool hasMCMSites()
        {
            java.util.Iterator e = com.obrotro.wi.install.registry.RegistryUtil.getRegisteredSites(version).iterator();
            while (e.hasNext())
            {
                com.obrotro.wi.install.registry.RegisteredSite site = (com.obrotro.wi.install.registry.RegisteredSite)e.next();
                // Returns at the first MCM site found. It returns false when no site matches or
                // none are registered.
                if (site.isMCM())
                {
                    return true;
                }
            }
            return false;
        }
   }
}
