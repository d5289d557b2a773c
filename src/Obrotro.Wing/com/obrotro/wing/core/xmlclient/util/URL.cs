using System;
using com.obrotro.wing.util;

namespace com.obrotro.wing.core.xmlclient.util {
    
	/// <summary>
	/// Holds a URL with transport, host, port and path; it is checked and normalised on
	/// construction.
	/// </summary>
	public class URL {
		private const string TRANSPORT_HOST_SEPARATOR = "://";	// platform-specific, not externalized
		private string transport;
		private string host;
		private int port;
		private string path;
    	
		/// <summary>
		/// Create a URL from the specified arguments.
		/// </summary>
		/// <param name="transport">The transport (one of "http", "https", or "ssl").</param>
		/// <param name="host">The host.</param>
		public URL(string transport, string host) : this(transport, host, 0, "") {
		}

		/// <summary>
		/// Create a URL from the specified arguments.
		/// </summary>
		/// <param name="transport">The transport (one of "http", "https", or "ssl").</param>
		/// <param name="host">The host.</param>
		/// <param name="path">The path.</param>
		public URL(string transport, string host, string path) : this(transport, host, 0, path) {
		}

		/// <summary>
		/// Create a URL from the specified arguments.
		/// </summary>
		/// <param name="transport">The transport (one of "http", "https", or "ssl").</param>
		/// <param name="host">The host.</param>
		/// <param name="port">The port.</param>
		public URL(string transport, string host, int port) : this(transport, host, port, "") {
		}

		/// <summary>
		/// Create a URL from the specified arguments.
		/// </summary>
		/// <param name="transport">The transport (one of "http", "https", or "ssl").</param>
		/// <param name="host">The host.</param>
		/// <param name="port">The port.</param>
		/// <param name="path">The path.</param>
		public URL(string transport, string host, int port, string path) {
			this.transport = transport;
			this.host = host;
			this.port = port;
			this.path = path;
			checkAttributes();
		}


		/// <summary>
		/// Validation rules: the port must not be negative; the transport must be http, https or
		/// ssl in any case; the host must be non-empty and contain no "/" or ":".
		/// </summary>
		private void checkAttributes() {
			if (port < 0) {
				throw new UriFormatException("invalid port: " + port);
			}

			if (transport == null) {
				throw new UriFormatException("bad protocol");
			}
			
			if (transport.ToLower().Equals("http") || transport.ToLower().Equals("https") 
				|| transport.ToLower().Equals("ssl")) {				
				// Port 0 means the default: 80 for http, 443 for https and ssl.
				if (port == 0) {
					if (transport.ToLower().Equals("http"))
						port = 80;
					else
						port = 443;
				}
			} else {
				throw new UriFormatException("bad protocol");
			}
			
			if (host == null || host.Length <= 0 || host.IndexOf("/") != -1 || host.IndexOf(":") != -1) {
				throw new UriFormatException("bad host");
			}
			
			// A null path becomes empty and one leading "/" is removed, because ToString adds it
			// back. For example, "/a/b" becomes "a/b".
			if (path == null) {
				path = "";
			} else if (path.StartsWith("/")) {
				// strip leading '/'
				if (path.Length > 1) {
					path = path.Substring(1);
				} else {
					path = "";
				}
			}
		}

		public override string ToString() {
			return transport + TRANSPORT_HOST_SEPARATOR + host + ":" + port + "/" + path;
		}

		public string getTransport() {
			return transport;
		}
		
		public string getHost() {
			return host;
		}
		
		public int getPort() {
			return port;
		}
		
		public string getPath() {
			return path;
		}
	}
}
