// Stand-in for the J# runtime (vjslib): java.lang.System.
namespace java.lang
{
	public sealed class System
	{
		public static readonly java.io.PrintStream @out = new java.io.PrintStream(global::System.Console.Out);
		public static readonly java.io.PrintStream err = new java.io.PrintStream(global::System.Console.Error);

		public static void arraycopy(object src, int srcPos, object dest, int destPos, int length)
		{
			if (src == null || dest == null)
				throw new NullPointerException();
			// A non-array argument throws InvalidCastException here, where Java throws
			// ArrayStoreException.
			global::System.Array s = (global::System.Array)src;
			global::System.Array d = (global::System.Array)dest;
			if (srcPos < 0 || destPos < 0 || length < 0 || srcPos + length > s.Length || destPos + length > d.Length)
				throw new ArrayIndexOutOfBoundsException();
			global::System.Type se = s.GetType().GetElementType(), de = d.GetType().GetElementType();
			if (se.IsPrimitive && de.IsPrimitive && global::System.Buffer.ByteLength(s) / global::System.Math.Max(1, s.Length) == global::System.Buffer.ByteLength(d) / global::System.Math.Max(1, d.Length))
			{
				// byte[] seen as sbyte[] (and the like) copies by its bytes, which Array.Copy refuses.
				int size = s.Length == 0 ? 1 : global::System.Buffer.ByteLength(s) / s.Length;
				global::System.Buffer.BlockCopy(s, srcPos * size, d, destPos * size, length * size);
			}
			else
				global::System.Array.Copy(s, srcPos, d, destPos, length);
		}

		public static long currentTimeMillis()
		{
			return (global::System.DateTime.UtcNow.Ticks - 621355968000000000L) / 10000;
		}

		/// <summary>The few Java system properties the callers read, from the running machine.</summary>
		public static string getProperty(string key)
		{
			switch (key)
			{
				case "file.encoding": return global::System.Text.Encoding.Default.WebName;
				case "line.separator": return global::System.Environment.NewLine;
				case "file.separator": return global::System.IO.Path.DirectorySeparatorChar.ToString();
				case "path.separator": return global::System.IO.Path.PathSeparator.ToString();
				case "user.dir": return global::System.Environment.CurrentDirectory;
				case "user.home": return global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.UserProfile);
				case "user.name": return global::System.Environment.UserName;
				case "java.io.tmpdir": return global::System.IO.Path.GetTempPath();
				// Gives the .NET platform name, such as Win32NT or Unix, rather than Java's names
				// such as Linux.
				case "os.name": return global::System.Environment.OSVersion.Platform.ToString();
				default: return null;
			}
		}

		public static void exit(int status)
		{
			global::System.Environment.Exit(status);
		}
	}
}
