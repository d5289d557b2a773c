// Stand-in for the J# runtime (vjslib): java.lang.Long.
namespace java.lang
{
	public sealed class Long : Comparable
	{
		private readonly long value;

		public Long(long value) { this.value = value; }

		public long longValue() { return value; }
		public int intValue() { return (int)value; }

		/// <summary>Java's rules: an optional sign, then at least one digit of the radix, nothing else.</summary>
		public static long parseLong(string s, int radix)
		{
			if (s == null || s.Length == 0)
				throw new NumberFormatException(s == null ? "null" : "For input string: \"\"");
			int i = 0;
			bool negative = false;
			if (s[0] == '-' || s[0] == '+')
			{
				negative = s[0] == '-';
				i = 1;
				if (s.Length == 1)
					throw new NumberFormatException("For input string: \"" + s + "\"");
			}
			decimal result = 0;
			for (; i < s.Length; i++)
			{
				int digit = Character.digit(s[i], radix);
				if (digit < 0)
					throw new NumberFormatException("For input string: \"" + s + "\"");
				result = result * radix + digit;
				if (result > (decimal)long.MaxValue + 1)
					throw new NumberFormatException("For input string: \"" + s + "\"");
			}
			if (negative)
				result = -result;
			if (result > long.MaxValue || result < long.MinValue)
				throw new NumberFormatException("For input string: \"" + s + "\"");
			return (long)result;
		}

		public static string toString(long l) { return l.ToString(global::System.Globalization.CultureInfo.InvariantCulture); }
		public int compareTo(object o) { long other = ((Long)o).value; return value < other ? -1 : (value == other ? 0 : 1); }
		public override bool Equals(object o) { return o is Long && ((Long)o).value == value; }
		public override int GetHashCode() { return (int)(value ^ (value >> 32)); }
		public override string ToString() { return toString(value); }
	}
}
