using System;
using com.obrotro.wi.pageutils;

namespace com.obrotro.wi.pages.site
{
	public partial class SessionSettings
	{
		/// <summary>
		/// Checks the window size chosen and keeps it for saving: a custom size needs whole
		/// numbers of at least Constants.MIN_HRES by MIN_VRES pixels (and no more than 32768), a
		/// percentage a whole number from MIN_PERCENT to MAX_PERCENT, and any other choice must
		/// be one of the listed sizes (default, 640x480 to 1600x1200, fullscreen, seamless).
		/// </summary>
		private bool validateWinSize(string winSize, string desiredHRES, string desiredVRES, string screenPercent)
		{
			bool valid;
			if (string.Compare(Constants.VAL_WINSIZE_CUSTOM, winSize, true) == 0)
			{
				int h;
				int v;
				valid = desiredHRES != null && desiredVRES != null
					&& int.TryParse(desiredHRES.Trim(), out h) && int.TryParse(desiredVRES.Trim(), out v)
					&& h >= Constants.MIN_HRES && v >= Constants.MIN_VRES && UIUtils.isValidClientSize(h, v);
			}
			else if (string.Compare(Constants.VAL_WINSIZE_PERCENT, winSize, true) == 0)
			{
				int p;
				valid = screenPercent != null && int.TryParse(screenPercent.Trim(), out p)
					&& p >= Constants.MIN_PERCENT && p <= Constants.MAX_PERCENT;
			}
			else
			{
				valid = false;
				foreach (string size in new string[] { Constants.VAL_WINSIZE_DEFAULT, Constants.VAL_WINSIZE_640X480, Constants.VAL_WINSIZE_800X600,
					Constants.VAL_WINSIZE_1024X768, Constants.VAL_WINSIZE_1280X1024, Constants.VAL_WINSIZE_1600X1200,
					Constants.VAL_WINSIZE_FULLSCREEN, Constants.VAL_WINSIZE_SEAMLESS })
				{
					if (string.Compare(size, winSize, true) == 0)
					{
						valid = true;
					}
				}
			}
			if (valid)
			{
				this.winSize = winSize;
				this.desiredHRES = (desiredHRES == null) ? null : desiredHRES.Trim();
				this.desiredVRES = (desiredVRES == null) ? null : desiredVRES.Trim();
				this.screenPercent = (screenPercent == null) ? null : screenPercent.Trim();
			}
			return valid;
		}
	}
}
