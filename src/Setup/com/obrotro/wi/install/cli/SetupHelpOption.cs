/*
 * Help option that must stand alone. It joins five localized help sections, shows them in a
 * HelpBox on its own message loop, and then throws to end setup instead of letting it carry on.
 */
using System.Text;
using com.obrotro.wi.install;
using com.obrotro.wi.install.gui;

namespace com.obrotro.wi.install.cli
{
	public class SetupHelpOption : Option
	{
		public SetupHelpOption()
		{
		}

		public override bool mustBeOnlyOption()
		{
			return true;
		}

		public override void actOn(ActionEnvironment actEnv)
		{
			StringBuilder buf = new StringBuilder();
			
			buf.Append(actEnv.getLocalizedString("HelpOptionOptions")); 
			buf.Append(actEnv.getLocalizedString("NTHelpOptionOptions")); 
			buf.Append(actEnv.getLocalizedString("SetupHelpOptionOptions"));
			buf.Append(actEnv.getLocalizedString("HelpOptionSiteDef")); 
			buf.Append(actEnv.getLocalizedString("NTHelpOptionSiteDef")); 
			
			// Application.Run blocks until the HelpBox closes. The version text and the joined
			// sections are passed as the arguments of the localized help string.
			System.Windows.Forms.Application.Run(new HelpBox(actEnv, actEnv.getLocalizedString("SetupHelpOption", new string[]{ "5.1.1.0", buf.ToString() })));
			
			// This is reached only after the box is closed, and the exception ends setup there.
			throw new NTSiteLibException(NTSiteLibException.SETUP_DISPLAY_HELP_AND_QUIT);
		}
		
		public override string ToString()
		{
			return "Setup Help";
		}
	}
}
