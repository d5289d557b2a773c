// Stand-in for the J# runtime (vjslib): java.text.MessageFormat and SimpleDateFormat.
namespace java.text
{
	public class MessageFormat
	{
		/// <summary>
		/// Replaces {n} (and {n,type,...}, formatted as plain text) with the arguments; text between
		/// single quotes is literal and '' is one quote.
		/// </summary>
		public static string format(string pattern, object[] args)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			bool quoted = false;
			for (int i = 0; i < pattern.Length; i++)
			{
				char c = pattern[i];
				if (c == '\'')
				{
					if (i + 1 < pattern.Length && pattern[i + 1] == '\'')
					{
						sb.Append('\'');
						i++;
					}
					else
						quoted = !quoted;
				}
				else if (c == '{' && !quoted)
				{
					int close = pattern.IndexOf('}', i);
					if (close < 0)
						throw new java.lang.IllegalArgumentException("Unmatched braces in the pattern.");
					string spec = pattern.Substring(i + 1, close - i - 1);
					int comma = spec.IndexOf(',');
					int n = java.lang.Integer.parseInt((comma < 0 ? spec : spec.Substring(0, comma)).Trim());
					if (args == null || n >= args.Length)
						sb.Append('{').Append(n).Append('}');
					else
						sb.Append(args[n] == null ? "null" : args[n].ToString());
					i = close;
				}
				else
					sb.Append(c);
			}
			return sb.ToString();
		}
	}

	/// <summary>Date patterns in Java's letters (y M d H h m s S a E), turned into .NET's.</summary>
	public class SimpleDateFormat
	{
		private readonly string netPattern;

		public SimpleDateFormat(string pattern)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (char c in pattern)
			{
				switch (c)
				{
					case 'S': sb.Append('f'); break;
					case 'a': sb.Append("tt"); break;
					case 'E': sb.Append("ddd"); break;
					case 'y': case 'M': case 'd': case 'H': case 'h': case 'm': case 's': sb.Append(c); break;
					default:
						if (char.IsLetter(c) || c == '%' || c == '\\' || c == '"')
							sb.Append('\\');
						sb.Append(c);
						break;
				}
			}
			netPattern = sb.ToString();
		}

		public string format(java.util.Date date)
		{
			return date.ToDateTime().ToString(netPattern, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
