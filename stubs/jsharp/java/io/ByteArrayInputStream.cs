// Stand-in for the J# runtime (vjslib): java.io.ByteArrayInputStream, ByteArrayOutputStream, BufferedInputStream.
namespace java.io
{
	public class ByteArrayInputStream : InputStream
	{
		protected sbyte[] buf;
		protected int pos;
		protected int count;
		protected int markPos;

		public ByteArrayInputStream(sbyte[] buf) : this(buf, 0, buf.Length) { }

		public ByteArrayInputStream(sbyte[] buf, int offset, int length)
		{
			this.buf = buf;
			pos = offset;
			markPos = offset;
			count = System.Math.Min(offset + length, buf.Length);
		}

		public override int read() { return pos < count ? buf[pos++] & 0xff : -1; }

		public override int read(sbyte[] b, int off, int len)
		{
			if (pos >= count)
				return -1;
			int n = System.Math.Min(len, count - pos);
			System.Buffer.BlockCopy(buf, pos, b, off, n);
			pos += n;
			return n;
		}

		public override long skip(long n) { long k = System.Math.Max(0, System.Math.Min(n, count - pos)); pos += (int)k; return k; }
		public override int available() { return count - pos; }
		public override bool markSupported() { return true; }
		public override void mark(int limit) { markPos = pos; }
		public override void reset() { pos = markPos; }
	}

	public class ByteArrayOutputStream : OutputStream
	{
		private readonly global::System.IO.MemoryStream ms;

		public ByteArrayOutputStream() { ms = new global::System.IO.MemoryStream(); }

		public override void write(int b) { ms.WriteByte((byte)b); }
		public override void write(sbyte[] b, int off, int len) { ms.Write((byte[])(System.Array)b, off, len); }
		public virtual sbyte[] toByteArray() { return com.ms.vjsharp.util.Utilities.ToBytes(ms.ToArray()); }
		public virtual void reset() { ms.SetLength(0); }
		public override string ToString() { return System.Text.Encoding.Default.GetString(ms.ToArray()); }
	}

	public class BufferedInputStream : InputStream
	{
		private readonly InputStream input;
		private readonly sbyte[] buf;
		private int pos, count, markPos = -1;

		public BufferedInputStream(InputStream input) : this(input, 8192) { }
		public BufferedInputStream(InputStream input, int size) { this.input = input; buf = new sbyte[size]; }

		private bool Fill()
		{
			if (markPos < 0)
			{
				pos = count = 0;
			}
			else if (count >= buf.Length)
			{
				if (markPos > 0)
				{
					System.Buffer.BlockCopy(buf, markPos, buf, 0, count - markPos);
					count -= markPos;
					pos -= markPos;
					markPos = 0;
				}
				else
				{
					// The buffer never grows, so a mark at the start of a full buffer is dropped
					// and a later reset throws; Java instead grows the buffer until the mark's
					// read limit is passed.
					markPos = -1;
					pos = count = 0;
				}
			}
			int n = input.read(buf, count, buf.Length - count);
			if (n > 0)
				count += n;
			return n > 0;
		}

		public override int read()
		{
			if (pos >= count && !Fill())
				return -1;
			return buf[pos++] & 0xff;
		}

		public override int read(sbyte[] b, int off, int len)
		{
			if (len == 0)
				return 0;
			if (pos >= count && !Fill())
				return -1;
			// Returns only what one buffer holds, where Java keeps reading while the underlying
			// stream reports available bytes.
			int n = System.Math.Min(len, count - pos);
			System.Buffer.BlockCopy(buf, pos, b, off, n);
			pos += n;
			return n;
		}

		public override int available() { return count - pos + input.available(); }
		public override bool markSupported() { return true; }
		public override void mark(int limit) { markPos = pos; }
		public override void reset() { if (markPos < 0) throw new IOException("Resetting to invalid mark"); pos = markPos; }
		public override void close() { input.close(); }
	}

	/// <summary>Java encoding names to .NET encodings; UTF-8 without a byte-order mark.</summary>
	internal static class EncodingNames
	{
		internal static System.Text.Encoding Get(string name)
		{
			if (name == null)
				return System.Text.Encoding.Default;
			switch (name.ToUpperInvariant().Replace("_", "-"))
			{
				case "UTF8":
				case "UTF-8": return new System.Text.UTF8Encoding(false);
				case "UTF-16LE":
				case "UNICODELITTLEUNMARKED": return new System.Text.UnicodeEncoding(false, false);
				case "UTF-16BE":
				case "UNICODEBIGUNMARKED": return new System.Text.UnicodeEncoding(true, false);
				case "UTF-16":
				case "UNICODE": return new System.Text.UnicodeEncoding(true, true);
				case "ISO8859-1":
				case "ISO-8859-1":
				case "8859-1": return System.Text.Encoding.GetEncoding(28591);
				case "ASCII":
				case "US-ASCII": return System.Text.Encoding.ASCII;
				case "CP1252": return System.Text.Encoding.GetEncoding(1252);
			}
			try
			{
				return System.Text.Encoding.GetEncoding(name);
			}
			catch (System.ArgumentException)
			{
				throw new UnsupportedEncodingException(name);
			}
		}
	}
}
