// Stand-in for the J# runtime (vjslib): java.lang.Double.
namespace java.lang
{
	public sealed class Double : Comparable
	{
		private readonly double value;

		public Double(double value) { this.value = value; }

		public int intValue() { return (int)value; }

		/// <summary>
		/// Whole numbers print without ".0", so 1.0 gives "1" where Java gives "1.0".
		/// </summary>
		public static string toString(double d) { return d.ToString("R", global::System.Globalization.CultureInfo.InvariantCulture); }
		public int compareTo(object o) { return value.CompareTo(((Double)o).value); }
		public override bool Equals(object o) { return o is Double && ((Double)o).value.Equals(value); }
		public override int GetHashCode() { return value.GetHashCode(); }
		public override string ToString() { return toString(value); }
	}
}
