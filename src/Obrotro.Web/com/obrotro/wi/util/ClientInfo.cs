using System;
using com.obrotro.wi.types;

namespace com.obrotro.wi.util
{
	/// <summary>
	/// What the site knows of the user's browser and device: read from the browser's
	/// User-Agent header, with the screen size the browser reported (0 when it reported none).
	/// </summary>
	public class ClientInfo
	{
		private const String UNKNOWN = "Unknown";

		private String userAgent;
		private String browser;
		private int browserVersionMajor;
		private String platform;
		private int osMajor;
		private bool x64Browser;
		private int screenWidth;
		private int screenHeight;

		public ClientInfo(String userAgent) : this(userAgent, 0, 0)
		{
		}

		public ClientInfo(String userAgent, int screenWidth, int screenHeight)
		{
			this.userAgent = (userAgent == null) ? "" : userAgent;
			this.screenWidth = screenWidth;
			this.screenHeight = screenHeight;
			parse();
		}

		private void parse()
		{
			String ua = userAgent;
			browser = UNKNOWN;
			browserVersionMajor = 0;
			if (ua.IndexOf("Firefox/") >= 0)
			{
				browser = "Firefox";
				browserVersionMajor = versionAfter(ua, "Firefox/");
			}
			else if (ua.IndexOf("MSIE ") >= 0)
			{
				browser = "IE";
				browserVersionMajor = versionAfter(ua, "MSIE ");
			}
			else if (ua.IndexOf("Trident/") >= 0)
			{
				browser = "IE";
				browserVersionMajor = versionAfter(ua, "rv:");
			}
			else if (ua.IndexOf("Netscape") >= 0)
			{
				browser = "Netscape";
				browserVersionMajor = versionAfter(ua, "Netscape/");
			}
			else if (ua.IndexOf("Safari/") >= 0)
			{
				browser = "Safari";
				browserVersionMajor = versionAfter(ua, "Version/");
			}
			else if (ua.StartsWith("Mozilla/"))
			{
				browser = "Mozilla";
				browserVersionMajor = versionAfter(ua, "Mozilla/");
			}

			platform = UNKNOWN;
			osMajor = 0;
			if (ua.IndexOf("Windows CE") >= 0 || ua.IndexOf("Windows Mobile") >= 0)
			{
				platform = (ua.IndexOf("PPC") >= 0 || ua.IndexOf("PocketPC") >= 0 || ua.IndexOf("Windows Mobile") >= 0) ? "PocketPC" : "WinCE";
			}
			else if (ua.IndexOf("Windows NT") >= 0)
			{
				platform = (ua.IndexOf("Win64") >= 0 || ua.IndexOf("WOW64") >= 0 || ua.IndexOf("x64") >= 0) ? "Win64" : "Win32";
				osMajor = versionAfter(ua, "Windows NT ");
			}
			else if (ua.IndexOf("Windows") >= 0 || ua.IndexOf("Win32") >= 0)
			{
				platform = "Win32";
			}
			else if (ua.IndexOf("Symbian") >= 0)
			{
				platform = "Symbian";
			}
			else if (ua.IndexOf("Macintosh") >= 0 || ua.IndexOf("Mac OS X") >= 0 || ua.IndexOf("Mac_PowerPC") >= 0)
			{
				platform = "Mac";
			}
			else if (ua.IndexOf("Linux") >= 0 || ua.IndexOf("X11") >= 0 || ua.IndexOf("SunOS") >= 0)
			{
				platform = "Unix";
			}
			x64Browser = ua.IndexOf("Win64; x64") >= 0 || ua.IndexOf("Win64; IA64") >= 0;
		}

		/// <summary> The whole number just after marker in s, or 0.</summary>
		private static int versionAfter(String s, String marker)
		{
			int i = s.IndexOf(marker);
			if (i < 0)
			{
				return 0;
			}
			i += marker.Length;
			int v = 0;
			bool any = false;
			while (i < s.Length && Char.IsDigit(s[i]) && v < 100000)
			{
				v = v * 10 + (s[i] - '0');
				i++;
				any = true;
			}
			return any ? v : 0;
		}

		/// <summary> "IE", "Firefox", "Netscape", "Safari", "Mozilla" or "Unknown".</summary>
		public virtual String getBrowser()
		{
			return browser;
		}

		public virtual int getBrowserVersionMajor()
		{
			return browserVersionMajor;
		}

		/// <summary> "Win32", "Win64", "WinCE", "PocketPC", "Symbian", "Mac", "Unix" or "Unknown".</summary>
		public virtual String getPlatform()
		{
			return platform;
		}

		public virtual bool isIE()
		{
			return browser == "IE";
		}

		public virtual bool isFirefox()
		{
			return browser == "Firefox";
		}

		public virtual bool isNetscape()
		{
			return browser == "Netscape";
		}

		public virtual bool isSafari()
		{
			return browser == "Safari";
		}

		/// <summary> Safari 1.x, which gives no "Version/" and so version 0, or 1.</summary>
		public virtual bool isSafariOne()
		{
			return isSafari() && browserVersionMajor <= 1;
		}

		public virtual bool isX64Browser()
		{
			return x64Browser;
		}

		public virtual bool osWin32()
		{
			return platform == "Win32";
		}

		public virtual bool osWin64()
		{
			return platform == "Win64";
		}

		public virtual bool osWinCE()
		{
			return platform == "WinCE" || platform == "PocketPC";
		}

		public virtual bool osPocketPC()
		{
			return platform == "PocketPC";
		}

		public virtual bool osSymbian()
		{
			return platform == "Symbian";
		}

		public virtual bool osMac()
		{
			return platform == "Mac";
		}

		/// <summary> The Windows NT major version (5 for Windows 2000/XP), else 0.</summary>
		public virtual int osVersionMajor()
		{
			return osMajor;
		}

		/// <summary> The client package platform for this device; Java where there is no native one.</summary>
		public virtual ClientPlatform getClientPlatform()
		{
			if (osWin64())
			{
				return ClientPlatform.WIN64;
			}
			if (osWin32())
			{
				return ClientPlatform.WIN32;
			}
			if (osWinCE())
			{
				return ClientPlatform.WINCE;
			}
			if (osMac())
			{
				return ClientPlatform.MAC;
			}
			return ClientPlatform.JAVA;
		}

		public virtual int getScreenWidth()
		{
			return screenWidth;
		}

		public virtual int getScreenHeight()
		{
			return screenHeight;
		}

		/// <summary> A launch file name not given before, such as "launch4F2A9C01.ica".</summary>
		public virtual String getUniqueICAFileName()
		{
			return "launch" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper() + ".ica";
		}
	}
}
