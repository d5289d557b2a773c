// Stand-in for the J# runtime (vjslib): java.util.zip over System.IO.Compression.
namespace java.util.zip
{
	public class ZipEntry
	{
		private readonly string name;
		internal readonly System.IO.Compression.ZipArchiveEntry entry;

		/// <summary>
		/// Made only from an archive entry; Java's ZipEntry also has a public constructor taking a
		/// name.
		/// </summary>
		internal ZipEntry(System.IO.Compression.ZipArchiveEntry entry) { this.entry = entry; name = entry.FullName; }

		public string getName() { return name; }
		public bool isDirectory() { return name.EndsWith("/"); }
		public override string ToString() { return name; }
	}

	public class ZipFile
	{
		private readonly System.IO.Compression.ZipArchive archive;

		public ZipFile(string name)
		{
			try
			{
				archive = new System.IO.Compression.ZipArchive(System.IO.File.OpenRead(name), System.IO.Compression.ZipArchiveMode.Read);
			}
			catch (System.IO.FileNotFoundException e)
			{
				throw new java.io.FileNotFoundException(e.Message);
			}
			catch (System.IO.DirectoryNotFoundException e)
			{
				throw new java.io.FileNotFoundException(e.Message);
			}
			catch (System.IO.InvalidDataException e)
			{
				throw new ZipException(e.Message);
			}
		}

		public ZipFile(java.io.File file) : this(file.getPath()) { }

		public ZipEntry getEntry(string entryName)
		{
			System.IO.Compression.ZipArchiveEntry e = archive.GetEntry(entryName);
			return e == null ? null : new ZipEntry(e);
		}

		public Enumeration entries()
		{
			Vector v = new Vector();
			foreach (System.IO.Compression.ZipArchiveEntry e in archive.Entries)
				v.add(new ZipEntry(e));
			return v.elements();
		}

		public java.io.InputStream getInputStream(ZipEntry entry)
		{
			System.IO.Compression.ZipArchiveEntry e = entry.entry ?? archive.GetEntry(entry.getName());
			if (e == null)
				return null;
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			using (System.IO.Stream s = e.Open())
				s.CopyTo(ms);
			ms.Position = 0;
			return new java.io.DotNetInputStream(ms);
		}

		public void close() { archive.Dispose(); }
	}

	public class ZipInputStream : java.io.InputStream
	{
		private readonly System.IO.Compression.ZipArchive archive;
		private int next;
		private java.io.InputStream current;

		public ZipInputStream(java.io.InputStream input)
		{
			// Reads the whole input before any entry, because System.IO.Compression needs the
			// archive's central directory at its end; Java's ZipInputStream reads each local entry
			// header as it streams.
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			sbyte[] buf = new sbyte[8192];
			int n;
			while ((n = input.read(buf, 0, buf.Length)) > 0)
				ms.Write((byte[])(System.Array)buf, 0, n);
			ms.Position = 0;
			try
			{
				archive = new System.IO.Compression.ZipArchive(ms, System.IO.Compression.ZipArchiveMode.Read);
			}
			catch (System.IO.InvalidDataException e)
			{
				throw new ZipException(e.Message);
			}
		}

		public ZipEntry getNextEntry()
		{
			if (next >= archive.Entries.Count)
			{
				current = null;
				return null;
			}
			System.IO.Compression.ZipArchiveEntry e = archive.Entries[next++];
			current = new java.io.DotNetInputStream(e.Open());
			return new ZipEntry(e);
		}

		public void closeEntry() { if (current != null) current.close(); current = null; }
		public override int read() { return current == null ? -1 : current.read(); }
		public override int read(sbyte[] b, int off, int len) { return current == null ? -1 : current.read(b, off, len); }
		public override void close() { archive.Dispose(); }
	}
}
