/*
 * Describes an older installation whose location is found through a single MSI component. That
 * component's path, trimmed to its directory, is mapped to an IIS application location, and the
 * same component is the one listed for wiping.
 */
using java.util;
using System;
using com.obrotro.wi.install;
using com.obrotro.wi.install.iis;
using com.obrotro.wi.install.logging;
using Microsoft.Web.Administration;
using java.lang;
using com.ms.vjsharp.lang;


namespace com.obrotro.wi.install.msi
{
    public class Pre40MCMInstallation : Pre40Installation
    {

        private const string DEFAULT_UPGRADED_MCM_PATH = "/Obrotro/MCMGuest";
        private const string WI_30_PRODUCT_CODE = "{D4C7E027-FA38-4CEC-A043-8E89FEDD5787}";
        public static readonly string[] mcmComponentsToWipe =
        {
        "{FBB6350B-5FAB-43AB-80CB-750B7BD76329}"
        };

        public Pre40MCMInstallation()
        {
        }
        public override IISLocation getOldLocation(ActionEnvironment actEnv)
        {
            // The component GUID is the one entry in mcmComponentsToWipe.
            string mcmPath = this.installerW.getComponentPath(productCode, "{FBB6350B-5FAB-43AB-80CB-750B7BD76329}");

            if (mcmPath == null)
            {
                throw new NTSiteLibException(NTSiteLibException.CANNOT_LOCATE_OLD_SITE);
            }

            // Drops the last path element, so C:\sites\mcm\default.aspx becomes C:\sites\mcm; a
            // path with no separator is used as is.
            if (StringImpl.lastIndexOf(mcmPath, java.io.File.separator) != -1)
            {
                mcmPath = StringImpl.substring(mcmPath, 0, StringImpl.lastIndexOf(mcmPath, java.io.File.separator));
            }

            // Returns whatever the lookup gives, including null, which getIISSiteToRestart also
            // checks for.
            return IISUtil.getIISAppLocationFromFSPath(actEnv, mcmPath);
        }

        /// <summary>
        /// Gives no upgrade mappings, and prepareConfUpgrade below copies no configuration either.
        /// </summary>
        public override Map getBasicUpgDefMap(System.String iisSite)
        {
            Map ret = new java.util.HashMap();
            return ret;
        }

        public override void prepareConfUpgrade(ActionEnvironment actEnv, Map upgDefMap)
        {
        }

        public override string[] getMSIComponentsToWipe()
        {
            return mcmComponentsToWipe;
        }
    }
}
