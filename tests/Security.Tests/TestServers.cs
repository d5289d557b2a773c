/*
 * Listens on an ephemeral loopback port, accepting on a background thread and serving each
 * connection on its own task. Serve optionally wraps the stream in server-side TLS 1.2. It then
 * either echoes byte by byte or runs a minimal SOCKS5 handshake and pipes both directions between
 * client and target. Dispose stops the listener; the accept loop then throws and ends quietly.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

namespace Security.Tests
{
	/// <summary>
	/// A loopback server for the tests: optionally TLS with the given certificate, then either a
	/// SOCKS5 proxy (no authentication, CONNECT only, to localhost/127.0.0.1 only) or an echo.
	/// </summary>
	public sealed class TestServer : IDisposable
	{
		private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		private readonly X509Certificate2 certificate;
		private readonly bool socks;

		public TestServer(X509Certificate2 certificate, bool socks)
		{
			this.certificate = certificate;
			this.socks = socks;
			listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}

		public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

		public void Dispose() { listener.Stop(); }

		private void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					Task.Run(() => Serve(client));
				}
			}
			catch (Exception) { }
		}

		private void Serve(TcpClient client)
		{
			using (client)
			{
				try
				{
					Stream s = client.GetStream();
					if (certificate != null)
					{
						SslStream ssl = new SslStream(s);
						ssl.AuthenticateAsServer(certificate, false, SslProtocols.Tls12, false);
						s = ssl;
					}
					if (!socks)
					{
						// A one-byte buffer sends each byte back as it arrives, so the client gets
						// its echo without the server waiting to fill a buffer.
						s.CopyTo(s, 1);
						return;
					}
					// The greeting is the version and the method count; the methods are read and
					// discarded, and 5,0 chooses no authentication.
					byte[] greeting = Read(s, 2);
					Read(s, greeting[1]);
					s.Write(new byte[] { 5, 0 }, 0, 2);
					// The request header is version, command, reserved, address type, then the
					// fifth byte read as a domain-name length.
					byte[] head = Read(s, 5);
					string host = System.Text.Encoding.ASCII.GetString(Read(s, head[4]));
					byte[] port = Read(s, 2);
					byte rep = 0;
					TcpClient target = null;
					if (host != "localhost" && host != "127.0.0.1")
						rep = 2;
					else
					{
						// The port is big-endian; bytes 0x1F and 0x90 give 8080.
						try { target = new TcpClient(host, (port[0] << 8) | port[1]); }
						catch (SocketException) { rep = 5; }
					}
					// Reply codes follow SOCKS5: 0 succeeded, 2 not allowed, 5 refused. The bound
					// address is always loopback with the requested port.
					s.Write(new byte[] { 5, rep, 0, 1, 127, 0, 0, 1, port[0], port[1] }, 0, 10);
					s.Flush();
					if (target == null)
						return;
					using (target)
					{
						Stream t = target.GetStream();
						// Upstream copying runs on a task and downstream on this thread. Waiting
						// for both keeps target open until each direction ends.
						Task up = Task.Run(() => s.CopyTo(t, 1));
						t.CopyTo(s, 1);
						up.Wait();
					}
				}
				catch (Exception) { }
			}
		}

		private static byte[] Read(Stream s, int n)
		{
			byte[] b = new byte[n];
			for (int i = 0; i < n; )
			{
				int k = s.Read(b, i, n - i);
				// A closed stream throws here; Serve catches it and drops the connection.
				if (k <= 0)
					throw new EndOfStreamException();
				i += k;
			}
			return b;
		}
	}
}
