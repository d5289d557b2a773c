using com.obrotro.wi.install.registry;

namespace com.obrotro.wi.install
{
	public partial class Setup
	{
		/// <summary> Starts the Administration Console through the launch path it registered.
		/// </summary>
		/// <throws>  NTSiteLibException if it can't be started </throws>
		private void launchASC()
		{
			System.String launchPath = RegistryUtil.getASCLaunchPath();
			try
			{
				System.Diagnostics.Process.Start(launchPath);
			}
			catch (System.Exception e)
			{
				throw new NTSiteLibException(NTSiteLibException.ASC_LAUNCH_FAILED, e.Message);
			}
		}
	}
}
