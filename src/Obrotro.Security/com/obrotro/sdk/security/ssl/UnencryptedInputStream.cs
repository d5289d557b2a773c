using System;
using System.IO;
using java.io;
using System.Security;
using com.obrotro.sslsdk.dotnet;
using com.obrotro.sdk.security.exceptions;
using Math = java.lang.Math;

#pragma warning disable 1591

namespace com.obrotro.sdk.security.ssl
{
	/// <summary>
	/// Gives Java callers the decrypted bytes from the .NET SSL stream.
	/// </summary>
	public class UnencryptedInputStream:InputStream
	{
		private Stream stream;
		
		public UnencryptedInputStream(System.IO.Stream stream):base()
		{
			this.stream = stream;
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override int read()
		{
			int result = 0;
			try
			{
				// ReadByte already returns -1 at end of stream, which matches the Java contract.
				result = stream.ReadByte();
			}
			catch (System.Exception e)
			{
				SslExceptionUtils.HandleDotNetException(e);
			}
			return result;
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override int read(sbyte[] data)
		{
			int result;
			result = read(data, 0, data.Length);
			return result;
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override int read(sbyte[] data, int off, int len)
		{
			int result = 0;
			try
			{
				// A temporary buffer is needed because .NET reads into byte[] while Java uses
				// sbyte[]; a buffer is allocated on every call.
				byte[] b1 = new byte[len];
				//read from the SSLStream into b1
				result = stream.Read(b1, 0, len);
				
				// need to convert from c# unsigned byte to java signed byte
				for (int i = 0; i < result; i++)
					data[off + i] = (sbyte) b1[i];
					
				// at the end of the stream c# returns 0
				// for Java we should return -1
				if (result == 0 && len > 0)
					result = - 1;
			}
			catch (System.Exception e)
			{
				SslExceptionUtils.HandleDotNetException(e);
			}
			return result;
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override int available()
		{
			// Always reports zero, so callers must not use it to tell whether data is waiting.
			int result = 0;
			return result;
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override void  close()
		{
			//close the SslStream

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
