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

		IntPtr IWin32Window.Handle
		{
			// The handle is read each time it is requested, not when the object is created: the
			// program's active form, through Windows Forms (user32's GetForegroundWindow isn't
			// there on every platform); with none active, a hidden top-most form, so the dialog
			// still comes up on top.
			get
			{
				Form active = Form.ActiveForm;
				if (active == null)
				{
					if (topMost == null)
					{
						topMost = new Form();
						topMost.TopMost = true;
					}
					active = topMost;
				}
				return active.Handle;
			}
		}

		private static Form topMost;
	}
}
