/*
 * Removes every registered site and then cleans up shared resources. For each site, `actOn` builds
 * a minimal site definition holding only the site's current location under its type prefix, and
 * runs it through a remove `SiteOption`. `postSiteProcessAction` then deletes the app pool and the
 * event sources.
 */
using System;
using System.Collections;
using com.obrotro.wi.install;
using com.obrotro.wi.install.iis;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.registry;
using com.obrotro.wi.install.component;
using com.obrotro.wi.install.eventsource;

namespace com.obrotro.wi.install.cli
{
    public class UninstallOption : Option
    {

        public UninstallOption()
            : base()
        {
        }

        /// <summary>
        /// Must Be Only Option checks
        /// </summary>
        /// <returns></returns>
        public override bool mustBeOnlyOption()
        {

            return true;
        }

        public override void actOn(ActionEnvironment actEnv)
        {
            System.Collections.IEnumerator iter = RegistryUtil.getRegisteredSites().GetEnumerator();
            while (iter.MoveNext())
            {
                RegisteredSite regSite = (RegisteredSite)iter.Current;
                java.util.Map siteDefMap = new java.util.HashMap();
                IISLocation location = regSite.getLocation();
                String retType = regSite.getSiteType();
                // Site types are matched ignoring case and map to keys such as "WICurrent" or
                // "PNACurrent". Any other type leaves the map empty, so the remove option gets no
                // location for that site.
                if (String.Compare(retType, "WI", true) == 0)
                {
                    siteDefMap.put("WI" + NTSiteDefinition.FIELDSF_CURRENT, location);
                }
                else if (String.Compare(retType, "PNA", true) == 0)
                {
                    siteDefMap.put("PNA" + NTSiteDefinition.FIELDSF_CURRENT, location);
                }
				else if (String.Compare(retType, "MCM", true) == 0)
                { 
                    siteDefMap.put("MCM" + NTSiteDefinition.FIELDSF_CURRENT, location);
                }
                else if (String.Compare(retType, "DAC", true) == 0)
                {
                    siteDefMap.put("DAC" + NTSiteDefinition.FIELDSF_CURRENT, location);

                }
                NTSiteDefinition siteDef = new NTSiteDefinition(siteDefMap);
                SiteOption siteOption = new SiteOption(NTOptionFactory.FLAG_REMOVE, siteDef);
                // Each removal runs immediately, one site at a time, in the order the registry
                // returns them. An exception from one removal is not caught here and stops the
                // remaining removals.
                siteOption.actOn(actEnv);
            }
        }

        public override void postSiteProcessAction(ActionEnvironment actEnv)
        {
            try
            {
                // The app pool is deleted only if it exists. A `SiteLibException` is logged as a
                // warning and does not prevent the event sources from being removed.
                IISAppPool wiAppPool = IISAppPool.getAppPoolObj(NTComponentUtil.WI_APP_POOL);
                if (wiAppPool.exists())
                {
                    wiAppPool.delete();
                }
            }
            catch (SiteLibException e)
            {
                Logger.getLogger().log(this, "Error while deleting WI app pool: " +
                                       actEnv.getLocalizedErrorMessage(e), MessageSeverity.WARNING);
            }
            // Remove all the event sources added by the wi installer
            EventSourceUtil.deleteEventSources();
        }

        public override System.String ToString()
        {
            return "Uninstall";
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public new virtual object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }
    }
}
