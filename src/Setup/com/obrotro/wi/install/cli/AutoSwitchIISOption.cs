/*
 * Option with no argument that, when acted on, flags the setup environment to switch IIS
 * automatically.
 */
using com.obrotro.wi.install;

namespace com.obrotro.wi.install.cli
{
	public class AutoSwitchIISOption : Option
	{
		public AutoSwitchIISOption()
		{
			
		}
		
		public override void actOn(ActionEnvironment actEnv)
		{
			// The cast fails unless it is given a SetupActionEnvironment.
			SetupActionEnvironment setupActEnv = (SetupActionEnvironment)actEnv;
			
			setupActEnv.setAutoSwitchIIS(true);
		}
		
		public override string ToString()
		{
			return "Auto switch IIS to 32-bit mode";
		}
	}
}
