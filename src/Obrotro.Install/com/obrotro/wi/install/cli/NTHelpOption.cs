/*
 * Shows the help text in a window. Four localized fragments are concatenated into the options
 * text, which is passed with a version string as parameters to the localized NTHelpOption message.
 */
using System;
using System.Text;
using System.Windows.Forms;

using com.obrotro.wi.install;
using com.obrotro.wi.install.gui;

namespace com.obrotro.wi.install.cli
{
	
	public class NTHelpOption : Option
	{
		public NTHelpOption() : base()
		{
		}

		public override bool mustBeOnlyOption()
		{
			
			return true;
		}

		public override void actOn(ActionEnvironment actEnv)
		{
			StringBuilder optionsSb = new StringBuilder();
			// The fragments are appended in this order: generic options, NT options, generic site
			// definition help, then NT site definition help.
			optionsSb.Append(actEnv.getLocalizedString("HelpOptionOptions"));
			optionsSb.Append(actEnv.getLocalizedString("NTHelpOptionOptions"));
			optionsSb.Append(actEnv.getLocalizedString("HelpOptionSiteDef"));
			optionsSb.Append(actEnv.getLocalizedString("NTHelpOptionSiteDef"));

			String[] helpParams = {
				"5.1.1.0", optionsSb.ToString()
			};

			HelpBox hb = new HelpBox(actEnv, actEnv.getLocalizedString("NTHelpOption", helpParams));
			// `Application.Run` blocks until the help window is closed.
			System.Windows.Forms.Application.Run(hb);
		}
		
		public override System.String ToString()
		{
			return "NT Help";
		}

        [System.Diagnostics.DebuggerStepThrough()]
        public new virtual object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }
	}
}
