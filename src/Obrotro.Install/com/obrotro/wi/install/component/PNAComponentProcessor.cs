using System;
using com.obrotro.wi.install;
using com.obrotro.wi.install.cli;
using com.obrotro.wi.install.config;
using com.obrotro.wi.install.file;
using com.obrotro.wi.install.site;

/*
* Contains functionality specific to installing a PNAgent Web Interface site.
*/

namespace com.obrotro.wi.install.component
{
	/// <summary>
	/// PNAgent site processor. cUtil must be assigned before customizeConfigFiles or process is
	/// called, because the constructor does not set it.
	/// </summary>
	public abstract class PNAComponentProcessor : ComponentProcessor
	{
		public const System.String PNA_FIELD_PREFIX = "PNA";
		
		public ComponentUtil cUtil;
		public System.String siteDefType;
		public SiteDefinition siteDef;
		
		/// <summary>
		/// determines the location of the PNAClient.conf file of the PNAGent site to be installed
		/// </summary>
		/// <returns></returns>
		public abstract System.String getPNAClientConfLocation();
		
		public PNAComponentProcessor(System.String siteDefType, SiteDefinition siteDef)
		{
			this.siteDefType = siteDefType;
			this.siteDef = siteDef;
		}
		
		/// <summary>
		/// Retrieve the prefix used to specify options that are specific to a component type.
		/// </summary>
		/// <returns>the string used to specify component specific options</returns>
		public virtual System.String getFieldPrefix()
		{
			return PNA_FIELD_PREFIX;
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
		/// Retrieve the site definition details.
		/// </summary>
		/// <returns>the site defintion</returns>
		public virtual SiteDefinition getSiteDef()
		{
			return siteDef;
		}
		
		/// <summary>
		/// Customize all config files. This includes bootstrap.conf.
		/// </summary>
		/// <param name="actEnv">of the current installation</param>
		/// <exception cref="SiteLibException">thrown when the config file cannot be customized.</exception>
		public virtual void  customizeConfigFiles(ActionEnvironment actEnv)
		{
			// bootstrap.conf is written first, which makes the site ID root fixed before any later
			// step uses it.
			cUtil.customizeBootstrapConf(actEnv);
			cUtil.customizeWebInterfaceConf();
			// Unlike the standard site, the HTML pages are not localized here. The PNA XML step
			// does nothing unless a subclass overrides it.
			customizePNAXMLConf();
		}
		
		/// <summary>
		/// Customizes the XML.conf file for the PNAgent Client. This method uses the existing one in the
		/// file system as the source and generates the customized file.
		/// </summary>
		public virtual void  customizePNAXMLConf()
		{
		}
		
		/// <summary>
		/// Process the Web Interface Site Definition
		/// </summary>
		/// <param name="actEnv">particulars of the current installation</param>
		/// <param name="siteProc">the site processor responsible for the web interface deployment</param>
		public virtual void  process(ActionEnvironment actEnv, SiteProcessor siteProc)
		{
			// Passes the work to the component utility, which subclasses define.
			cUtil.process(actEnv, siteProc);
		}
	}
}
