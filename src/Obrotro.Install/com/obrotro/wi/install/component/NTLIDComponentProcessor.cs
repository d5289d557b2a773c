/*
 * Sets up a site's IIS web application and prepares its configuration files. On install,
 * setupSiteInIIS creates the web application, maps the .ica extension, sets the smart card login
 * page's certificate SSL flags and clears its AuthFlags, and applies the disallowed access paths.
 * It then sets up the default location whether or not it is installing. customizeConfigFiles runs
 * the shared helper steps in order and ends with the web.config.
 */
using java.lang;

namespace com.obrotro.wi.install.component
{
	using SiteLibException = com.obrotro.wi.install.SiteLibException;
	using SiteDefinition = com.obrotro.wi.install.cli.SiteDefinition;
	using ActionEnvironment = com.obrotro.wi.install.ActionEnvironment;
	using IISLocation = com.obrotro.wi.install.iis.IISLocation;
	using IISObject = com.obrotro.wi.install.iis.IISObject;
	using IISUtil = com.obrotro.wi.install.iis.IISUtil;
	using Logger = com.obrotro.wi.install.logging.Logger;
	using MessageSeverity = com.obrotro.wi.install.logging.MessageSeverity;
	public class NTLIDComponentProcessor : NTWIComponentProcessor
	{
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		public NTLIDComponentProcessor(string siteDefType, SiteDefinition siteDef) : base(siteDefType, siteDef)
		{
		}

        /// <summary>
        /// getFieldPrefix returns this prefix in place of the base class's value.
        /// </summary>
        public const string LID_FIELD_PREFIX = "DAC";

        public override string getFieldPrefix()
		{
			return LID_FIELD_PREFIX;
		}

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		public override void setupSiteInIIS(ActionEnvironment actEnv, IISLocation loc, string path, bool install)
		{
			// cUtil is inherited, and the cast throws InvalidCastException unless the helper is an
			// NTComponentUtil.
			NTComponentUtil componentUtil = (NTComponentUtil) cUtil;
					
			if (install)
			{
				componentUtil.makeWebApp(actEnv, loc, path, true);
						
				Logger.getLogger().log(this, "Create Virtual directories", MessageSeverity.INFO);

                Logger.getLogger().log(this, "Add in script mappings", MessageSeverity.INFO);
				IISUtil.setScriptMap(loc, ".ica");   
				
			    //Smart card related security settings
                IISObject certificateIisObject = IISObject.get("IIsWebFile", new com.obrotro.wi.install.iis.IISLocation(loc, "auth/smartcardlogin.aspx"));
			    componentUtil.setCertificateLoginSSLFlags(certificateIisObject); 

                // This runs after setCertificateLoginSSLFlags, so the page keeps its SSL flags and
                // has its AuthFlags set to 0.
                certificateIisObject.setPropertyValue("AuthFlags", 0);
                setupDisallowedAccessPathsInIIS(componentUtil, loc);
			}

		    // This runs on removal as well as on install.
		    setupDefaultLocationInIIS(loc);
		}

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public override void customizeConfigFiles(ActionEnvironment actEnv)
		{
			cUtil.customizeBootstrapConf(actEnv);
			cUtil.customizeWebInterfaceConf();
			cUtil.localizeHtml(actEnv);
			NTComponentUtil p_ComponentUtil = (NTComponentUtil)cUtil;
			// For example, a destination of C:\site gives C:\site\default.htm, which is localized
			// from the template C:\site\default.htm.default.
			string p_DefaultHtmlFilePath = p_ComponentUtil.getDestFSPath() + System.IO.Path.DirectorySeparatorChar + "default.htm";
			p_ComponentUtil.localizeHtmlFile(actEnv, p_DefaultHtmlFilePath + ".default", p_DefaultHtmlFilePath);
			p_ComponentUtil.customizeWebConfig();			
		}
	}
}
