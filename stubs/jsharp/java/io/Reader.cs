// Stand-in for the J# runtime (vjslib): java.io readers and writers.
namespace java.io
{
	public abstract class Reader
	{
		public abstract int read(char[] cbuf, int off, int len);

		public virtual int read()
		{
			char[] c = new char[1];
			return read(c, 0, 1) <= 0 ? -1 : c[0];
		}

		public virtual int read(char[] cbuf) { return read(cbuf, 0, cbuf.Length); }
		public virtual bool ready() { return false; }
		public virtual void close() { }
	}

	/// <summary>Decodes bytes with the named encoding (the machine's default when none is named).</summary>
	public class InputStreamReader : Reader
	{
		private readonly InputStream input;
		private System.Text.Decoder decoder;
		// UTF-16 ("Unicode") reads big-endian unless the stream starts with a little-endian mark.
		private bool bomPending;
		private readonly sbyte[] bytes = new sbyte[4096];
		private char[] chars = new char[0];
		private int charPos;

		public InputStreamReader(InputStream input) : this(input, System.Text.Encoding.Default) { }
		public InputStreamReader(InputStream input, string enc) : this(input, EncodingNames.Get(enc))
		{
			bomPending = enc != null && (enc.ToUpperInvariant() == "UTF-16" || enc.ToUpperInvariant() == "UNICODE");
		}

		private InputStreamReader(InputStream input, System.Text.Encoding encoding)
		{
			this.input = input;
			decoder = encoding.GetDecoder();
		}

		public override int read(char[] cbuf, int off, int len)
		{
			while (charPos >= chars.Length)
			{
				int n = input.read(bytes, 0, bytes.Length);
				if (n <= 0)
				{
					chars = new char[decoder.GetCharCount(new byte[0], 0, 0, true)];
					decoder.GetChars(new byte[0], 0, 0, chars, 0, true);
					charPos = 0;
					if (chars.Length == 0)
						return -1;
					break;
				}
				byte[] b = (byte[])(System.Array)bytes;
				int start = 0;
				if (bomPending)
				{
					bomPending = false;
					if (n >= 2 && b[0] == 0xFF && b[1] == 0xFE)
						decoder = new System.Text.UnicodeEncoding(false, false).GetDecoder();
					if (n >= 2 && (b[0] == 0xFF && b[1] == 0xFE || b[0] == 0xFE && b[1] == 0xFF))
						start = 2;
				}
				chars = new char[decoder.GetCharCount(b, start, n - start)];
				decoder.GetChars(b, start, n - start, chars, 0);
				charPos = 0;
			}
			int k = System.Math.Min(len, chars.Length - charPos);
			System.Array.Copy(chars, charPos, cbuf, off, k);
			charPos += k;
			return k;
		}

		public override bool ready() { return charPos < chars.Length || input.available() > 0; }
		public override void close() { input.close(); }
	}

	public class StringReader : Reader
	{
		private readonly string s;
		private int pos;

		public StringReader(string s) { this.s = s; }

		public override int read(char[] cbuf, int off, int len)
		{
			// At the end this gives -1 even when len is 0, where Java's StringReader gives 0.
			if (pos >= s.Length)
				return -1;
			int k = System.Math.Min(len, s.Length - pos);
			s.CopyTo(pos, cbuf, off, k);
			pos += k;
			return k;
		}

		public override bool ready() { return true; }
	}

	public class BufferedReader : Reader
	{
		private readonly Reader input;
		private readonly char[] buf = new char[8192];
		private int pos, count;
		private bool skipLF;

		public BufferedReader(Reader input) { this.input = input; }

		private bool Fill()
		{
			int n = input.read(buf, 0, buf.Length);
			pos = 0;
			count = n > 0 ? n : 0;
			return n > 0;
		}

		public override int read(char[] cbuf, int off, int len)
		{
			if (pos >= count && !Fill())
				return -1;
			int k = System.Math.Min(len, count - pos);
			System.Array.Copy(buf, pos, cbuf, off, k);
			pos += k;
			return k;
		}

		/// <summary>A line without its terminator (\n, \r or \r\n); null at the end.</summary>
		public virtual string readLine()
		{
			System.Text.StringBuilder sb = null;
			while (true)
			{
				if (pos >= count && !Fill())
					return sb == null ? null : sb.ToString();
				if (skipLF)
				{
					skipLF = false;
					if (buf[pos] == '\n')
					{
						pos++;
						continue;
					}
				}
				if (sb == null)
					sb = new System.Text.StringBuilder();
				char c = buf[pos++];
				if (c == '\n')
					return sb.ToString();
				if (c == '\r')
				{
					skipLF = true;
					return sb.ToString();
				}
				sb.Append(c);
			}
		}

		public override bool ready() { return pos < count || input.ready(); }
		public override void close() { input.close(); }
	}

	public abstract class Writer
	{
		public abstract void write(char[] cbuf, int off, int len);
		public virtual void write(string s) { write(s.ToCharArray(), 0, s.Length); }
		public virtual void write(string s, int off, int len) { write(s.ToCharArray(off, len), 0, len); }
		public virtual void flush() { }
		public virtual void close() { }
	}

	public class OutputStreamWriter : Writer
	{
		private readonly OutputStream output;
		private readonly System.Text.Encoder encoder;

		public OutputStreamWriter(OutputStream output) : this(output, System.Text.Encoding.Default) { }
		public OutputStreamWriter(OutputStream output, string enc) : this(output, EncodingNames.Get(enc)) { }

		private OutputStreamWriter(OutputStream output, System.Text.Encoding encoding)
		{
			this.output = output;
			encoder = encoding.GetEncoder();
		}

		public override void write(char[] cbuf, int off, int len)
		{
			byte[] b = new byte[encoder.GetByteCount(cbuf, off, len, false)];
			int n = encoder.GetBytes(cbuf, off, len, b, 0, false);
			output.write((sbyte[])(System.Array)b, 0, n);
		}

		public override void flush()
		{
			byte[] b = new byte[encoder.GetByteCount(new char[0], 0, 0, true)];
			int n = encoder.GetBytes(new char[0], 0, 0, b, 0, true);
			if (n > 0)
				output.write((sbyte[])(System.Array)b, 0, n);
			output.flush();
		}

		public override void close() { flush(); output.close(); }
	}

	public class StringWriter : Writer
	{
		private readonly java.lang.StringBuffer sb = new java.lang.StringBuffer();

		public override void write(char[] cbuf, int off, int len) { sb.append(cbuf, off, len); }
		public override void write(string s) { sb.append(s); }
		public virtual java.lang.StringBuffer getBuffer() { return sb; }
		public override string ToString() { return sb.ToString(); }
	}

	public class PrintWriter : Writer
	{
		private readonly Writer output;
		private readonly bool autoFlush;
		private bool error;

		public PrintWriter(Writer output, bool autoFlush) { this.output = output; this.autoFlush = autoFlush; }

		public override void write(char[] cbuf, int off, int len) { output.write(cbuf, off, len); }
		/// <summary>
		/// Java's PrintWriter catches write failures and only sets its error flag. Here print,
		/// println and write pass the writer's IOException on, and the flag is set only by the
		/// flush in checkError.
		/// </summary>
		public virtual void print(string s) { output.write(s ?? "null"); }
		public virtual void println() { output.write(java.lang.System.getProperty("line.separator")); if (autoFlush) output.flush(); }
		/// <summary>Flushes, and tells whether writing or flushing has failed.</summary>
		public virtual bool checkError()
		{
			try { output.flush(); }
			catch (IOException) { error = true; }
			return error;
		}
		public virtual void println(string s) { print(s); println(); }
		public override void flush() { output.flush(); }
		public override void close() { output.close(); }
	}

	public class PrintStream : OutputStream
	{
		private readonly System.IO.TextWriter writer;

		public PrintStream(System.IO.TextWriter writer) { this.writer = writer; }

		/// <summary>
		/// Each byte becomes a char with the same code, so bytes that encode one character together
		/// come out as several characters, where Java passes the raw bytes on.
		/// </summary>
		public override void write(int b) { writer.Write((char)(b & 0xff)); }
		public virtual void print(string s) { writer.Write(s ?? "null"); }

		public virtual void println() { print(System.Environment.NewLine); }
		public virtual void println(string s) { print(s); println(); }
		/// <summary>
		/// close is not overridden, so it does nothing and the writer stays open, unlike Java,
		/// which closes the underlying stream.
		/// </summary>
		public override void flush() { writer.Flush(); }
	}
}

namespace java.io
{
	public class FileReader : InputStreamReader
	{
		public FileReader(File file) : base(new FileInputStream(file)) { }
	}
}
