/*
 * Abstract helper reached through a static holder; getUtil returns null until setUtil installs a
 * subclass. The subclass must supply file-path validation, while hostname lookup, unique-filename
 * generation and the HTTP URL check are shared.
 */
using java.io;
using java.net;

namespace com.obrotro.wi.install
{
	public abstract class Util
	{
		private const string SCHEME_HTTP = "http://";
		private const string SCHEME_HTTPS = "https://";
		
		public static void setUtil(Util newUtil)
		{
			util = newUtil;
		}
		
		public static Util getUtil()
		{
			return util;
		}
		public abstract bool isValidFilePath(string pathStr);
		
		private static Util util;

		public virtual string getHostname()
		{
			try
			{
				return InetAddress.getLocalHost().getHostName();
			}
			catch (UnknownHostException)
			{
				// Callers get null instead of an exception when the local host name cannot be
				// resolved.
				return null;
			}
		}
		
		/// <summary>
		/// Counts up from 0 until a name is free. For example, ("log", ".txt") returns the
		/// canonical path of log.0.txt, or of log.1.txt if log.0.txt exists. The extension must
		/// carry its own dot.
		/// </summary>
		public virtual string generateUniqueFilename(string fileName, string extension)
		{
			string fullPath = null;
			int count = 0;
			while (true)
			{
				File tmpFile = new File(fileName + "." + count + extension);
				if (!tmpFile.exists())
				{
					try
					{
						fullPath = tmpFile.getCanonicalPath();
					}
					catch (IOException)
					{
						fullPath = tmpFile.getAbsolutePath();
					}
					break;
				}
				count++;
			}
			return fullPath;
		}
		
		/// <summary>
		/// The scheme test ignores case. An https prefix is rewritten to http, so java.net.URL
		/// parses both schemes the same way; any other scheme returns false.
		/// </summary>
		public virtual bool isValidHttpURL(string urlStr)
		{
			string urlStrCleaned = null;
			
			if (urlStr.ToLower().StartsWith(SCHEME_HTTP))
			{
				urlStrCleaned = urlStr;
			}
			else if (urlStr.ToLower().StartsWith(SCHEME_HTTPS))
			{
				urlStrCleaned = SCHEME_HTTP + urlStr.Substring(SCHEME_HTTPS.Length);
			}
			else
			{
				return false;
			}
			
			try
			{
				new URL(urlStrCleaned);
			}
			catch (MalformedURLException)
			{
				return false;
			}
			
			return true;
		}
	}
}
