// Stand-in for the farm's XML service: one client connection. HTTP/1.1 with keep-alive (bodies by
// Content-Length or chunked, 100 Continue, Basic authorization), optionally inside TLS; a
// connection that opens with a SOCKS5 greeting is relayed (as the SSL relay does inside its
// tunnel) to the loopback host and port it names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace StandIn.Farm
{
	public sealed class HttpConnection
	{
		private const int MAX_BODY = 1 << 20;
		private readonly FarmService service;
		private readonly TcpClient client;
		private readonly X509Certificate2 certificate;
		private Stream stream;
		private readonly byte[] buffer = new byte[8192];
		private int position, length;

		public HttpConnection(FarmService service, TcpClient client, X509Certificate2 certificate)
		{
			this.service = service;
			this.client = client;
			this.certificate = certificate;
		}

		public void Serve()
		{
			using (client)
			{
				try
				{
					stream = client.GetStream();
					if (certificate != null)
					{
						SslStream ssl = new SslStream(stream);
						ssl.AuthenticateAsServer(certificate, false, SslProtocols.Tls12 | SslProtocols.Tls11 | SslProtocols.Tls, false);
						stream = ssl;
					}
					if (peek() == 5)
					{
						relay();
					}
					else
					{
						while (request())
						{
						}
					}
				}
				catch (Exception e) when (e is IOException || e is AuthenticationException || e is SocketException || e is ObjectDisposedException)
				{
					// the client went away
				}
			}
		}

		/// <summary>
		/// Answers one request; false when the connection is to be closed.
		/// </summary>
		private bool request()
		{
			string line = readLine();
			while (line == "")
			{
				line = readLine();
			}
			if (line == null)
			{
				return false;
			}
			string[] parts = line.Split(' ');
			Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			for (string h = readLine(); !string.IsNullOrEmpty(h); h = readLine())
			{
				int colon = h.IndexOf(':');
				if (colon > 0)
				{
					headers[h.Substring(0, colon).Trim()] = h.Substring(colon + 1).Trim();
				}
			}
			if (parts.Length != 3 || !parts[2].StartsWith("HTTP/1."))
			{
				return reply(400, "Bad Request", null, null, false);
			}
			string value;
			if (headers.TryGetValue("Expect", out value) && Farm.same(value, "100-continue"))
			{
				write("HTTP/1.1 100 Continue\r\n\r\n");
			}
			byte[] body;
			int contentLength;
			if (headers.TryGetValue("Transfer-Encoding", out value) && Farm.same(value, "chunked"))
			{
				body = readChunked();
			}
			else if (headers.TryGetValue("Content-Length", out value) && int.TryParse(value, out contentLength) && contentLength >= 0)
			{
				if (contentLength > MAX_BODY)
				{
					return reply(413, "Request Entity Too Large", null, null, false);
				}
				body = read(contentLength);
			}
			else if (parts[0] == "POST")
			{
				return reply(411, "Length Required", null, null, false);
			}
			else
			{
				body = new byte[0];
			}
			bool keepAlive = headers.TryGetValue("Connection", out value) ? !Farm.same(value, "close") : parts[2] == "HTTP/1.1";
			if (parts[0] != "POST")
			{
				return reply(405, "Method Not Allowed", "Allow: POST\r\n", null, false);
			}
			byte[] answer;
			try
			{
				answer = service.Answer(parts[1], body, basic(headers));
			}
			catch (AuthenticationRequired)
			{
				return reply(401, "Unauthorized", "WWW-Authenticate: Basic realm=\"" + service.Farm.Data.Name + "\"\r\n", null, keepAlive);
			}
			if (answer == null)
			{
				return reply(404, "Not Found", null, null, false);
			}
			return reply(200, "OK", "Content-Type: text/xml\r\n", answer, keepAlive);
		}

		/// <summary>
		/// The user and password of an Authorization (or X-Authorization) Basic header, or null.
		/// </summary>
		private static string[] basic(Dictionary<string, string> headers)
		{
			string value;
			if (!headers.TryGetValue("Authorization", out value) && !headers.TryGetValue("X-Authorization", out value))
			{
				return null;
			}
			if (!value.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
			{
				return null;
			}
			try
			{
				string pair = Encoding.UTF8.GetString(Convert.FromBase64String(value.Substring(6).Trim()));
				int colon = pair.IndexOf(':');
				return colon < 0 ? null : new string[] { pair.Substring(0, colon), pair.Substring(colon + 1) };
			}
			catch (FormatException)
			{
				return null;
			}
		}

		private bool reply(int status, string reason, string headers, byte[] body, bool keepAlive)
		{
			body = body ?? new byte[0];
			write("HTTP/1.1 " + status + " " + reason + "\r\n" + headers + "Content-Length: " + body.Length + "\r\n"
				+ "Connection: " + (keepAlive ? "Keep-Alive" : "close") + "\r\n\r\n");
			stream.Write(body, 0, body.Length);
			stream.Flush();
			return keepAlive;
		}

		/// <summary>
		/// SOCKS5 without authentication, CONNECT only, to a loopback address; then bytes both ways.
		/// </summary>
		private void relay()
		{
			read(1);
			read(read(1)[0]);
			stream.Write(new byte[] { 5, 0 }, 0, 2);
			byte[] head = read(4);
			string host;
			switch (head[3])
			{
				case 1: host = new IPAddress(read(4)).ToString(); break;
				case 3: host = Encoding.ASCII.GetString(read(read(1)[0])); break;
				case 4: host = new IPAddress(read(16)).ToString(); break;
				default: socksReply(8); return;
			}
			byte[] port = read(2);
			IPAddress address;
			if (head[1] != 1)
			{
				socksReply(7);
				return;
			}
			if (!(host == "localhost" || (IPAddress.TryParse(host, out address) && IPAddress.IsLoopback(address))))
			{
				socksReply(2);
				return;
			}
			using (TcpClient target = new TcpClient())
			{
				try
				{
					target.Connect(host == "localhost" ? IPAddress.Loopback : IPAddress.Parse(host), port[0] << 8 | port[1]);
				}
				catch (SocketException)
				{
					socksReply(5);
					return;
				}
				socksReply(0);
				NetworkStream to = target.GetStream();
				to.Write(buffer, position, length - position);
				Thread back = new Thread(() => copy(to, stream)) { IsBackground = true };
				back.Start();
				copy(stream, to);
				target.Client.Shutdown(SocketShutdown.Send);
				back.Join();
			}
		}

		private void socksReply(byte code)
		{
			stream.Write(new byte[] { 5, code, 0, 1, 0, 0, 0, 0, 0, 0 }, 0, 10);
			stream.Flush();
		}

		private static void copy(Stream from, Stream to)
		{
			try
			{
				byte[] chunk = new byte[8192];
				int n;
				while ((n = from.Read(chunk, 0, chunk.Length)) > 0)
				{
					to.Write(chunk, 0, n);
					to.Flush();
				}
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException)
			{
				// one side closed
			}
		}

		private byte[] readChunked()
		{
			MemoryStream body = new MemoryStream();
			while (true)
			{
				string size = readLine();
				int n = size == null ? -1 : Convert.ToInt32(size.Split(';')[0].Trim(), 16);
				if (n < 0 || body.Length + n > MAX_BODY)
				{
					throw new IOException("bad chunk");
				}
				if (n == 0)
				{
					while (!string.IsNullOrEmpty(readLine()))
					{
					}
					return body.ToArray();
				}
				body.Write(read(n), 0, n);
				readLine();
			}
		}

		private void write(string text)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			stream.Write(bytes, 0, bytes.Length);
		}

		private int peek()
		{
			if (position == length)
			{
				position = 0;
				length = stream.Read(buffer, 0, buffer.Length);
				if (length <= 0)
				{
					length = 0;
					return -1;
				}
			}
			return buffer[position];
		}

		/// <summary>
		/// A line without its CR LF, or null at the end of the stream.
		/// </summary>
		private string readLine()
		{
			StringBuilder line = new StringBuilder();
			int b;
			while ((b = peek()) >= 0)
			{
				position++;
				if (b == '\n')
				{
					return line.ToString().TrimEnd('\r');
				}
				line.Append((char) b);
			}
			return line.Length > 0 ? line.ToString() : null;
		}

		private byte[] read(int count)
		{
			byte[] bytes = new byte[count];
			for (int i = 0; i < count; )
			{
				if (peek() < 0)
				{
					throw new EndOfStreamException();
				}
				int n = Math.Min(count - i, length - position);
				Array.Copy(buffer, position, bytes, i, n);
				position += n;
				i += n;
			}
			return bytes;
		}
	}
}
