// Stand-in for the J# runtime (vjslib): java.lang.Math.
namespace java.lang
{
	public sealed class Math
	{
		private static readonly global::System.Random rng = new global::System.Random();

		public static int max(int a, int b) { return global::System.Math.Max(a, b); }
		public static long max(long a, long b) { return global::System.Math.Max(a, b); }
		public static int min(int a, int b) { return global::System.Math.Min(a, b); }
		public static long min(long a, long b) { return global::System.Math.Min(a, b); }
		public static int abs(int a) { return global::System.Math.Abs(a); }
		public static double random() { lock (rng) return rng.NextDouble(); }
	}
}
