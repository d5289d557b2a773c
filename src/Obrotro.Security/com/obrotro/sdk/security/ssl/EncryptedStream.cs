using System;
using System.IO;
using java.io;
using com.obrotro.sslsdk.dotnet;
using Math = java.lang.Math;
using UnsupportedOperationException = java.lang.UnsupportedOperationException;

#pragma warning disable 1591

namespace com.obrotro.sdk.security.ssl
{
	/// <summary> Implements a .NET stream over the streams of the underlying
	/// Java socket.  Through the use of the underlying SSL interface,
	/// allows the SSL protocol to remain in the .NET performance end
	/// and not in the Java byte code end.  This is opaque to the
	/// user of the class.</summary>
	public class EncryptedStream:System.IO.Stream
	{
		/// <summary>
		/// The raw socket streams; the SSL toolkit reads and writes the encrypted bytes through
		/// this adapter.
		/// </summary>
		private InputStream @is;
		private OutputStream os;
		
		public EncryptedStream(InputStream @is, OutputStream os)
		{
			this.@is = @is;
			this.os = os;
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override int Read(byte[] buffer, int offset, int count)
		{
			sbyte[] sBuffer = new sbyte[count];
			// Reads into a buffer of exactly count bytes, so it never returns more than the caller
			// asked for.
			int result = @is.read(sBuffer);
			for (int i = 0; i < result; i++)
			{
				buffer[offset + i] = (byte) sBuffer[i];
			}
			// Java end of stream (-1) becomes .NET end of stream (0).
			return result == - 1?0:result;
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override void  Write(byte[] buffer, int offset, int count)
		{
			sbyte[] writeBuff = new sbyte[count];
			for (int i = 0; i < count; i++)
			{
				writeBuff[i] = (sbyte) buffer[offset + i];
			}
			// The copy has exactly count bytes, so writing it whole sends only the requested
			// slice.
			os.write(writeBuff);
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override void  Flush()
		{
			os.flush();
		}

		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override void  Close()
		{
			// The output stream is closed even if closing the input stream throws.
			try
			{
				@is.close();
			}
			finally
			{
				os.close();
			}
		}
		
		public override bool CanRead
		{
			get
			{
				return true;
			}
		}
		
		public override bool CanWrite
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The data is a one-way network stream, so seeking, length and position are not supported
		/// and throw.
		/// </summary>
		public override bool CanSeek
		{
			get
			{
				return false; //Unsupported operation
			}
		}
		
        public override long Seek(long offset, SeekOrigin origin)
		{
            throw new UnsupportedOperationException();
		}
		public override void  SetLength(long length)
		{
			throw new UnsupportedOperationException(); //Unsupported operation
		}
		public override long Length
		{
			get
			{
				throw new UnsupportedOperationException(); //Unsupported operation
			}
		}
		public override long Position
		{
			get
			{
				throw new UnsupportedOperationException(); //Unsupported operation
			}
			set
			{
				throw new UnsupportedOperationException(); //Unsupported operation
			}
		}
	}
}
