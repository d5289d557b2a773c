// Stand-in for the J# runtime (vjslib): java.lang.Character.
namespace java.lang
{
	public sealed class Character
	{
		public const int CONTROL = 15;

		public static bool isLetterOrDigit(char c) { return char.IsLetterOrDigit(c); }

		/// <summary>Java's general category numbers for the categories the callers test.</summary>
		public static int getType(char c)
		{
			return char.GetUnicodeCategory(c) == global::System.Globalization.UnicodeCategory.Control ? CONTROL : 0;
		}

		public static int digit(char c, int radix)
		{
			int d = c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'z' ? c - 'a' + 10 : c >= 'A' && c <= 'Z' ? c - 'A' + 10 : -1;
			return d < radix ? d : -1;
		}
	}
}
