using System;
using java.lang;
using com.obrotro.wi.util;
using com.obrotro.sdk.security;
using com.obrotro.sdk.security.ssl;
using com.obrotro.sdk.security.exceptions;
using com.obrotro.wing.util;

namespace com.obrotro.wing.core.xmlclient.socketpool
{
	///	<summary>
	///	This class is used to get sockets. It can either return sockets to be used
	///	from a cache, (and will return them to the cache) or to create a
	///	disposable socket
	///	</summary>
	public class SocketFactory
	{
		///	<summary>
		///	Flag to indicate if the cache is to be used or not
		///	</summary>
		bool socketPooling = false;

		///	<summary>
		///	The resource bundle to get the log statments from
		///	</summary>
		private const string RESBUNDLE = "xmlclient_strings";
  
		/** Cache for sockets */
		private SocketPool socketPool;

		/** A local binding address for sockets */
		private static java.net.InetAddress localAddr;
		private static int localPort;

		/** store details about the client machine */
		private StaticEnvironmentAdaptor env = null;

		/** timeout in millis for the socket when reading */
		private int socketTimeoutMillis = 0;

		/// <summary>
		/// Create a simple Socket.  This inspects for a local address to bind to, which normally
		/// is not set.  The port value of 0 means to allocate any local address.  
		/// </summary>
		/// <param name="host"></param>
		/// <param name="port"></param>
		/// <returns></returns>
		public static java.net.Socket createLocalSocket(java.net.InetAddress host, int port) {
			// The timeout set here is overwritten by callers that apply their configured timeout
			// afterwards.
			java.net.Socket socket = null;
			// localAddr is null unless something assigns it; the static constructor sets it to
			// null, so the plain constructor is the usual path.
			if (null == localAddr) {
				socket = new java.net.Socket(host, port);
			} else {
				socket = new java.net.Socket(host, port, localAddr, localPort);
			}
			// Default read timeout of 60000 ms (one minute) for sockets made outside the pool.
			int timeoutmillis = 60000;
			socket.setSoTimeout(timeoutmillis);
			return socket;
		}

		/// <summary>
		/// Create a simple Socket.  Delegates to createLocalSocket(InetAddress ...).  
		/// </summary>
		/// <param name="host"></param>
		/// <param name="port"></param>
		/// <returns></returns>
		public static java.net.Socket createLocalSocket(System.String host, int port) {
			// Resolves the host name before connecting; an unresolvable name fails here rather
			// than at connect time.
			return SocketFactory.createLocalSocket(java.net.InetAddress.getByName(host), port);
		}

		///	<summary>
		///	Create a new socket factory instance
		///	</summary>
		public SocketFactory(SocketIoConfig ioConfig, StaticEnvironmentAdaptor env)
		{
			this.env = env;
			// The pool is only created when pooling is enabled, so socketPool stays null otherwise
			// and must not be dereferenced.
			if (ioConfig.getSocketPooling()) {
				socketPool = new SocketPool(this, ioConfig.getNumberOfPooledSockets(), (int)ioConfig.getSocketTimeoutMillis());
				socketPooling = true;
			}
			// The long timeout is narrowed to int; values above int range would wrap.
			socketTimeoutMillis = (int)ioConfig.getSocketTimeoutMillis();
		}

		public virtual bool isSocketPoolingEnabled()
		{
			alive();
			return socketPooling;
		}

		public virtual void destroySocket(java.net.Socket socket)
			
		{
			alive();
			// Pooled sockets must go back through the pool so its out counts stay right; any other
			// socket is just closed.
			if (socket is ObrotroPooledSocket)
			{
				socketPool.destroySocket((ObrotroPooledSocket) socket);
			}
			else
			{
				socket.close();
			}
		}

		///	<summary>
		///	Create a normal socket using the socket factory
		///	</summary>
		/// <param name="host">
		///	host to connect to
		/// </param>
		/// <param name="port">
		///	port on host to connect to
		/// </param>
		/// <returns>
		///	socket connected socket returned
		///	</returns>
		public virtual java.net.Socket createSocket(System.String host, int port)
			
		{
			alive();

			java.net.Socket clientSocket = null;
			if (socketPooling)
			{
				// request one from the pool
				clientSocket = socketPool.getSocket(host, port);
				// A reused socket with unread input would hand stale reply bytes to the next
				// request, so it is replaced in place before use.
				if (clientSocket.getInputStream().available() != 0)
				{
					//socket inconsistent - there's something waiting on the input stream
					//that we haven't consumed (shouldn't be possible if we are to use the
					//socket again)- replace it    
					socketPool.replaceSocket((ObrotroPooledSocket) clientSocket);
				}
			}
			else
			{
				// just create a socket
				clientSocket = createLocalSocket(host, port);
			}
			
			// set socket timeout
			if (null != clientSocket)
				clientSocket.setSoTimeout(socketTimeoutMillis);
			
			// Returns null only if the underlying creation returned null; the timeout is applied
			// only to non-null sockets.
			return clientSocket;	
		}

		///	<summary>
		///	Create a SSL socket using the socket factory
		///	</summary>
		/// <param name="host">
		///	host to connect to
		/// </param>
		/// <param name="port">
		///	port on host to connect to
		/// </param>
		/// <param name="model">
		///	connection model used to make the socket
		/// </param>
		/// <returns>
		///	socket SSL socket
		///	</returns>
		public virtual java.net.Socket createSslSocket(System.String host, int port, ConnectionModel model)
			
		{
			alive();

			java.net.Socket clientSocket = null;
			if (socketPooling)
			{
				// request one from the pool
				clientSocket = socketPool.getSslSocket(host, port, model);
			}
			else
			{
				// just create a socket
				clientSocket = com.obrotro.sdk.security.SocketFactory.createSslSocket(host, port, model);
			}

			// set socket timeout
			if (null != clientSocket)
				clientSocket.setSoTimeout(socketTimeoutMillis);
			
			return clientSocket;
		}

		///	<summary>
		///	Create a Multiplexed SSL socket using the socket factory
		///	</summary>
		/// <param name="relayHost">
		///	host to connect to for the Relay connection
		/// </param>
		///	<param name="relayPort">
		///	port on host to connect to for the Relay connection
		/// </param>
		/// <param name="finalHost">
		///	host to connect to for the actual connection
		/// </param>
		///	<param name="finalPort">
		///	port on host to connect to for the actual connection
		/// </param>
		/// <param name="model">
		///	connection model used to make the socket
		/// </param>
		/// <returns>
		///	socket Multiplexed Socket
		///	</returns>
		public virtual java.net.Socket createMultiplexedSslSocket(System.String relayHost, int relayPort, System.String finalHost, int finalPort, ConnectionModel model)
			
		{
			alive();

			java.net.Socket clientSocket = null;
			if (socketPooling)
			{
				// request one from the pool
				clientSocket = socketPool.getMultiplexedSslSocket(relayHost, relayPort, finalHost, finalPort, model);
			}
			else
			{
				// just create a socket
				clientSocket = com.obrotro.sdk.security.SocketFactory.createMultiplexedSslSocket(relayHost, relayPort, finalHost, finalPort, model);
			}
			
			// set socket timeout
			if (null != clientSocket)
				clientSocket.setSoTimeout(socketTimeoutMillis);
			
			return clientSocket;
		}

		public virtual void log(MessageType type, System.String key, object arg1, Throwable t)
		{
			// This logger wrapper is the one responsible for ensuring they
			// will get produced in the correct languages
			Logger logger = env.getDiagnosticLogger();
			// Wraps the message as a localizable string so the logger resolves it against the
			// resource bundle in the client's language.
			logger.log(type, new LocalizableString(env.getResourceBundleFactory(RESBUNDLE), key, new object[] { arg1 }), t);
		}

		public virtual void dispose()
		{
			// Safe to call twice: the second call finds socketPool null and does nothing.
			if (null != socketPool) {
				socketPool.dispose();
				socketPool = null;
			}
		}

		private bool isAlive()
		{
			// Disposal is detected only when pooling was enabled; a non-pooling factory always
			// reports itself alive.
			return ! (socketPooling && socketPool == null);
		}

		private void alive()
		{
			if (! isAlive())
				throw new java.lang.IllegalStateException("SocketFactory used after disposal");
		}

		public virtual Object MemberwiseClone()
		{
			// The result of this clone call is discarded; base.MemberwiseClone supplies the
			// returned copy.
			Object clone = com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}


		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		static SocketFactory()
		{
			localAddr = null;
			localPort = 0;
		}
	}
}
