/*
 * Prints one tab-separated line per registered site. The columns are location, site type, guessed
 * URL, a version value and the web application's file system path, with a final Default column for
 * the default site.
 */
using System;
using com.obrotro.wi.install;
using com.obrotro.wi.install.iis;
using com.obrotro.wi.install.registry;

namespace com.obrotro.wi.install.cli
{
    public class InfoOption : Option
    {

        public InfoOption(): base()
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
                IISLocation location = regSite.getLocation();

                String retType = regSite.getSiteType();
                String url = IISUtil.guessURL(location);
                // The same literal is used for every site; it is not read from the site.
                String version = "5.1.1.0";

                String fspath = IISUtil.getWebappFSPath(location);

                // The trailing tab is written for every site. Lines for non-default sites
                // therefore end with an empty last column.
                OutputWriter.getOutputWriter().write(location.ToString() + "\t"
                                                     + retType + "\t" + url + "\t" + version + "\t" + fspath + "\t");
                if (regSite.isDefaultSite())
                {
                    OutputWriter.getOutputWriter().write("Default");
                }

                OutputWriter.getOutputWriter().writeLine();
            }
        }

        public override System.String ToString()
        {
            return "Info";
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public new virtual object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }

    }
}
