/*
 * Describes an older installation and gathers what is needed to upgrade from it. Its IIS location
 * comes from turning one of three MSI component paths into a directory, with a fallback to that
 * directory's site subfolder. getBasicUpgDefMap fills in destination paths and the source version.
 * prepareConfUpgrade copies the old configuration files into folders under tempLocation and
 * records those folders in the same map.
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
    public class Pre40WIInstallation : Pre40Installation
    {

        public static readonly string[] wiComponentsToWipe =
        {
            "{94B603E9-2A5C-4231-8A44-E0C41E1C7DC7}",
            "{EBE99296-9C32-4045-BD41-8C001093F13C}",
            "{D855D7F6-C4E8-4FA0-BEA3-480D0069889B}"
        };


        private const string DEFAULT_UPGRADED_WI_PATH = "/Obrotro/MetaFrame";
        private const string DEFAULT_UPGRADED_PNA_PATH = "/Obrotro/PNAgent";

        public Pre40WIInstallation()
        {
        }
        /// <summary>
        /// True when the installer reports a path for this component under the product code;
        /// prepareConfUpgrade turns that into the WIDefaultSite flag.
        /// </summary>
        public virtual bool isDefaultWebPage()
        {
            return installerW.getComponentPath(productCode, "{226E87B0-AAC6-452F-8600-FAE7013265A3}") != null;
        }

        public override IISLocation getOldLocation(ActionEnvironment actEnv)
        {
            string wiPath = installerW.getComponentPath(productCode,
                new string[] { 
                    "{94B603E9-2A5C-4231-8A44-E0C41E1C7DC7}",
                    "{EBE99296-9C32-4045-BD41-8C001093F13C}",
                    "{D855D7F6-C4E8-4FA0-BEA3-480D0069889B}"
                }
                );
            if (wiPath == null)
            {
                throw new NTSiteLibException(NTSiteLibException.CANNOT_LOCATE_OLD_SITE);
            }
            // Cut to the directory, so C:\sites\wi\default.aspx becomes C:\sites\wi.
            if (StringImpl.lastIndexOf(wiPath, java.io.File.separator) != -1)
            {
                wiPath = StringImpl.substring(wiPath, 0, StringImpl.lastIndexOf(wiPath, java.io.File.separator));
            }
            IISLocation ret = IISUtil.getIISAppLocationFromFSPath(actEnv, wiPath);
            // If that directory is not itself an application, try its site subfolder. When
            // C:\sites\wi\site maps to an application, its parent location is returned instead.
            if (ret == null)
            {
                ret = IISUtil.getIISAppLocationFromFSPath(actEnv, wiPath + System.IO.Path.DirectorySeparatorChar + "site");
                if (ret != null)
                {
                    if (ret.hasParent())
                    {
                        ret = ret.getParent();
                    }
                }
            }
            return ret;
        }

        public override Map getBasicUpgDefMap(System.String iisSite)
        {
            Map ret = new java.util.HashMap();
            // Default destinations sit at fixed paths inside the given IIS site, under the keys
            // WIDest and PNADest.
            ret.put("WI" + "Dest", IISLocation.getIISLocation(iisSite, DEFAULT_UPGRADED_WI_PATH));
            ret.put("PNA" + "Dest", IISLocation.getIISLocation(iisSite, DEFAULT_UPGRADED_PNA_PATH));
            // Requires version to have at least two components, as setVersion(major, minor) gives;
            // version 3.0 stores 3 and 0.
            ret.put("UpgradeFromVersionMajor", new java.lang.Integer(version.getComponent(0)));
            ret.put("UpgradeFromVersionMinor", new java.lang.Integer(version.getComponent(1)));

            return ret;
        }

        /// <summary>
        /// createTempDirectory must run first, so that tempLocation names the staging folder that
        /// the WI and PNA subfolders go into.
        /// </summary>
        public override void prepareConfUpgrade(ActionEnvironment actEnv, Map upgDefMap)
        {
            // WI
            System.String wiOldConfPath = tempLocation + System.IO.Path.DirectorySeparatorChar + "WI";
            try
            {
                System.IO.Directory.CreateDirectory(wiOldConfPath);
            }
            catch (System.Exception e)
            {
                throw new SiteLibException(SiteLibException.IO_ERROR, e.Message);
            }

            string wiConfPath = installerW.getComponentPath(productCode,
                new string[] { "{5E406280-FDB3-4FEB-82B4-A6C91E0F7454}",
                               "{9A4271B2-8E62-4977-8BD9-1D00D9855AD0}",
                               "{1563C029-47AC-4E3A-B923-C4101358D773}" });
            if (wiConfPath != null)
            {
                // The path is treated as a file when it ends in .conf in any letter case, and
                // otherwise as a folder holding NFuse.conf; for example, C:\sites\wi\conf becomes
                // C:\sites\wi\conf\NFuse.conf.
                if (!StringImpl.endsWith(StringImpl.toLowerCase(wiConfPath), ".conf"))
                {
                    wiConfPath = wiConfPath + System.IO.Path.DirectorySeparatorChar + "NFuse.conf";
                }
                if (System.IO.File.Exists(wiConfPath))
                {
                    try
                    {
                        // The copy is renamed WebInterface.conf. File.Copy does not overwrite, so
                        // an existing file there raises IO_ERROR.
                        System.IO.File.Copy(wiConfPath, wiOldConfPath + System.IO.Path.DirectorySeparatorChar + "WebInterface.conf");
                    }
                    catch (System.Exception e)
                    {
                        throw new SiteLibException(SiteLibException.IO_ERROR, e.Message);
                    }
                    // Both keys point to the one WI folder, and they are set only when the config
                    // file was found and copied.
                    upgDefMap.put(
                        "WI" + "OldConfPath",
                        wiOldConfPath);
                    upgDefMap.put(
                        "PNA" + "OldConfPath",
                        wiOldConfPath);
                }
            }

            // PNA
            System.String pnaOldConfPath = tempLocation + System.IO.Path.DirectorySeparatorChar + "PNA";
            try
            {
                System.IO.Directory.CreateDirectory(pnaOldConfPath);
            }
            catch (System.Exception e)
            {
                throw new SiteLibException(SiteLibException.IO_ERROR, e.Message);
            }
            System.String pnaConfPath = installerW.getComponentPath(productCode, "{0A1664E6-7504-4D54-B327-F3E5FBA98763}");
            if (pnaConfPath != null)
            {
                // Keeps the directory part of the component path, where the PNA XML files are
                // looked for.
                System.String pnaConfDir = StringImpl.substring(pnaConfPath, 0, StringImpl.lastIndexOf(pnaConfPath, java.io.File.separator));
                if (System.IO.Directory.Exists(pnaConfDir))
                {
                    try
                    {
                        System.String[] fileList = System.IO.Directory.GetFiles(pnaConfDir, "*.xml");
                        for (int i = 0; i < fileList.Length; i++)
                        {
                            System.IO.File.Copy(fileList[i], pnaOldConfPath + fileList[i].Substring(fileList[i].LastIndexOf(System.IO.Path.DirectorySeparatorChar)));
                        }
                        // Set only after every XML file has been copied; any failure, including a
                        // file already present, becomes IO_ERROR.
                        upgDefMap.put("OldPNAConfPath", pnaOldConfPath);
                    }
                    catch (System.Exception e)
                    {
                        throw new SiteLibException(SiteLibException.IO_ERROR, e.Message);
                    }
                }
            }

            // Default web page
            if (isDefaultWebPage())
            {
                // The key is absent, rather than FALSE, when the component path is not found.
                upgDefMap.put("WIDefaultSite", java.lang.Boolean.TRUE);
            }
        }

        public override string[] getMSIComponentsToWipe()
        {
            return wiComponentsToWipe;
        }
    }
}
