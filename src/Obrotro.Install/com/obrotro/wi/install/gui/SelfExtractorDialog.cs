/*
 * Drives an existing native dialog through its window handle with user32, showing or hiding it and
 * setting the text of one control.
 */
using System.Runtime.InteropServices;

namespace com.obrotro.wi.install.gui
{
	public class SelfExtractorDialog
	{
		private const int HIDE = 0;
		private const int SHOW = 9;
		private const int MESSAGE_DLGITEM_ID = 1000;

		[DllImport("user32.dll", SetLastError=true)]
		private static extern bool ShowWindow(System.IntPtr hWnd, int nCmdShow);

		[DllImport("user32.dll", SetLastError=true)]
		private static extern bool SetDlgItemText(System.IntPtr hDlg, int nIDDlgItem, string lpString);

		private System.IntPtr handle;
		public SelfExtractorDialog(System.IntPtr handle)
		{
			this.handle = handle;
		}

		public void hideDialog()
		{
			ShowWindow(handle, HIDE);
		}

		public void showDialog()
		{
			ShowWindow(handle, SHOW);
		}

		/// <summary>
		/// The text goes to the control with ID 1000 in that dialog; the call's result is ignored.
		/// </summary>
		public void setMessage(string message)
		{
			SetDlgItemText(handle, MESSAGE_DLGITEM_ID, message);
		}
	}
}
