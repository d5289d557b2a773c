// Stand-in for the J# runtime (vjslib): com.ms.vjsharp.util.Utilities.
namespace com.ms.vjsharp.util
{
	public sealed class Utilities
	{
		/// <summary>Flushes what the program wrote to java.lang.System.out and err.</summary>
		public static void cleanupAfterMainReturns()
		{
			java.lang.System.@out.flush();
			java.lang.System.err.flush();
		}

		public static int doubleToInt(double d)
		{
			if (double.IsNaN(d))
				return 0;
			return d >= int.MaxValue ? int.MaxValue : d <= int.MinValue ? int.MinValue : (int)d;
		}

		/// <summary>A real sbyte[] copy, so that Array.Copy and array stores accept it.</summary>
		public static sbyte[] ToBytes(byte[] b)
		{
			sbyte[] s = new sbyte[b.Length];
			System.Buffer.BlockCopy(b, 0, s, 0, b.Length);
			return s;
		}
		public static byte[] ToBytes(sbyte[] b) { return (byte[])(System.Array)b; }
		public static string ToString(sbyte[] b) { return System.Text.Encoding.Default.GetString((byte[])(System.Array)b); }
	}
}
