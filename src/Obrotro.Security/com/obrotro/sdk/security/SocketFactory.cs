using System;
using System.IO;
using java.io;
using java.net;
using com.obrotro.sdk.security.socks;
using com.obrotro.sdk.security.ssl;
using com.obrotro.sdk.security.exceptions;
using Math = java.lang.Math;

#pragma warning disable 1591

namespace com.obrotro.sdk.security
{
	/// <summary>
	/// Static helpers that build plain, SOCKS5 and SSL sockets and stack them; the private
	/// constructor prevents instances.
	/// </summary>
	public class SocketFactory
	{
		private SocketFactory() 
		{
		}

		/// <exception cref=" java.io.IOException">
		/// </exception>
		public static void  destroySocket(Socket socket)
		{
			socket.close();
		}
		
		/// <exception cref=" java.net.UnknownHostException">
		/// </exception>
		/// <exception cref=" java.io.IOException">
		/// </exception>
		public static Socket createSocket(System.String host, int port)
		{
			Socket socket = new Socket(host, port);
			return socket;
		}
		
		/// <exception cref=" java.net.UnknownHostException">
		/// </exception>
		/// <exception cref=" java.io.IOException">
		/// </exception>
		/// <exception cref=" com.obrotro.sdk.security.exceptions.Socks5Exception">
		/// </exception>
		public static Socket createSocks5Socket(System.String proxyHost, int proxyPort, System.String finalHost, int finalPort)
		{
			Socket socket = new Socks5Socket(proxyHost, proxyPort, finalHost, finalPort);
			return socket;
		}
		
		/// <exception cref=" java.net.UnknownHostException">
		/// </exception>
		/// <exception cref=" java.io.IOException">
		/// </exception>
		/// <exception cref=" com.obrotro.sdk.security.exceptions.SslException">
		/// </exception>
		public static Socket createSslSocket(System.String host, int port, ConnectionModel model)
		{
			if (host == null || model == null)
			{
				throw new java.lang.IllegalArgumentException();
			}
			
			// The host name is written into the caller's model as the common name, so the model is
			// changed by this call and keeps that name afterwards.
			model.setCommonName(host);
			
			Socket socket = createSslSocket(createSocket(host, port), model);
			
			return socket;
		}
		
		/// <exception cref=" java.net.UnknownHostException">
		/// </exception>
		/// <exception cref=" java.io.IOException">
		/// </exception>
		/// <exception cref=" com.obrotro.sdk.security.exceptions.Socks5Exception">
		/// </exception>
		/// <exception cref=" com.obrotro.sdk.security.exceptions.SslException">
		/// </exception>
		public static Socket createMultiplexedSslSocket(System.String relayHost, int relayPort, System.String finalHost, int finalPort, ConnectionModel model)
		{
			// Order matters: SSL is set up with the relay first, then SOCKS5 runs inside that
			// encrypted link, so the relay sees the final host only after encryption. The model's
			// common name becomes relayHost.
			Socket socket = createSocks5Socket(createSslSocket(relayHost, relayPort, model), finalHost, finalPort);
			return socket;
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		/// <exception cref=" com.obrotro.sdk.security.exceptions.Socks5Exception">
		/// </exception>
		public static Socket createSocks5Socket(Socket proxy, System.String finalHost, int finalPort)
		{
			Socket socket = new Socks5Socket(proxy, finalHost, finalPort);
			return socket;
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		/// <exception cref=" com.obrotro.sdk.security.exceptions.SslException">
		/// </exception>
		public static Socket createSslSocket(Socket server, ConnectionModel model)
		{
			// Rejects null before anything is wrapped; the underlying socket is not opened or
			// closed here.
			if (server == null || model == null)
			{
				throw new java.lang.IllegalArgumentException();
			}
			
			Socket socket = new SslSocket(server, model);
			
			return socket;
		}
		
		/// <exception cref=" java.io.IOException">
		/// </exception>
		/// <exception cref=" com.obrotro.sdk.security.exceptions.Socks5Exception">
		/// </exception>
		/// <exception cref=" com.obrotro.sdk.security.exceptions.SslException">
		/// </exception>
		public static Socket createMultiplexedSslSocket(Socket relay, System.String finalHost, int finalPort, ConnectionModel model)
		{
			// Same layering as the host-based overload, but the caller owns the already connected
			// relay socket and the model's common name is left unchanged.
			Socket socket = createSocks5Socket(createSslSocket(relay, model), finalHost, finalPort);
			return socket;
		}
	}
}
