using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace com.obrotro.wi.install.gui
{
	/// <summary>
	/// Use this as a dialog owner so the dialog sits on top of whatever window is active.
	/// </summary>
	public class ForegroundWindowWrapper : IWin32Window
	{
		private static IWin32Window m_foregroundWindow = new ForegroundWindowWrapper();
		private ForegroundWindowWrapper() {}

		public static IWin32Window Handle
		{
			get { return m_foregroundWindow; }
		}

		[DllImport("user32.dll")]
		private static extern IntPtr GetForegroundWindow();

		IntPtr IWin32Window.Handle
		{
			// The handle is read each time it is requested, not when the object is created. It can
			// be zero if no window is in the foreground.
			get { return GetForegroundWindow(); }
		}
	}
}
