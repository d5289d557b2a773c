using System;

namespace com.obrotro.wi.pageutils
{
	public partial class UIUtils
	{
		/// <summary>
		/// The window size given as text (for example from the query string or the client's
		/// screen resolution): a side that is missing or not a whole number counts as invalid, and
		/// an invalid size gives the default 640 by 480.
		/// </summary>
		public static System.Int32[] validateClientWindowSize(System.String width, System.String height)
		{
			int w;
			int h;
			if (width == null || !System.Int32.TryParse(width.Trim(), out w))
			{
				w = -1;
			}
			if (height == null || !System.Int32.TryParse(height.Trim(), out h))
			{
				h = -1;
			}
			return validateClientWindowSize(w, h);
		}
	}
}
