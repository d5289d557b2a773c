// Stand-in for the J# runtime (vjslib): java.util.StringTokenizer.
namespace java.util
{
	public class StringTokenizer : Enumeration
	{
		private readonly string str;
		private string delims;
		private readonly bool returnDelims;
		private int pos;

		/// <summary>
		/// There is no one-argument constructor with Java's default whitespace delimiters, and no
		/// nextToken(String) overload that changes the delimiters.
		/// </summary>
		public StringTokenizer(string str, string delims) : this(str, delims, false) { }

		public StringTokenizer(string str, string delims, bool returnDelims)
		{
			if (str == null)
				throw new java.lang.NullPointerException();
			this.str = str;
			this.delims = delims;
			this.returnDelims = returnDelims;
		}

		private bool IsDelim(char c) { return delims.IndexOf(c) >= 0; }

		private int SkipDelims(int p)
		{
			if (!returnDelims)
				while (p < str.Length && IsDelim(str[p]))
					p++;
			return p;
		}

		public bool hasMoreTokens() { return SkipDelims(pos) < str.Length; }

		public string nextToken()
		{
			pos = SkipDelims(pos);
			if (pos >= str.Length)
				throw new NoSuchElementException();
			int start = pos;
			if (returnDelims && IsDelim(str[pos]))
				return str.Substring(start, ++pos - start);
			while (pos < str.Length && !IsDelim(str[pos]))
				pos++;
			return str.Substring(start, pos - start);
		}

		public int countTokens()
		{
			int count = 0, saved = pos;
			while (hasMoreTokens())
			{
				nextToken();
				count++;
			}
			pos = saved;
			return count;
		}

		public bool hasMoreElements() { return hasMoreTokens(); }
		public object nextElement() { return nextToken(); }
	}
}
