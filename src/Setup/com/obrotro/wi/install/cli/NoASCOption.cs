/*
 * Option with no argument that, when acted on, turns off the ASC check by setting it to false.
 */
using com.obrotro.wi.install;

namespace com.obrotro.wi.install.cli
{
	public class NoASCOption : Option
	{
		public NoASCOption()
		{
			
		}
		
		public override void actOn(ActionEnvironment actEnv)
		{
			SetupActionEnvironment setupActEnv = (SetupActionEnvironment)actEnv;
			
			setupActEnv.setCheckForASC(false);
		}
		
		public override string ToString()
		{
			return "No ASC check";
		}
	}
}
