namespace com.obrotro.wing.util
{
	/// <summary>
	/// Escaping for HTML, URLs, JavaScript and element ids, and query-string helpers. All accept
	/// null and give null back for it.
	/// </summary>
	public sealed class WebUtilities
	{
		private WebUtilities()
		{
		}

		/// <summary> s with &amp;, &lt;, &gt;, " and ' as HTML entities.</summary>
		public static string escapeHTML(string s)
		{
			if (s == null)
			{
				return null;
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
			foreach (char c in s)
			{
				switch (c)
				{
					case '&': sb.Append("&amp;"); break;
					case '<': sb.Append("&lt;"); break;
					case '>': sb.Append("&gt;"); break;
					case '"': sb.Append("&quot;"); break;
					case '\'': sb.Append("&#39;"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}

		/// <summary> s with &lt;, &gt; and " as HTML entities; ampersands (and so entities) are kept.</summary>
		public static string partialEscapeHTML(string s)
		{
			return s == null ? null : s.Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
		}

		/// <summary> s percent-encoded as UTF-8 for a URL part; letters, digits and -_.~ stay.</summary>
		public static string escapeURL(string s)
		{
			if (s == null)
			{
				return null;
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
			foreach (byte b in System.Text.Encoding.UTF8.GetBytes(s))
			{
				char c = (char) b;
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '~')
				{
					sb.Append(c);
				}
				else
				{
					sb.Append('%').Append(((int) b).ToString("X2"));
				}
			}
			return sb.ToString();
		}

		/// <summary> The inverse of escapeURL; "+" also gives a space.</summary>
		public static string unescapeURL(string s)
		{
			return s == null ? null : System.Uri.UnescapeDataString(s.Replace('+', ' '));
		}

		/// <summary> s made safe inside a single- or double-quoted JavaScript string.</summary>
		public static string escapeJavascript(string s)
		{
			if (s == null)
			{
				return null;
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
			foreach (char c in s)
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '\'': sb.Append("\\'"); break;
					case '"': sb.Append("\\\""); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '<': sb.Append("\\x3C"); break;
					case '>': sb.Append("\\x3E"); break;
					default:
						if (c < ' ')
						{
							sb.Append("\\u").Append(((int) c).ToString("X4"));
						}
						else
						{
							sb.Append(c);
						}
						break;
				}
			}
			return sb.ToString();
		}

		/// <summary> s with each "&amp;" that does not start an entity written as "&amp;amp;".</summary>
		public static string encodeAmpersands(string s)
		{
			if (s == null)
			{
				return null;
			}
			return System.Text.RegularExpressions.Regex.Replace(s, "&(?!(amp|lt|gt|quot|#[0-9]+|#x[0-9a-fA-F]+);)", "&amp;");
		}

		/// <summary>
		/// s as a string of letters, digits and "_" only, usable as an HTML id or name: each other
		/// character becomes "_" and its four hex digits; different strings give different ids.
		/// </summary>
		public static string encodeForId(string s)
		{
			if (s == null)
			{
				return null;
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder(s.Length);
			foreach (char c in s)
			{
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
				{
					sb.Append(c);
				}
				else
				{
					sb.Append('_').Append(((int) c).ToString("X4"));
				}
			}
			return sb.ToString();
		}

		/// <summary> url with name=value added to its query string; value is added as given.</summary>
		public static string addQueryStringToURL(string url, string name, string value)
		{
			if (url == null)
			{
				return null;
			}
			return url + (url.IndexOf('?') >= 0 ? "&" : "?") + name + "=" + value;
		}

		/// <summary>
		/// The value of the named parameter in a query string ("a=1&amp;b=2", with or without the
		/// "?"), still URL-encoded; null when it is not there.
		/// </summary>
		public static string getRawParameter(string queryString, string name)
		{
			if (queryString == null || name == null)
			{
				return null;
			}
			if (queryString.StartsWith("?"))
			{
				queryString = queryString.Substring(1);
			}
			foreach (string pair in queryString.Split('&'))
			{
				int eq = pair.IndexOf('=');
				string key = eq < 0 ? pair : pair.Substring(0, eq);
				if (key == name)
				{
					return eq < 0 ? "" : pair.Substring(eq + 1);
				}
			}
			return null;
		}
	}
}
