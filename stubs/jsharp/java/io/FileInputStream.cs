// Stand-in for the J# runtime (vjslib): java.io.FileInputStream and FileOutputStream.
namespace java.io
{
	public class FileInputStream : DotNetInputStream
	{
		public FileInputStream(string name) : base(Open(name)) { }
		public FileInputStream(File file) : this(file.getPath()) { }

		private static global::System.IO.Stream Open(string name)
		{
			try
			{
				return new global::System.IO.FileStream(name, global::System.IO.FileMode.Open, global::System.IO.FileAccess.Read, global::System.IO.FileShare.ReadWrite);
			}
			catch (global::System.Exception e)
			{
				// A null name also lands here, because .NET's ArgumentNullException is an
				// ArgumentException, so it gives FileNotFoundException where Java throws
				// NullPointerException.
				if (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException || e is global::System.ArgumentException)
					throw new FileNotFoundException(name + " (" + e.Message + ")");
				throw;
			}
		}
	}

	public class FileOutputStream : DotNetOutputStream
	{
		public FileOutputStream(string name) : this(name, false) { }
		public FileOutputStream(File file) : this(file.getPath(), false) { }
		public FileOutputStream(string name, bool append) : base(Open(name, append)) { }

		private static global::System.IO.Stream Open(string name, bool append)
		{
			try
			{
				return new global::System.IO.FileStream(name, append ? global::System.IO.FileMode.Append : global::System.IO.FileMode.Create, global::System.IO.FileAccess.Write);
			}
			catch (global::System.Exception e)
			{
				if (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException || e is global::System.ArgumentException)
					throw new FileNotFoundException(name + " (" + e.Message + ")");
				throw;
			}
		}
	}
}
