namespace com.obrotro.wing.util
{
	/// <summary>
	/// File name helpers.
	/// </summary>
	public sealed class FileNames
	{
		private FileNames()
		{
		}

		/// <summary>
		/// Whether name is a plain file name with the extension (ignoring case): not empty, no
		/// folder separators, no ".." and no control characters.
		/// </summary>
		public static bool isSafe(string name, string extension)
		{
			if (Strings.isEmpty(name) || name.IndexOf('/') >= 0 || name.IndexOf('\\') >= 0 || name.IndexOf(':') >= 0
				|| name.IndexOf("..") >= 0 || Strings.hasControlChars(name))
			{
				return false;
			}
			return extension == null || name.EndsWith(extension, System.StringComparison.OrdinalIgnoreCase);
		}

		/// <summary> A filter that accepts folders only.</summary>
		public static java.io.FilenameFilter getDirOnlyFilter()
		{
			return new KindFilter(true);
		}

		/// <summary> A filter that accepts files only.</summary>
		public static java.io.FilenameFilter getFileOnlyFilter()
		{
			return new KindFilter(false);
		}

		private sealed class KindFilter : java.io.FilenameFilter
		{
			private readonly bool directories;

			internal KindFilter(bool directories)
			{
				this.directories = directories;
			}

			public bool accept(java.io.File dir, string name)
			{
				string path = System.IO.Path.Combine(dir.getPath(), name);
				return directories ? System.IO.Directory.Exists(path) : System.IO.File.Exists(path);
			}
		}
	}
}
