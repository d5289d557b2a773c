using System;
using System.Windows.Forms;

using ActionEnvironment = com.obrotro.wi.install.ActionEnvironment;

namespace com.obrotro.wi.install
{
	/// <summary> Warner that displays a MessageBox for setup warnings</summary>
	public class SetupWarner:NTWarner
	{
		public SetupWarner():base()
		{
		}
		
		/// <summary> Show warning message</summary>
		public override void  showWarning(ActionEnvironment actEnv, System.String localizedWarning)
		{
			if (actEnv.isInteractive())
			{
				System.Windows.Forms.MessageBox.Show(localizedWarning, actEnv.getLocalizedString("WindowTitle"));
			}
			else
			{
				base.showWarning(actEnv, localizedWarning);
			}
		}
	}
}
