// Stand-in for the J# runtime (vjslib): java.io.InputStream and OutputStream, and their adapters over System.IO.Stream.
namespace java.io
{
	public abstract class InputStream
	{
		public abstract int read();

		public virtual int read(sbyte[] b) { return read(b, 0, b.Length); }

		public virtual int read(sbyte[] b, int off, int len)
		{
			if (len == 0)
				return 0;
			int c = read();
			if (c == -1)
				return -1;
			b[off] = (sbyte)c;
			int i = 1;
			for (; i < len; i++)
			{
				// Java's default read stops only after len bytes or at the end of the stream. This
				// one also stops once available() reports nothing, so a subclass that keeps the
				// base available() of 0 gets one byte per call.
				if (available() <= 0)
					break;
				c = read();
				if (c == -1)
					break;
				b[off + i] = (sbyte)c;
			}
			return i;
		}

		public virtual long skip(long n)
		{
			long i = 0;
			while (i < n && read() != -1)
				i++;
			return i;
		}

		public virtual int available() { return 0; }
		public virtual void close() { }
		public virtual bool markSupported() { return false; }
		public virtual void mark(int limit) { }
		public virtual void reset() { throw new IOException("mark/reset not supported"); }
	}

	public abstract class OutputStream
	{
		public abstract void write(int b);
		public virtual void write(sbyte[] b) { write(b, 0, b.Length); }

		public virtual void write(sbyte[] b, int off, int len)
		{
			for (int i = 0; i < len; i++)
				write(b[off + i]);
		}

		public virtual void flush() { }
		public virtual void close() { }
	}

	/// <summary>An InputStream over a .NET stream.</summary>
	public class DotNetInputStream : InputStream
	{
		private readonly global::System.IO.Stream s;

		public DotNetInputStream(global::System.IO.Stream s) { this.s = s; }

		public global::System.IO.Stream getStream() { return s; }

		public override int read()
		{
			try { return s.ReadByte(); }
			catch (global::System.IO.IOException e) { throw new IOException(e.Message, e); }
		}

		public override int read(sbyte[] b, int off, int len)
		{
			if (len == 0)
				return 0;
			try
			{
				int n = s.Read((byte[])(global::System.Array)b, off, len);
				return n <= 0 ? -1 : n;
			}
			catch (global::System.IO.IOException e) { throw new IOException(e.Message, e); }
		}

		public override int available()
		{
			try
			{
				if (s is global::System.Net.Sockets.NetworkStream)
					return ((global::System.Net.Sockets.NetworkStream)s).DataAvailable ? 1 : 0;
				return s.CanSeek ? (int)System.Math.Min(int.MaxValue, s.Length - s.Position) : 0;
			}
			catch (global::System.Exception) { return 0; }
		}

		public override long skip(long n)
		{
			if (!s.CanSeek)
				return base.skip(n);
			long k = System.Math.Max(0, System.Math.Min(n, s.Length - s.Position));
			s.Position += k;
			return k;
		}

		public override void close() { s.Close(); }
	}

	/// <summary>An OutputStream over a .NET stream.</summary>
	public class DotNetOutputStream : OutputStream
	{
		private readonly global::System.IO.Stream s;

		public DotNetOutputStream(global::System.IO.Stream s) { this.s = s; }

		public global::System.IO.Stream getStream() { return s; }

		public override void write(int b)
		{
			try { s.WriteByte((byte)b); }
			catch (global::System.IO.IOException e) { throw new IOException(e.Message, e); }
		}

		public override void write(sbyte[] b, int off, int len)
		{
			try { s.Write((byte[])(global::System.Array)b, off, len); }
			catch (global::System.IO.IOException e) { throw new IOException(e.Message, e); }
		}

		public override void flush() { s.Flush(); }
		public override void close() { s.Close(); }
	}
}
