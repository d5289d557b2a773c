// Stand-in for the J# runtime (vjslib): java.io.File over System.IO.
namespace java.io
{
	public interface FilenameFilter
	{
		bool accept(File dir, string name);
	}

	public interface FileFilter
	{
		bool accept(File file);
	}

	public interface Serializable
	{
	}

	public class File : java.lang.Comparable
	{
		public static readonly char separatorChar = System.IO.Path.DirectorySeparatorChar;
		public static readonly string separator = System.IO.Path.DirectorySeparatorChar.ToString();
		public static readonly char pathSeparatorChar = System.IO.Path.PathSeparator;

		private readonly string path;

		public File(string path)
		{
			if (path == null)
				throw new java.lang.NullPointerException();
			this.path = Normalize(path);
		}

		public File(string parent, string child) : this(parent == null ? child : Join(parent, child)) { }
		public File(File parent, string child) : this(parent == null ? null : parent.path, child) { }

		private static string Join(string parent, string child)
		{
			if (parent.Length == 0)
				return separator + child;
			return parent.EndsWith(separator) ? parent + child : parent + separator + child;
		}

		/// <summary>Both separators are taken, a doubled one made single and a trailing one dropped, as Java does.</summary>
		private static string Normalize(string p)
		{
			// A backslash always becomes a separator here; on Unix, Java keeps it as part of a
			// name.
			p = p.Replace('\\', separatorChar).Replace('/', separatorChar);
			while (p.Contains(separator + separator))
				p = p.Replace(separator + separator, separator);
			while (p.Length > 1 && p.EndsWith(separator))
				p = p.Substring(0, p.Length - 1);
			return p;
		}

		public string getPath() { return path; }
		public string getName() { int i = path.LastIndexOf(separatorChar); return i < 0 ? path : path.Substring(i + 1); }

		public string getParent()
		{
			int i = path.LastIndexOf(separatorChar);
			if (i < 0)
				return null;
			return i == 0 ? (path.Length > 1 ? separator : null) : path.Substring(0, i);
		}

		public File getParentFile() { string p = getParent(); return p == null ? null : new File(p); }
		public string getAbsolutePath() { return System.IO.Path.GetFullPath(path.Length == 0 ? "." : path); }
		/// <summary>
		/// Same as the absolute path here; Java's canonical path also resolves symbolic links and,
		/// on Windows, the names' actual case.
		/// </summary>
		public string getCanonicalPath() { return getAbsolutePath(); }
		public bool exists() { return System.IO.File.Exists(path) || System.IO.Directory.Exists(path); }
		public bool isDirectory() { return System.IO.Directory.Exists(path); }
		public bool isFile() { return System.IO.File.Exists(path); }
		public long length() { return isFile() ? new System.IO.FileInfo(path).Length : 0; }

		public bool delete()
		{
			try
			{
				if (System.IO.File.Exists(path))
					System.IO.File.Delete(path);
				else if (System.IO.Directory.Exists(path))
					System.IO.Directory.Delete(path, false);
				else
					return false;
				return true;
			}
			catch (global::System.Exception)
			{
				return false;
			}
		}

		public bool mkdirs()
		{
			if (exists())
				return false;
			try { System.IO.Directory.CreateDirectory(path); return true; }
			catch (global::System.Exception) { return false; }
		}

		public string[] list()
		{
			if (!isDirectory())
				return null;
			string[] all = System.IO.Directory.GetFileSystemEntries(path);
			for (int i = 0; i < all.Length; i++)
				all[i] = System.IO.Path.GetFileName(all[i]);
			return all;
		}

		public string[] list(FilenameFilter filter)
		{
			string[] all = list();
			if (all == null || filter == null)
				return all;
			return System.Array.FindAll(all, n => filter.accept(this, n));
		}

		public File[] listFiles()
		{
			string[] names = list();
			return names == null ? null : System.Array.ConvertAll(names, n => new File(this, n));
		}

		public File[] listFiles(FileFilter filter)
		{
			File[] all = listFiles();
			return all == null || filter == null ? all : System.Array.FindAll(all, f => filter.accept(f));
		}

		public int compareTo(object o) { return string.CompareOrdinal(path, ((File)o).path); }
		/// <summary>
		/// Paths compare case-sensitively here on every platform, while Java ignores case when
		/// comparing them on Windows.
		/// </summary>
		public override bool Equals(object o) { return o is File && ((File)o).path == path; }
		public override int GetHashCode() { return path.GetHashCode(); }
		public override string ToString() { return path; }
	}
}
