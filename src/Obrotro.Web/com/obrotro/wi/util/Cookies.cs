using System;
using System.Text;
using System.Web;

namespace com.obrotro.wi.util
{
	/// <summary>
	/// The value format of the site's cookies that carry several settings: name=value pairs
	/// joined by "&amp;", each name and value URL-encoded (UTF-8).
	/// </summary>
	public sealed class Cookies
	{
		private Cookies()
		{
		}

		/// <summary>
		/// The settings in a cookie value; an empty map for null or empty. A pair without "="
		/// gives its name an empty value.
		/// </summary>
		public static java.util.Map parseCookieValue(String value)
		{
			java.util.Map map = new java.util.HashMap();
			if (value == null)
			{
				return map;
			}
			foreach (String pair in value.Split('&'))
			{
				if (pair.Length == 0)
				{
					continue;
				}
				int eq = pair.IndexOf('=');
				String name = (eq < 0) ? pair : pair.Substring(0, eq);
				String val = (eq < 0) ? "" : pair.Substring(eq + 1);
				map.put(HttpUtility.UrlDecode(name, Encoding.UTF8), HttpUtility.UrlDecode(val, Encoding.UTF8));
			}
			return map;
		}

		/// <summary> The cookie value of a map of settings; null values are left out.</summary>
		public static String formatCookieValue(java.util.Map map)
		{
			StringBuilder sb = new StringBuilder();
			java.util.Iterator it = map.keySet().iterator();
			while (it.hasNext())
			{
				Object key = it.next();
				Object val = map.get(key);
				if (key == null || val == null)
				{
					continue;
				}
				if (sb.Length > 0)
				{
					sb.Append('&');
				}
				sb.Append(HttpUtility.UrlEncode(key.ToString(), Encoding.UTF8));
				sb.Append('=');
				sb.Append(HttpUtility.UrlEncode(val.ToString(), Encoding.UTF8));
			}
			return sb.ToString();
		}
	}
}
