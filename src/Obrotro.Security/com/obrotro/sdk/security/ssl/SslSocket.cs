using System;
using System.IO;
using java.io;
using java.net;
using com.obrotro.sslsdk.dotnet;
using System.Security;
using com.obrotro.sdk.security.socks;
using SocketFlags = System.Net.Sockets.SocketFlags;
using SocketOptionLevel = System.Net.Sockets.SocketOptionLevel;
using SocketOptionName = System.Net.Sockets.SocketOptionName;
using com.obrotro.sdk.security.exceptions;

#pragma warning disable 1591

namespace com.obrotro.sdk.security.ssl
{
	/// <summary> Implements a SSL client socket.  Through the use of
	/// the underlying SSL interface and the Encrypted Stream class,
	/// allows the SSL protocol to remain in the .NET performance end
	/// and not in the Java byte code end.  This is opaque to the
	/// user of the class.</summary>
	public class SslSocket:Socket
	{
		/// <summary>
		/// The underlying socket; address, port and option calls go to it, and it is always closed
		/// last.
		/// </summary>
		public Socket impl;
		public System.IO.Stream stream;
		public InputStream uis;
		public OutputStream uos;
		
		/// <summary>
		/// The SSL layer is set up on the underlying socket's streams during construction; any
		/// failure is turned into SslException or IOException, so a partly built instance is never
		/// returned.
		/// </summary>
		public SslSocket(Socket underlying, ConnectionModel connectionModel):base()
		{
			impl = null;
			uis = null;
			uos = null;
			stream = null;
			
			try
			{
				impl = underlying;
				
				//Create a .NET SslSocket object by calling the .Net Factory (Which creates the .Net SDK SSLStream object)
				stream =  com.obrotro.sslsdk.dotnet.SocketFactory.CreateSslSocket(new EncryptedStream(underlying.getInputStream(),underlying.getOutputStream()), connectionModel.getDotNetConnectionModel());
				
				//Create an Input Stream from the SSLStream
				uis = new UnencryptedInputStream(stream);
				//Create an Output Stream from the SSLStream
				uos = new UnencryptedOutputStream(stream);
			}
			catch (System.Exception e)
			{
				SslExceptionUtils.HandleDotNetException(e);
			}
			return ;
		}

		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override InputStream getInputStream()
		{
			return (uis);
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override OutputStream getOutputStream()
		{
			return (uos);
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public override void  close()
		{
			// The SSL stream is closed first so it can finish its shutdown over the link; the
			// finally makes sure the underlying socket is closed even if that step throws.
			try
			{
				stream.Close();
			}
			catch (System.Exception e)
			{
				SslExceptionUtils.HandleDotNetException(e);
			}
			finally
			{
				impl.close();
			}
		}
		
		public override InetAddress getInetAddress()
		{
			return impl.getInetAddress();
		}
		
		public override InetAddress getLocalAddress()
		{
			return impl.getLocalAddress();
		}
		
		public override int getPort()
		{
			return impl.getPort();
		}
		
		public override int getLocalPort()
		{
			return impl.getLocalPort();
		}
		
		/// <exception cref=" java.net.SocketException">
		/// </exception>
		public override void  setTcpNoDelay(bool on)
		{
			// Socket options are set on the underlying TCP socket, because the SSL layer has no
			// socket of its own.
			impl.setTcpNoDelay(on);
		}
		
		/// <exception cref=" java.net.SocketException">
		/// </exception>
		public override bool getTcpNoDelay()
		{
			return impl.getTcpNoDelay();
		}
		
		/// <exception cref=" java.net.SocketException">
		/// </exception>
		public override void  setSoLinger(bool on, int val)
		{
			impl.setSoLinger(on, val);
		}
		
		/// <exception cref=" java.net.SocketException">
		/// </exception>
		public override int getSoLinger()
		{
			return impl.getSoLinger();
		}
		
		/// <exception cref=" java.net.SocketException">
		/// </exception>
		public override void  setSoTimeout(int timeout)
		{
			impl.setSoTimeout(timeout);
		}
		
		/// <exception cref=" java.net.SocketException">
		/// </exception>
		public override int getSoTimeout()
		{
			return impl.getSoTimeout();
		}
		
		public override System.String ToString()
		{
			return impl.ToString();
		}
	}
}
