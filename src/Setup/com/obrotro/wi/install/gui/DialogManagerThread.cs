/*
 * Runs the message loop of a given form on a separate thread, so the caller is not blocked. The
 * thread is named after the form's title as it was at construction.
 */
using System.Windows.Forms;

namespace com.obrotro.wi.install.gui
{
	public class DialogManagerThread : java.lang.Thread
	{
		/* fields */
		private Form dialog;
		
		/* methods */
		public DialogManagerThread(Form dialog)
		{
			this.dialog = dialog;
			
			setName("Manager Thread for " + dialog.Text);
		}

		public override void run()
		{
			System.Windows.Forms.Application.Run(dialog);
		}
	}
}
