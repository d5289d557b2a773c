// Stand-in for the J# runtime (vjslib): java.lang.Integer.
namespace java.lang
{
	public sealed class Integer : Comparable
	{
		private readonly int value;

		public Integer(int value) { this.value = value; }
		public Integer(string s) { value = parseInt(s); }

		public int intValue() { return value; }

		public static int parseInt(string s) { return parseInt(s, 10); }

		public static int parseInt(string s, int radix)
		{
			long l = Long.parseLong(s, radix);
			if (l < int.MinValue || l > int.MaxValue)
				throw new NumberFormatException("For input string: \"" + s + "\"");
			return (int)l;
		}

		public static string toString(int i) { return i.ToString(global::System.Globalization.CultureInfo.InvariantCulture); }

		/// <summary>Digits 0-9 then a-z, with a leading '-' for negatives, e.g. toString(-255, 16) is "-ff".</summary>
		public static string toString(int i, int radix)
		{
			if (radix < 2 || radix > 36)
				radix = 10;
			long v = i;
			bool negative = v < 0;
			if (negative)
				v = -v;
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
			do
			{
				sb.Insert(0, "0123456789abcdefghijklmnopqrstuvwxyz"[(int)(v % radix)]);
				v /= radix;
			}
			while (v > 0);
			return negative ? "-" + sb : sb.ToString();
		}
		public static string toHexString(int i) { return ((uint)i).ToString("x"); }
		public int compareTo(object o) { int other = ((Integer)o).value; return value < other ? -1 : (value == other ? 0 : 1); }
		public override bool Equals(object o) { return o is Integer && ((Integer)o).value == value; }
		public override int GetHashCode() { return value; }
		public override string ToString() { return toString(value); }
	}
}
