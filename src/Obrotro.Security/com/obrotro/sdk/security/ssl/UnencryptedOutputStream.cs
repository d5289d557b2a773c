using System;
using System.IO;
using java.io;
using System.Resources;
using System.Security;
using com.obrotro.sslsdk.dotnet;
using com.obrotro.sdk.security.exceptions;
using Math = java.lang.Math;

#pragma warning disable 1591

namespace com.obrotro.sdk.security.ssl
{
	/// <summary> Implements a out stream to write data to the socket encrypted.</summary>
	public class UnencryptedOutputStream:OutputStream
	{
		/// <summary>
		/// Encrypts what Java callers write by passing it to the .NET SSL stream.
		/// </summary>
		private Stream stream;
		
		public UnencryptedOutputStream(System.IO.Stream stream):base()
		{
			this.stream = stream;
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override void  write(int b)
		{
			try
			{
				// The cast keeps the low eight bits, so for example 300 is written as 44, as Java
				// write(int) requires.
				stream.WriteByte((System.Byte) b);
			}
			catch (System.Exception e)
			{
				SslExceptionUtils.HandleDotNetException(e);
			}
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override void  write(sbyte[] b)
		{
			write(b, 0, b.Length);
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override void  write(sbyte[] b, int off, int len)
		{
			try
			{
				// The signed-to-unsigned copy keeps the bit pattern, so for example -1 is sent as
				// 255.
				byte[] b1 = new byte[len];
				
				// need to convert from Java signed byte to c# unsigned byte
				for (int i = 0; i < len; i++)
					b1[i] = (byte) b[off + i];
				//write the b1 to the SSLStream
				stream.Write(b1, 0, len);
			}
			catch (System.Exception e)
			{
				SslExceptionUtils.HandleDotNetException(e);
			}
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override void  flush()
		{
			try
			{
				stream.Flush();
			}
			catch (System.Exception e)
			{
				SslExceptionUtils.HandleDotNetException(e);
			}
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override void  close()
		{
			try
			{
				stream.Close();
			}
			catch (System.Exception e)
			{
				SslExceptionUtils.HandleDotNetException(e);
			}
		}
	}
}
