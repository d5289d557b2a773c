/*
 * Carries one parsed site definition and its type from the command line. When acted on, it creates
 * a site processor from the environment's configured class, hands it the type and the definition,
 * and registers it with the environment.
 */
using System;
using com.ms.vjsharp.cor;
using com.obrotro.wi.install.site;

namespace com.obrotro.wi.install.cli
{


	public class SiteOption : Option
	{
		private System.String siteDefType;
		private SiteDefinition siteDefinition;
		
		public SiteOption(System.String siteDefType, SiteDefinition siteDefinition)
		{
			this.siteDefType = siteDefType;
			this.siteDefinition = siteDefinition;
		}
		
		virtual public System.String getSiteDefType()
		{
			return siteDefType;
		}
		
		virtual public SiteDefinition getSiteDefinition()
		{
			return siteDefinition;
		}
		
        /// <summary>
        /// newInstance runs on every call, so each actOn registers a fresh processor. The class
        /// needs an accessible no-argument constructor for the processor to be added.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
		override public void  actOn(ActionEnvironment actEnv)
		{
			SiteProcessor siteProc;
			try
			{
				siteProc = (SiteProcessor) actEnv.getSiteProcClass().newInstance();
				siteProc.setSiteDefType(siteDefType);
				siteProc.setSiteDef(siteDefinition);
				actEnv.addSiteProcessor(siteProc);
			}
			catch (java.lang.IllegalAccessException)
			{
			}
			catch (java.lang.InstantiationException)
			{
			}
		}
		
		public  override System.String ToString()
		{
			return "Site = " + siteDefType + " " + siteDefinition.ToString();
		}
	}
}
