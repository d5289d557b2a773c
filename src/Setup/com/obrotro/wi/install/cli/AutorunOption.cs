/*
 * Option with no argument that, when acted on, marks the setup as run from autorun.
 */
using com.obrotro.wi.install;

namespace com.obrotro.wi.install.cli
{
	public class AutorunOption : Option
	{
		public AutorunOption()
		{
			
		}
		
		public override void actOn(ActionEnvironment actEnv)
		{
			// This needs a SetupActionEnvironment, or the cast throws.
			SetupActionEnvironment setupActEnv = (SetupActionEnvironment)actEnv;
			
			setupActEnv.setRunFromAutorun(true);
		}
		
		public override string ToString()
		{
			return "Run from autorun";
		}
	}
}
