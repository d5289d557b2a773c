// Stand-in for the J# runtime (vjslib): com.ms.vjsharp.lang.StringImpl, java.lang.String's members for .NET strings.
namespace com.ms.vjsharp.lang
{
	public sealed class StringImpl
	{
		public static bool equals(string s, object o) { return s.Equals(o as string); }
		public static bool equalsIgnoreCase(string s, string o) { return o != null && string.Equals(s, o, System.StringComparison.OrdinalIgnoreCase); }
		public static int length(string s) { return s.Length; }
		/// <summary>
		/// charAt and the one-argument substring throw .NET's index exceptions for an index out of
		/// range, where Java throws StringIndexOutOfBoundsException.
		/// </summary>
		public static char charAt(string s, int index) { return s[index]; }
		public static string substring(string s, int begin) { return s.Substring(begin); }

		public static string substring(string s, int begin, int end)
		{
			if (begin < 0 || end > s.Length || begin > end)
				throw new java.lang.StringIndexOutOfBoundsException("String index out of range: " + (end - begin));
			return s.Substring(begin, end - begin);
		}

		public static bool startsWith(string s, string prefix) { return s.StartsWith(prefix, System.StringComparison.Ordinal); }
		public static bool endsWith(string s, string suffix) { return s.EndsWith(suffix, System.StringComparison.Ordinal); }
		public static int indexOf(string s, string o) { return s.IndexOf(o, System.StringComparison.Ordinal); }
		public static int indexOf(string s, char c) { return s.IndexOf(c); }
		public static int lastIndexOf(string s, string o) { return s.LastIndexOf(o, System.StringComparison.Ordinal); }
		/// <summary>
		/// Uses invariant casing, where Java's toLowerCase() follows the default locale.
		/// </summary>
		public static string toLowerCase(string s) { return s.ToLowerInvariant(); }
		public static char[] toCharArray(string s) { return s.ToCharArray(); }
		public static string replace(string s, char a, char b) { return s.Replace(a, b); }

		/// <summary>Java's trim: drops every character up to and including the space from both ends.</summary>
		public static string trim(string s)
		{
			int start = 0, end = s.Length;
			while (start < end && s[start] <= ' ')
				start++;
			while (end > start && s[end - 1] <= ' ')
				end--;
			return s.Substring(start, end - start);
		}

		/// <summary>Java's String.hashCode: s[0]*31^(n-1) + ... + s[n-1].</summary>
		public static int hashCode(string s)
		{
			int h = 0;
			foreach (char c in s)
				h = unchecked(31 * h + c);
			return h;
		}

		public static sbyte[] getBytes(string s) { return com.ms.vjsharp.util.Utilities.ToBytes(System.Text.Encoding.Default.GetBytes(s)); }
		public static sbyte[] getBytes(string s, string enc) { return com.ms.vjsharp.util.Utilities.ToBytes(Enc(enc).GetBytes(s)); }

		public static string createString(char[] c) { return new string(c); }
		public static string createString(sbyte[] b) { return System.Text.Encoding.Default.GetString((byte[])(System.Array)b); }
		public static string createString(sbyte[] b, string enc) { return Enc(enc).GetString((byte[])(System.Array)b); }

		private static System.Text.Encoding Enc(string name) { return java.io.EncodingNames.Get(name); }
	}
}
