// Stand-in for the J# runtime (vjslib): java.lang.Math.
namespace java.lang
{
	public sealed class Math
	{
		public static int min(int a, int b) { return global::System.Math.Min(a, b); }
	}
}
