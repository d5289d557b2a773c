using System;
using com.obrotro.wi.install;
using com.obrotro.wi.install.logging;

namespace com.obrotro.wi.install.iis
{
    public partial class IISUtil
    {
        /// <summary>
        /// Gets whether 32-bit applications may run on 64-bit Windows, as set on the AppPools node.
        /// </summary>
        /// <returns>the Enable32bitAppOnWin64 setting</returns>
        public static System.Boolean getEnable32bitAppOnWin64()
        {
            return IISObject.getAppPoolsObj().getBooleanPropertyValue(KEY_ENABLE_32BIT_APP);
        }

        /// <summary>
        /// Gets the Web Service Extension restriction records of the web service (IIS 6), e.g.
        /// "1,C:\...\aspnet_isapi.dll,0,ASP.NET v2.0.50727,ASP.NET v2.0.50727".
        /// </summary>
        /// <returns>the records, or null if the web service has none</returns>
        public static System.Object[] getWebSvcExtRestrictionList()
        {
            return IISObject.getWebServiceObj().getArrayPropertyValue("WebSvcExtRestrictionList");
        }

        /// <summary>
        /// Switches IIS 6 on 64-bit Windows to run 32-bit applications.
        /// </summary>
        public static void switchIISto32bitMode()
        {
            try
            {
                setEnable32bitAppOnWin64(true);
            }
            catch (SiteLibException e)
            {
                throw new NTSiteLibException(NTSiteLibException.IIS_MODE_SWITCH_FAILED, e.getMessage());
            }
        }

        /// <summary>
        /// Registers 32-bit ASP.NET 2.0 with IIS.
        /// </summary>
        public static void installASPNET2x32()
        {
            runRegIIS("-i");
        }

        /// <summary>
        /// Registers 32-bit ASP.NET 2.0 with IIS and allows it in the Web Service Extensions.
        /// </summary>
        public static void enableASPNET2x32()
        {
            runRegIIS("-i -enable");
        }

        private static void runRegIIS(System.String args)
        {
            try
            {
                NTUtil.run(Environment.ExpandEnvironmentVariables(V2_0_X32_REGIIS), args, CMD_EXEC_TIMEOUT);
            }
            catch (SiteLibException e)
            {
                Logger.getLogger().log(java.lang.Class.FromType(typeof(IISUtil)), "aspnet_regiis " + args + " failed: " + e.getMessage(), MessageSeverity.ERROR);
                throw new NTSiteLibException(NTSiteLibException.FAILED_TO_ENABLE_ASPNET, e.getParams()[0]);
            }
        }
    }
}
