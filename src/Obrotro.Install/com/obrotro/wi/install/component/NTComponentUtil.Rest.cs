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
