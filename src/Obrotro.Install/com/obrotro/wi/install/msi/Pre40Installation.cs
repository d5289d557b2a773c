using System;
using Microsoft.Web.Administration;
using java.util;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.iis;

namespace com.obrotro.wi.install.msi
{
   public abstract class Pre40Installation : OldInstallation
   {
       /// <summary> Generic accessor for the <code>IISLocation</code> corresponding
       /// to the installation of Web Interface that is being
       /// upgraded. For example, in the case 2.1 upgrades, it
       /// would return the IIS configuration from Version21Installation.
       /// </summary>
       ///
       /// <param name="actEnv">the environment for which IISLocation is
       /// desired
       /// </param>
       ///
       /// <returns> the IIS site id representing the location
       /// of the old installation.
       /// </returns>
       ///
	   /// <exception cref="com.obrotro.wi.install.SiteLibException">
	   /// </exception>
       public abstract IISLocation getOldLocation(ActionEnvironment actEnv);
       
       /// <summary>Get a Map appropriately populated with key/String values
       /// according to the collected parameters for upgrading this
       /// IIS site.
       /// </summary>
	   /// <exception cref="com.obrotro.wi.install.SiteLibException">
	   /// </exception>
       public abstract Map getBasicUpgDefMap(System.String oldSite);
       
       /// <summary>Generic accessor for <code>prepareConfUpgrade</code> on
       /// the <code>com.obrotro.wi.install.Installation</code>.
       /// </summary>
	   /// <exception cref="com.obrotro.wi.install.SiteLibException">
	   /// </exception>
       public abstract void prepareConfUpgrade(ActionEnvironment actEnv, Map upgDefMap);

       /// <exception cref="com.obrotro.wi.install.SiteLibException">
       /// </exception>
       public Pre40Installation() : base()
       {
       }

       /// <exception cref="com.obrotro.wi.install.SiteLibException">
       /// </exception>
       public override List getUpgradeDefMaps(ActionEnvironment actEnv)
       {
           List upgradeDefMaps = new ArrayList();
           Map upgDefMap = null;
           
           // The temporary directory is created before anything that might fail.
           createTempDirectory();

           IISLocation oldLocation = null;
           // Pre-4.0 installs hold a single site, so the result has at most one map.
           try
           {
               // The old IIS site is queued for restart before the upgrade definition is built, so
               // it is queued even when building the definition fails later.
               System.String oldIisSiteToRestart = getIISSiteToRestart(actEnv);
               ((NTActionEnvironment) actEnv).addIISSiteToRestart(IISUtil.getIISSiteDescription(oldIisSiteToRestart));
               oldLocation = getOldLocation(actEnv);
               if (oldLocation == null)
               {
                   Warner.getWarner().warn(actEnv, NTWarner.PRODUCT_UPGRADE_FAILED, version.ToString(), productName);
                   return upgradeDefMaps;
               }
               
               Map basicUpgradeDefMap = getBasicUpgDefMap(oldLocation.getSite());
               // Call down to our subclass to finish preparing this upgrade.
               prepareConfUpgrade(actEnv, basicUpgradeDefMap);
               // Only set once prepareConfUpgrade has finished, so a half-prepared map is never
               // returned.
               upgDefMap = basicUpgradeDefMap;
           }
           catch (SiteLibException)
           {
               Warner.getWarner().warn(actEnv, NTWarner.PRODUCT_UPGRADE_FAILED, version.ToString(), productName);
           }
           
           if (upgDefMap != null)
               upgradeDefMaps.add(upgDefMap);
           
           return upgradeDefMaps;
       }
       
       public override System.String[] getAdditionalPathsToWipe()
       {
           // no additional files to wipe in pre 4.0 upgrading, so return an array of length 0
           return new System.String[0];
       }
   }
}
