using System;
using System.Windows.Forms;

using com.obrotro.wi.install.gui;

using ActionEnvironment = com.obrotro.wi.install.ActionEnvironment;
using Logger = com.obrotro.wi.install.logging.Logger;
using MessageSeverity = com.obrotro.wi.install.logging.MessageSeverity;

namespace com.obrotro.wi.install
{	
	/// <summary> Reports SiteLib exceptions that occur during setup.
	/// </summary>
	public class SetupErrorReporter:NTErrorReporter
	{
		
		public SetupErrorReporter()
		{
		}
		
		/// <summary> Displays the specified SiteLibException.  If this is an interactive
		/// session, pop up MessageBox displays the error, otherwise we let the parent
		/// handle the exception.
		/// </summary>
		public override void  displayError(ActionEnvironment actEnv, SiteLibException sle)
		{
			if (actEnv.isInteractive())
			{
				System.String msg = actEnv.getLocalizedErrorMessage(sle);
				// The error is shown with the Information icon, not an error icon.
				System.Windows.Forms.MessageBox.Show(ForegroundWindowWrapper.Handle, msg, actEnv.getLocalizedString("WindowTitle"), 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
				Logger.getLogger().log(this, "Error " + sle.getErrorCode() + " occurred: " + msg, MessageSeverity.ERROR);
			}
			else
			{
				base.displayError(actEnv, sle);
			}
		}
	}
}
