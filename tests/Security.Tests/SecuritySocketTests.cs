/*
 * Tests SocketFactory's TLS, relayed TLS and SOCKS5 sockets against loopback TestServer instances.
 * A self-signed certificate is trusted through TrustedRoot for each test's lifetime. Exchange
 * writes a string, reads back as many bytes as it wrote and closes the socket, so each check
 * compares an echo round trip. The SOCKS5 test also covers a target refused by the proxy's host
 * rule and a target port with no listener.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using com.obrotro.sdk.security;
using com.obrotro.sdk.security.exceptions;
using com.obrotro.sdk.security.ssl;
using TestSupport;
using Xunit;

namespace Security.Tests
{
	public class SecuritySocketTests : IDisposable
	{
		/// <summary>
		/// One certificate is shared by all tests, while the trust made from it is created and
		/// disposed per test instance.
		/// </summary>
		private static readonly X509Certificate2 Trusted = TrustedRoot.SelfSigned();
		private readonly TrustedRoot trust = new TrustedRoot(Trusted);

		public void Dispose()
		{
			trust.Dispose();
		}

		private static string Exchange(java.net.Socket socket, string text)
		{
			// Casting through Array reinterprets the byte[] as the sbyte[] the Java-style stream
			// takes, without a copy.
			sbyte[] data = (sbyte[])(Array)Encoding.ASCII.GetBytes(text);
			socket.getOutputStream().write(data);
			socket.getOutputStream().flush();
			sbyte[] back = new sbyte[data.Length];
			int n = 0;
			// Reads until the buffer is full or read returns 0 or less. A connection closed early
			// therefore returns fewer characters and fails the comparison.
			for (int k; n < back.Length && (k = socket.getInputStream().read(back, n, back.Length - n)) > 0; )
				n += k;
			socket.close();
			return Encoding.ASCII.GetString((byte[])(Array)back, 0, n);
		}

		[Fact]
		public void SslSocketExchangesBytesWithTlsServer()
		{
			using (TestServer echo = new TestServer(Trusted, false))
				Assert.Equal("hello", Exchange(SocketFactory.createSslSocket("localhost", echo.Port, new ConnectionModel()), "hello"));
		}

		[Fact]
		public void MultiplexedSslSocketReachesTheFinalHostThroughTheRelay()
		{
			// The relay is a TLS SOCKS5 server; the echo behind it is plain.
			using (TestServer echo = new TestServer(null, false))
			using (TestServer relay = new TestServer(Trusted, true))
				Assert.Equal("hello", Exchange(SocketFactory.createMultiplexedSslSocket("localhost", relay.Port, "localhost", echo.Port, new ConnectionModel()), "hello"));
		}

		[Fact]
		public void UntrustedCertificateIsRefusedWithItsCode()
		{
			// A fresh self-signed certificate, not the one made trusted, so the handshake must
			// fail validation.
			using (TestServer echo = new TestServer(TrustedRoot.SelfSigned(), false))
			{
				SslException e = Assert.Throws<SslException>(() => SocketFactory.createSslSocket("localhost", echo.Port, new ConnectionModel()));
				Assert.Equal("CERTIFICATE_NOT_TRUSTED", e.getErrorMessageCode());
			}
		}

		[Fact]
		public void Socks5ConnectsOrReportsTheRefusal()
		{
			// The port is taken and released at once, so nothing listens on it when the proxy
			// tries to connect.
			TcpListener unused = new TcpListener(IPAddress.Loopback, 0);
			unused.Start();
			int closedPort = ((IPEndPoint)unused.LocalEndpoint).Port;
			unused.Stop();
			using (TestServer echo = new TestServer(null, false))
			using (TestServer proxy = new TestServer(null, true))
			{
				Assert.Equal("hello", Exchange(SocketFactory.createSocks5Socket("localhost", proxy.Port, "localhost", echo.Port), "hello"));

				// TestServer answers reply code 2 for any host other than localhost, which the
				// client must report as a policy violation naming host and port.
				Socks5RedirectionException policy = Assert.Throws<Socks5RedirectionException>(() => SocketFactory.createSocks5Socket("localhost", proxy.Port, "elsewhere.invalid", 80));
				Assert.True(policy.isPolicyViolation());
				Assert.Contains("elsewhere.invalid:80", policy.getMessage());

				Socks5Exception refused = Assert.Throws<Socks5Exception>(() => SocketFactory.createSocks5Socket("localhost", proxy.Port, "localhost", closedPort));
				// Code 5 is what TestServer sends when its own connect to the target throws.
				Assert.Equal(Socks5Exception.CONNECTION_REFUSED, refused.getError());
				Assert.Equal("The SOCKS5 connection failed (error 5).", refused.getMessage());
			}
		}
	}
}
