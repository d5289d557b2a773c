namespace com.obrotro.wing.types
{
	/// <summary>
	/// The size of a session's window: pixels, a percentage of the client's screen, full screen,
	/// or seamless (the application's own windows). Its string form is "1024x768", "75%",
	/// "fullscreen" or "seamless".
	/// </summary>
	public sealed class AppDisplaySize
	{
		private const string FULLSCREEN = "fullscreen";
		private const string SEAMLESS = "seamless";

		private long width;
		private long height;
		private int percentage;
		private string kind;

		private AppDisplaySize(string kind, long width, long height, int percentage)
		{
			this.kind = kind;
			this.width = width;
			this.height = height;
			this.percentage = percentage;
		}

		public static AppDisplaySize fromPixels(long width, long height)
		{
			return new AppDisplaySize("pixels", width, height, 0);
		}

		public static AppDisplaySize fromPercentage(int percentage)
		{
			return new AppDisplaySize("percent", 0, 0, percentage);
		}

		public static AppDisplaySize fromFullScreen()
		{
			return new AppDisplaySize(FULLSCREEN, 0, 0, 0);
		}

		public static AppDisplaySize fromSeamless()
		{
			return new AppDisplaySize(SEAMLESS, 0, 0, 0);
		}

		/// <summary>
		/// The inverse of ToString; null or anything else gives null.
		/// </summary>
		public static AppDisplaySize fromString(string value)
		{
			if (value == null)
			{
				return null;
			}
			if (value.Equals(FULLSCREEN, System.StringComparison.OrdinalIgnoreCase))
			{
				return fromFullScreen();
			}
			if (value.Equals(SEAMLESS, System.StringComparison.OrdinalIgnoreCase))
			{
				return fromSeamless();
			}
			int x = value.IndexOf('x');
			long w, h;
			int p;
			if (value.EndsWith("%") && int.TryParse(value.Substring(0, value.Length - 1), out p) && p > 0 && p <= 100)
			{
				return fromPercentage(p);
			}
			if (x > 0 && long.TryParse(value.Substring(0, x), out w) && long.TryParse(value.Substring(x + 1), out h) && w > 0 && h > 0)
			{
				return fromPixels(w, h);
			}
			return null;
		}

		public bool isPixels()
		{
			return kind == "pixels";
		}

		public bool isPercentage()
		{
			return kind == "percent";
		}

		public bool isFullScreen()
		{
			return kind == FULLSCREEN;
		}

		public long getWidth()
		{
			return width;
		}

		public long getHeight()
		{
			return height;
		}

		public int getPercentage()
		{
			return percentage;
		}

		/// <summary>
		/// The window's width on a screen screenWidth pixels wide: the set width, the percentage
		/// of the screen, or the whole screen.
		/// </summary>
		public long calcPixelWidth(long screenWidth)
		{
			return calc(width, screenWidth);
		}

		public long calcPixelHeight(long screenHeight)
		{
			return calc(height, screenHeight);
		}

		private long calc(long pixels, long screen)
		{
			if (isPixels())
			{
				return pixels;
			}
			return isPercentage() ? screen * percentage / 100 : screen;
		}

		public override string ToString()
		{
			if (isPixels())
			{
				return width + "x" + height;
			}
			return isPercentage() ? percentage + "%" : kind;
		}
	}
}
