/*
 * Command-line option with no argument that, when acted on, turns on automatic ASP.NET enabling in
 * the setup environment.
 */
using com.obrotro.wi.install;

namespace com.obrotro.wi.install.cli
{
	public class AutoEnableASPNEToption : Option
	{
		public AutoEnableASPNEToption()
		{
			
		}
		
		public override void actOn(ActionEnvironment actEnv)
		{
			// The cast throws unless the environment is a SetupActionEnvironment.
			SetupActionEnvironment setupActEnv = (SetupActionEnvironment)actEnv;
			
			setupActEnv.setAutoEnableASPNET(true);
		}
		
		public override string ToString()
		{
			return "Auto enable ASP.NET in IIS";
		}
	}
}
