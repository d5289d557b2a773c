using System;
using com.obrotro.wi.install;
using com.obrotro.wi.install.cli;
using com.obrotro.wi.install.config;
using com.obrotro.wi.install.file;
using com.obrotro.wi.install.languagePack;
using com.obrotro.wi.install.site;

/*
* Contains functionality specific to installing a standard Web Interface site.
*/

namespace com.obrotro.wi.install.component
{
	/// <summary>
	/// Standard site processor. cUtil must be assigned before use, because the constructor leaves
	/// it null.
	/// </summary>
	public abstract class WIComponentProcessor : ComponentProcessor
	{
		public const System.String WI_FIELD_PREFIX = "WI";
		
		public ComponentUtil cUtil;
		public System.String siteDefType;
		public SiteDefinition siteDef;
		
		/// <summary>
		/// Constructor for the WIComponentProcessor.
		/// </summary>
		/// <param name="siteDefType"></param>
		/// <param name="siteDef"></param>
		public WIComponentProcessor(System.String siteDefType, SiteDefinition siteDef)
		{
			this.siteDefType = siteDefType;
			this.siteDef = siteDef;
		}
		
		/// <summary>
		/// Retrieve the prefix used to specify options that are specific to a component type.
		/// </summary>
		/// <returns>the string use to specify component specific options</returns>
		public virtual System.String getFieldPrefix()
		{
			return WI_FIELD_PREFIX;
		}
		
		/// <summary>
		/// Retrieve the site definition details.
		/// </summary>
		/// <returns>the site definition</returns>
		public virtual SiteDefinition getSiteDef()
		{
			return siteDef;
		}
		
		/// <summary>
		/// Retrieve the type of site definition
		/// </summary>
		/// <returns>the ACTUAL implementaion class of the site defintion</returns>
		public virtual System.String getSiteDefType()
		{
			return siteDefType;
		}
		
		/// <summary>
		/// Customize all config files. This includes bootstrap.conf.
		/// </summary>
		/// <param name="actEnv">of the current installation</param>
		/// <exception cref="SiteLibException">thrown when the config file cannot be customized.</exception>
		public virtual void  customizeConfigFiles(ActionEnvironment actEnv)
		{
			// Writes bootstrap.conf, then WebInterface.conf, then the localized HTML. A failure at
			// any step stops the later steps and leaves earlier files written.
			cUtil.customizeBootstrapConf(actEnv);
			cUtil.customizeWebInterfaceConf();
			cUtil.localizeHtml(actEnv);
		}
		
		/// <summary>
		/// Process the Web Interface Site Definition
		/// </summary>
		/// <param name="actEnv">particulars of the current installation</param>
		/// <param name="siteProc">the site processor responsible for the web interface deployment</param>
		/// <exception cref="SiteLibException">thrown when site processing encounters problems</exception>
		public virtual void  process(ActionEnvironment actEnv, SiteProcessor siteProc)
		{
			// Passes site processing to the component utility.
			cUtil.process(actEnv, siteProc);
		}
	}
}
