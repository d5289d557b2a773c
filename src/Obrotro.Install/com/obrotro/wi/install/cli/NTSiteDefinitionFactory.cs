/*
 * Produces `NTSiteDefinition` objects by wrapping the key map that the base factory builds from a
 * site definition string. Two private helpers validate HTTP URLs and get or create the ADFS web
 * agent settings stored in that map.
 */
using System;
using System.Collections;
using com.obrotro.wi.install;
using com.obrotro.wi.install.config;

namespace com.obrotro.wi.install.cli
{
    public partial class NTSiteDefinitionFactory : SiteDefinitionFactory
    {

        public NTSiteDefinitionFactory(): base()
        {
        }

        public override SiteDefinition getSiteDefinition(String siteDefStr, String siteDefType)
        {
            java.util.Map siteDefMap = getSiteDefinitionMap(siteDefStr, siteDefType);
            return new NTSiteDefinition(siteDefMap);
        }

        /// <summary>
        /// Check is the url is a valid http url
        /// </summary>
        /// <param name="httpValue"></param>
        /// <returns></returns>
        private bool isValidHttpUrl(String httpValue)
        {
            bool retVal = true;
            if ((httpValue != null) && (httpValue.Length >= 5) && (String.Compare(httpValue.Substring(0, 5), "https", true) == 0))
            {
                httpValue = "http" + httpValue.Substring(5);
            }

            // A null value throws `ArgumentNullException`, and a relative or malformed string
            // throws `UriFormatException`. Both cases return false.
            try
            {
                Uri u = new Uri(httpValue);
                String protocol = u.Scheme;
                if (String.Compare(protocol, "http", true) != 0)
                {
                    retVal = false;
                }
            }
            catch (UriFormatException mue)
            {
                retVal = false;
            }
            catch (ArgumentNullException ane)
            {
                retVal = false;
            }
            return retVal;
        }

        private ADFSWebAgentConfiguration getADFSWebAgentConfig(java.util.Map siteDefMap)
        {
            ADFSWebAgentConfiguration retval = (ADFSWebAgentConfiguration)siteDefMap.get("ADFSWebAgentConfig");
            // On first request the configuration is created and stored in the map under the same
            // key, so later calls return and update that same object. The stored key is not one of
            // NTSiteDefinition's change fields, so its presence makes `requiresSiteReinstall`
            // return true.
            if (retval == null)
            {
                retval = new ADFSWebAgentConfiguration();
                siteDefMap.put("ADFSWebAgentConfig", retval);
            }
            return retval;
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public override object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public override System.String ToString()
        {
            return base.ToString();
        }
    }
}
