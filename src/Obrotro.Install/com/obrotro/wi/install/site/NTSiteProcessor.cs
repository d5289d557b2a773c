using System;

using ActionEnvironment = com.obrotro.wi.install.ActionEnvironment;
using SiteLibException = com.obrotro.wi.install.SiteLibException;
using NTPNAComponentProcessor = com.obrotro.wi.install.component.NTPNAComponentProcessor;
using NTWIComponentProcessor = com.obrotro.wi.install.component.NTWIComponentProcessor;
using NTLIDComponentProcessor = com.obrotro.wi.install.component.NTLIDComponentProcessor;
using Logger = com.obrotro.wi.install.logging.Logger;

namespace com.obrotro.wi.install.site
{
	/// <summary> A Site Processor for a NT platform (XP, 2000, 2003).  Its primary
	/// responsibility is to call the NT method of the component process
	/// for all the components that will be processed by a Site Processor.
	/// This class should serve as the base of all processors that run
	/// on Windows platforms, and should thus be re-used by all CRs.
	/// 
	/// </summary>
	public class NTSiteProcessor:SiteProcessor
	{
		public NTSiteProcessor()
		{
		}
		
		/// <summary> Find the renamed field suffix attached to a
		/// shared NTFeature field. When a current site is
		/// being uninstalled in order to uninstall a
		/// destination site of the same version,
		/// the shared NTFeature fields are renamed for
		/// the duration of the destination site install.
		/// The NT methods executed in this processor
		/// must know whether they are operating on the regular
		/// or the renamed fields.
		/// </summary>
		public override String getVerifyFieldSuffix()
		{
			if (siteDefType.Equals("c"))
			{
				return "Dest";
			}
			
			return "Current";
		}
		
		/// <summary> Process the components using the NT method from
		/// each one.
		/// </summary>
		public override void  process(ActionEnvironment actEnv)
		{
			processComponents(actEnv, new NTPNAComponentProcessor(siteDefType, siteDef), new NTWIComponentProcessor(siteDefType, siteDef), new NTLIDComponentProcessor(siteDefType, siteDef));
		}
	}
}
