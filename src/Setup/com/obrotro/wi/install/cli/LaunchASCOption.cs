/*
 * Option with no argument that, when acted on, tells the setup environment to launch ASC.
 */
using com.obrotro.wi.install;

namespace com.obrotro.wi.install.cli
{
	public class LaunchASCOption : Option
	{
		public LaunchASCOption()
		{
			
		}
		
		public override void actOn(ActionEnvironment actEnv)
		{
			// The cast needs a SetupActionEnvironment.
			SetupActionEnvironment setupActEnv = (SetupActionEnvironment)actEnv;
			
			setupActEnv.setLaunchASC(true);
		}
		
		public override string ToString()
		{
			return "Launch ASC";
		}
	}
}
