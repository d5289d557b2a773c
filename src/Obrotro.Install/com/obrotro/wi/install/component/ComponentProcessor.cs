/*
 * Contract for a component handler inside site processing: identifies its fields and site
 * definition, customizes config files and processes.
 */
using com.obrotro.wi.install.cli;
using com.obrotro.wi.install.site;


namespace com.obrotro.wi.install.component
{
	public interface ComponentProcessor
	{
		string getFieldPrefix();
		
		string getSiteDefType();
		
		SiteDefinition getSiteDef();
		
		void customizeConfigFiles(ActionEnvironment actEnv);
		
		void process(ActionEnvironment actEnv, SiteProcessor siteProc);
	}
}
