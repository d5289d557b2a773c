namespace com.obrotro.wi.install.component
{
	using System;
	using IISUtil = com.obrotro.wi.install.iis.IISUtil;
	using Logger = com.obrotro.wi.install.logging.Logger;
	using MessageSeverity = com.obrotro.wi.install.logging.MessageSeverity;

	public partial class NTComponentUtil
	{
		/// <summary> How long the request to a new site may take, in milliseconds.</summary>
		private const int HTTP_REQUEST_TIMEOUT = 60000;

		/// <summary> Requests a page of the site just set up, so that the web server loads and
		/// compiles it before its first user. Does nothing when the site was removed. A failed
		/// request is logged and does not fail the operation: the site is in place either way.
		/// </summary>
		/// <param name="pagePath">the page relative to the site, e.g. "auth/login.aspx"</param>
		public virtual void makeHttpRequestToSite(String pagePath)
		{
			if (destLoc == null)
			{
				return;
			}
			String url = IISUtil.guessURL(destLoc);
			url += (url.EndsWith("/") ? "" : "/") + pagePath;
			try
			{
				System.Net.HttpWebRequest request = (System.Net.HttpWebRequest) System.Net.WebRequest.Create(url);
				request.Timeout = HTTP_REQUEST_TIMEOUT;
				using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse) request.GetResponse())
				{
					Logger.getLogger().log(this, "Request to " + url + " answered " + (int) response.StatusCode, MessageSeverity.INFO);
				}
			}
			catch (System.Exception e)
			{
				Logger.getLogger().log(this, "Request to " + url + " failed: " + e.Message + "; continuing", MessageSeverity.WARNING);
			}
		}

		/// <summary> Copies the site files of a folder into the destination directory, with the
		/// same rules as expandZip uses for the entries of a zip file. A folder that is not there
		/// has nothing to copy.
		/// </summary>
		/// <throws>  SiteLibException </throws>
		private static void copySiteFolder(String destPath, String srcDir, bool overwrite, java.util.List fileWhitelist, java.util.List fileBlacklist)
		{
			if (!System.IO.Directory.Exists(srcDir))
			{
				Logger.getLogger().log(java.lang.Class.FromType(typeof(NTComponentUtil)), "No site files at " + srcDir + "(.zip); nothing to unpack", MessageSeverity.INFO);
				return;
			}
			try
			{
				foreach (String src in System.IO.Directory.GetFiles(srcDir, "*", System.IO.SearchOption.AllDirectories))
				{
					// The name relative to the folder, with '/' like a zip entry name.
					String entry = src.Substring(srcDir.Length + 1).Replace(System.IO.Path.DirectorySeparatorChar, '/');
					String dst = System.IO.Path.Combine(destPath, entry.Replace('/', System.IO.Path.DirectorySeparatorChar));
					if (!isFileExtractAllowed(entry, fileWhitelist, fileBlacklist) || (System.IO.File.Exists(dst) && !overwrite))
					{
						continue;
					}
					System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(dst));
					System.IO.File.Copy(src, dst, true);
				}
			}
			catch (System.Exception e)
			{
				Logger.getLogger().log(java.lang.Class.FromType(typeof(NTComponentUtil)), "Error while copying site files from " + srcDir + ": " + e.Message, MessageSeverity.ERROR);
				throw new com.obrotro.wi.install.NTSiteLibException(com.obrotro.wi.install.NTSiteLibException.SITE_CREATION_FAILED, e.Message);
			}
		}

		/// <summary> Adds an IIS HttpErrors entry ("code,subcode,type,target") to the map under its
		/// code and sub-code, replacing an entry already there for the same pair.
		/// </summary>
		private static void addHttpErrorCodeToMap(Object httpError, java.util.HashMap map)
		{
			String[] parts = httpError.ToString().Split(',');
			map.put(new HttpErrorCode(parts[0], parts.Length > 1 ? parts[1] : ""), httpError);
		}
	}
}
