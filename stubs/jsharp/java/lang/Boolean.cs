// Stand-in for the J# runtime (vjslib): java.lang.Boolean.
namespace java.lang
{
	public sealed class Boolean
	{
		public static readonly Boolean TRUE = new Boolean(true);
		public static readonly Boolean FALSE = new Boolean(false);
		private readonly bool value;

		public Boolean(bool value) { this.value = value; }

		public bool booleanValue() { return value; }
		public static string toString(bool b) { return b ? "true" : "false"; }
		public override bool Equals(object o) { return o is Boolean && ((Boolean)o).value == value; }
		public override int GetHashCode() { return value ? 1231 : 1237; }
		public override string ToString() { return toString(value); }
	}
}
