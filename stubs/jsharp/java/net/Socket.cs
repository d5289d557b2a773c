// Stand-in for the J# runtime (vjslib): java.net.Socket and InetAddress over System.Net.
namespace java.net
{
	public class InetAddress
	{
		private readonly System.Net.IPAddress address;
		private readonly string hostName;

		internal InetAddress(System.Net.IPAddress address, string hostName)
		{
			this.address = address;
			this.hostName = hostName;
		}

		internal System.Net.IPAddress ToIPAddress() { return address; }

		/// <summary>A literal address as it is, else the host's first IPv4 address (any, if it has none).</summary>
		public static InetAddress getByName(string host)
		{
			if (host == null || host.Length == 0)
				host = "localhost";
			System.Net.IPAddress ip;
			if (System.Net.IPAddress.TryParse(host, out ip))
				return new InetAddress(ip, null);
			try
			{
				System.Net.IPAddress[] all = System.Net.Dns.GetHostAddresses(host);
				foreach (System.Net.IPAddress a in all)
					if (a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
						return new InetAddress(a, host);
				if (all.Length > 0)
					return new InetAddress(all[0], host);
			}
			catch (System.Net.Sockets.SocketException)
			{
			}
			catch (System.ArgumentException)
			{
			}
			throw new UnknownHostException(host);
		}

		public static InetAddress getLocalHost() { return getByName(System.Net.Dns.GetHostName()); }

		/// <summary>
		/// IPv6 addresses come out compressed, such as ::1, where Java writes every group, as in
		/// 0:0:0:0:0:0:0:1.
		/// </summary>
		public string getHostAddress() { return address.ToString(); }

		public string getHostName()
		{
			if (hostName != null)
				return hostName;
			try { return System.Net.Dns.GetHostEntry(address).HostName; }
			catch (System.Exception) { return address.ToString(); }
		}

		public override bool Equals(object o) { return o is InetAddress && ((InetAddress)o).address.Equals(address); }
		public override int GetHashCode() { return address.GetHashCode(); }
		public override string ToString() { return (hostName ?? "") + "/" + address; }
	}

	/// <summary>A TCP client socket; connects in the constructor as Java's does.</summary>
	public class Socket
	{
		private readonly System.Net.Sockets.TcpClient client;
		private java.io.InputStream input;
		private java.io.OutputStream output;

		public Socket() { client = new System.Net.Sockets.TcpClient(); }
		public Socket(string host, int port) : this() { connect(InetAddress.getByName(host), port, 0); }
		public Socket(InetAddress address, int port) : this() { connect(address, port, 0); }
		public Socket(string host, int port, InetAddress localAddr, int localPort) : this(InetAddress.getByName(host), port, localAddr, localPort) { }

		/// <summary>Binds to the local address and port (0: any) before connecting.</summary>
		public Socket(InetAddress address, int port, InetAddress localAddr, int localPort) : this()
		{
			client.Client.Bind(new System.Net.IPEndPoint(localAddr == null ? System.Net.IPAddress.Any : localAddr.ToIPAddress(), localPort));
			connect(address, port, 0);
		}

		/// <summary>Connects within the timeout in milliseconds (0: the system's own).</summary>
		public void connect(InetAddress address, int port, int timeout)
		{
			try
			{
				System.IAsyncResult r = client.BeginConnect(address.ToIPAddress(), port, null, null);
				if (timeout > 0 && !r.AsyncWaitHandle.WaitOne(timeout))
				{
					client.Close();
					throw new SocketTimeoutException("connect timed out");
				}
				client.EndConnect(r);
			}
			catch (System.Net.Sockets.SocketException e)
			{
				throw new ConnectException(e.Message + " (" + address.getHostAddress() + ":" + port + ")");
			}
			catch (System.ObjectDisposedException)
			{
				throw new SocketTimeoutException("connect timed out");
			}
		}

		public virtual java.io.InputStream getInputStream()
		{
			// Before a connection is made, GetStream throws InvalidOperationException, both here
			// and in getOutputStream, where Java throws SocketException.
			if (input == null)
				input = new SocketInputStream(client.GetStream());
			return input;
		}

		public virtual java.io.OutputStream getOutputStream()
		{
			if (output == null)
				output = new java.io.DotNetOutputStream(client.GetStream());
			return output;
		}

		public virtual void setSoTimeout(int timeout) { client.ReceiveTimeout = timeout; }
		public virtual int getSoTimeout() { return client.ReceiveTimeout; }
		public virtual void setTcpNoDelay(bool on) { client.NoDelay = on; }
		public virtual bool getTcpNoDelay() { return client.NoDelay; }

		/// <summary>Linger time in seconds when on; getSoLinger is -1 when off.</summary>
		public virtual void setSoLinger(bool on, int linger) { client.LingerState = new System.Net.Sockets.LingerOption(on, linger); }
		public virtual int getSoLinger() { return client.LingerState.Enabled ? client.LingerState.LingerTime : -1; }
		/// <summary>
		/// On an unconnected socket, this and getPort throw, where Java gives null and 0. Once
		/// connected, the address comes back without the host name it was reached by, so
		/// getHostName looks the name up again and ToString begins with "/", unlike Java.
		/// </summary>
		public virtual InetAddress getInetAddress() { return new InetAddress(((System.Net.IPEndPoint)client.Client.RemoteEndPoint).Address, null); }
		public virtual int getPort() { return ((System.Net.IPEndPoint)client.Client.RemoteEndPoint).Port; }
		/// <summary>
		/// On an unbound socket this throws, where Java gives -1.
		/// </summary>
		public virtual int getLocalPort() { return ((System.Net.IPEndPoint)client.Client.LocalEndPoint).Port; }
		public virtual InetAddress getLocalAddress() { return new InetAddress(((System.Net.IPEndPoint)client.Client.LocalEndPoint).Address, null); }
		public virtual void close() { client.Close(); }

		/// <summary>A read past the receive timeout throws SocketTimeoutException, as in Java.</summary>
		private sealed class SocketInputStream : java.io.DotNetInputStream
		{
			internal SocketInputStream(System.IO.Stream s) : base(s) { }

			public override int read(sbyte[] b, int off, int len)
			{
				try { return base.read(b, off, len); }
				catch (java.io.IOException e) { throw Translate(e); }
			}

			public override int read()
			{
				try { return base.read(); }
				catch (java.io.IOException e) { throw Translate(e); }
			}

			private static java.io.IOException Translate(java.io.IOException e)
			{
				System.Net.Sockets.SocketException se = e.InnerException == null ? null : e.InnerException.InnerException as System.Net.Sockets.SocketException;
				if (se != null && se.SocketErrorCode == System.Net.Sockets.SocketError.TimedOut)
					return new SocketTimeoutException("Read timed out");
				return e;
			}
		}
	}

	public class SocketTimeoutException : java.io.InterruptedIOException
	{
		public SocketTimeoutException(string message) : base(message) { }
	}
}
