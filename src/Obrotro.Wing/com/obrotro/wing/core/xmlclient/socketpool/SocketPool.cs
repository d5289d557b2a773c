using System;
using java.net;
using java.io;
using java.util;
using java.lang;
using Trace = com.obrotro.wi.util.Trace;
using com.obrotro.sdk.security;
using com.obrotro.sdk.security.ssl;
using com.obrotro.sdk.security.exceptions;

namespace com.obrotro.wing.core.xmlclient.socketpool
{
	///<summary>
	/// The SocketPool is a central repository from
	/// where a SocketFactory can get sockets.
	///
	/// Sockets may either be created and returned back to
	/// the pool for reuse or the may be created for one short
	/// lifecycle and then destroyed.
	///
	/// The pool is optional and it is the decision of the 
	/// SocketFactory to use one or not
	///</summary>
	public class SocketPool
	{
		///<summary>
		/// minimum number of sockets in pool as defined 
		/// in the deployment descriptor
		///</summary>
		public int minimumPool = 0;

	    ///<summary>
		/// the pool contains a set of (SocketKey,Socket) which is the authoritative
		/// essence of the pool
		///</summary>
		private Pooltable socketsReady = new Pooltable(100, (float) 0.5);
		
		///<summary>
		/// a social memory containing (Socket,SocketKey) pairs telling us 
		/// which sockets are checked out
		///</summary>
		public Hashtable socketsOut = new Hashtable(100, (float) 0.5);
	    
		///<summary>
		/// the pool's demand and time diagnostics
		///</summary>
		private SocketPoolManager manager = null;
  
		///<summary>
		/// the socket factory to create proper sockets for the pool
		///</summary>
		private SocketFactory factory = null;
    
		/// <summary>
		/// Whether to include the socket pool event in the tracing
		/// </summary>
		static readonly bool SOCKET_POOL_TRACING_ENABLED;

		private int socketTimeoutMillis;
    
		/// <summary>
		/// minPooledSockets becomes the floor the manager grows each key towards; constructing the
		/// pool also starts the manager thread.
		/// </summary>
		public SocketPool(SocketFactory factory, int minPooledSockets, int socketTimeoutMillis)
		{
			this.factory = factory;
			this.minimumPool = minPooledSockets;
			this.manager = new SocketPoolManager(this);
			this.socketTimeoutMillis = socketTimeoutMillis;
		}

	    ///<summary>
		/// get a server socket from the pool interface
		/// for the given host and port
		///
		/// @param host the IP address the socket is connected to
		/// @param port the port the socket is connected to
		///</summary>
		public virtual java.net.Socket getSocket(String host, int port)
			
		{			
			alive(); // verify not been disposed
			trace("getSocket: host=" + host + ", port=" + port);
			return getSocketFromKey(new SocketKey(host, port));
		}

		public virtual java.net.Socket getSslSocket(String host, int port, ConnectionModel model)
			
		{
			// verify not been disposed
			alive();
			trace("getSslSocket: host=" + host + ", port=" + port + ", model=" + model);
			return getSocketFromKey(new SslSocketKey(host, port, model));
		}

		public virtual java.net.Socket getMultiplexedSslSocket(String relay, int relayPort, String host, int port, ConnectionModel model)
			
		{
			alive(); // verify not been disposed
			trace("getMultiplexedSslSocket: Request for mpx socket to " + host + ":" + port +
				" via " + relay  + ":" + relayPort + ", model=" + model);
			return getSocketFromKey(new MultiplexedSslSocketKey(relay, relayPort, host, port, model));
		}


	    ///<summary>
		/// the application should call this to return the socket for reuse
		/// It is the responsiblity to ensure that the socket is not corrupted 
		/// or the IO streams closed before it is returned back to the pool.
		///</summary>
		public virtual void returnSocket(ObrotroPooledSocket returned)
			
		{
			alive(); // verify not been disposed
			trace("returnSocket: " + returned);
			lock(this) 
			{
				// Only a socket recorded as checked out can go back; an unknown socket is killed
				// rather than pooled.
				SocketKey returnedKey = (SocketKey) socketsOut.remove(returned);
				if (returnedKey != null)
				{
					// decrement the socket out records in the pool
					this.manager.recordOut(returnedKey, - 1);
					trace("returnSocket: Socket being returned to the pool has key " + returnedKey);
					this.socketsReady.put(returnedKey, returned);
					// increment the socket pooled records in the pool
					this.manager.recordPooled(returnedKey, 1);
				}
				else
				{
					trace("returnSocket: Failed to identify key for socket " + returned);
					returned.kill();
				}
			}
		}
	    
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void replaceSocket(ObrotroPooledSocket socket)
			
		{
			alive(); // verify not been disposed
			trace("replaceSocket: " + socket);

			if (socket == null)
				throw new java.lang.IllegalArgumentException("socket cannot be null");

			// Uses the key the socket was checked out under so the replacement connects to the
			// same endpoint and type.
			SocketKey key = (SocketKey) socketsOut.get(socket);
			try
			{
				trace("replaceSocket: Destroying socket from replace");
				socket.kill();
			}
			catch (IOException ioe)
			{
				trace("replaceSocket: Swallowing IOException=", ioe);
				// ignore
			}

			java.net.Socket newsocket = null;
			try
			{
				// The killed socket object is kept and given the new connection via merge, so
				// callers holding it continue to use it.
				newsocket = createSocketFromKey(key);
				socket.merge(newsocket);        
			}
			catch (Socks5Exception s5e)
			{
				trace("replaceSocket: Socks5Exception=", s5e);
				// Security, proxy and name errors are all reported as a plain IOException.
				throw new IOException();
			}
			catch(SslException sexc)
			{
				trace("replaceSocket: SslException=", sexc);
				throw new IOException();
			}
			catch(UnknownHostException she)
			{
				trace("replaceSocket: UnknownHostException=", she);
				throw new IOException();
			}
		}

		/// <summary>
		/// Internal method to get a socket AND ensure that we take it from the pool and mark it
		/// as out before giving it to the user.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		java.net.Socket getSocketFromKey(SocketKey key) 
			 
		{
			java.net.Socket socket = null;
			lock(this) 
			{
				// get a socket for this host:port
				socket = (java.net.Socket) socketsReady.remove(key);
				if (socket != null) {
					// remove the stats from the manager
					this.manager.recordPooled(key, - 1);

					// if a socket for host:port was retrieved successully
					// record it as out in the pool
					socketsOut.put(socket, key);
					// increment the socket out records in the pool
					this.manager.recordOut(key, 1);
				}
			}
			    
			// A new socket is connected outside the lock so slow connects do not block other pool
			// users.
			if (socket == null) 
			{
				trace("getSocketFromKey: No socket available in pool " + key);
				// no socket was available so create a new one
				socket = new ObrotroPooledSocket(this, this.createSocketFromKey(key), key);
				trace("getSocketFromKey: Created brand new socket " + socket);
				lock(this) 
				{
					// record it as checked out
					socketsOut.put(socket, key);
					// increment the socket out records in the pool
					this.manager.recordOut(key, 1);
				}
			}
			((ObrotroPooledSocket) socket).validate();
			trace("getSocketFromKey: got " + socket + " with key " + key);
			
			return socket;
		}

		/// <summary>
		/// Internal method to get a socket from a socket key 
		/// no additional checks or actions taken on socket only socket retrieval
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		java.net.Socket createSocketFromKey(SocketKey key) 
			 
		{
			alive();
			if (key == null)
				throw new java.lang.IllegalArgumentException("key cannot be null");
			java.net.Socket newSocket = null;
			
			// The multiplexed check must come before the SSL check, since a multiplexed key is
			// also tested as an SSL key.
			if (key is MultiplexedSslSocketKey)
			{
				newSocket = com.obrotro.sdk.security.SocketFactory.createMultiplexedSslSocket(((MultiplexedSslSocketKey)key).proxy,
					((MultiplexedSslSocketKey)key).proxyPort, ((MultiplexedSslSocketKey)key).host, ((MultiplexedSslSocketKey)key).port, ((MultiplexedSslSocketKey)key).model);
			}
			else if(key is SslSocketKey)
			{
				newSocket = com.obrotro.sdk.security.SocketFactory.createSslSocket(((SslSocketKey)key).host, ((SslSocketKey)key).port, ((SslSocketKey)key).model);
			}
			else
			{
				newSocket = SocketFactory.createLocalSocket(key.host, key.port);
			}
			if (newSocket != null)
			{
				trace("createSocketFromKey: New socket created for " + key);
				// set timeout on socket
				newSocket.setSoTimeout(socketTimeoutMillis);
			}
			else
				trace("createSocketFromKey: Could not create new socket for " + key);
			return newSocket;
		}
	            
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void destroySocket(ObrotroPooledSocket socket) 
			
		{
			alive(); // verify not been disposed
			trace("destroySocket: " + socket);
			if (socket == null)
				throw new java.lang.IllegalArgumentException("socket cannot be null");
			// If the socket was not checked out the key is null and recordOut throws before the
			// socket is killed.
			SocketKey key = (SocketKey) socketsOut.remove(socket);
			// decrement the socket out records in the pool
			this.manager.recordOut(key, - 1);
			socket.kill();
			trace("destroySocket: Socket key was" + key);
		}

		public virtual void grow(SocketKey key, int number)
		{
			alive();
			if (key == null) {
				throw new java.lang.IllegalArgumentException("key cannot be null");
			}

			trace("grow: The pool needs to grow by " + number + " for " + key);
			// simply put more objects into the pool!
			for (int i = 0; i < number; i ++) 
			{
				try {
					ObrotroPooledSocket socket = new ObrotroPooledSocket(this, this.createSocketFromKey(key), key);
					lock(this)
					{
						socketsReady.put(key, socket);
						// increment the socket pooled records in the manager
						manager.recordPooled(key, 1);
					}
				} 
				catch (System.Exception ioe) {
					trace("grow: Swallowing Throwable=", com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ioe));
					// throw it away and move on to the next one
				}
			}
		}


		public virtual void shrink(SocketKey key, int number)
		{
			alive();
			if (key == null) {
				throw new java.lang.IllegalArgumentException("key cannot be null");
			}
			trace("shrink: The pool needs to shrink by " + number + " for " + key);
			ObrotroPooledSocket socket;
			for (int i = 0; i < number; i ++) 
			{
				lock(this) 
				{
					// remove an object from the pool
					socket = (ObrotroPooledSocket) socketsReady.remove(key);
					if (socket != null) 
					{					
						try 
						{
							trace("shrink: Destroying socket for pool shrink for " + key);
							socket.kill();
						}
						catch (IOException ioe) 
						{
							trace("shrink: Swallowing IOException=", ioe);
							// throw it away and move on to the next one
						}
						// decrement the socket pooled records in the manager
						manager.recordPooled(key, - 1);
					}
					else 
					{
						// Stops early when no ready sockets remain for the key, so shrinking never
						// touches sockets that are checked out.
						break; // get out of loop as we need ones from the pool
					}
				}
			}
		}
		
		///<summary> Pass a log message to the parent factory </summary>		
		public virtual void log(MessageType type, System.String key, object arg1, Throwable t)
		{
			factory.log(type, key, arg1, t);
		}

		///<summary> Pass a trace message to the parent factory </summary>		
		private void trace(String message)
		{
			Trace.traceIf(SOCKET_POOL_TRACING_ENABLED, java.lang.Class.FromType(typeof(SocketPool)), message);
		}

		/// <summary>
		/// Trace may be take an object that should not be resolved if tracing is not enabled.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="extra"></param>
		private void trace(String message, Object extra) {
			Trace.traceIf(SOCKET_POOL_TRACING_ENABLED, java.lang.Class.FromType(typeof(SocketPool)), message, extra);
		}

		public virtual void dispose()
		{
			// Disposing the manager stops its thread, which shrinks all pooled sockets before
			// dispose returns.
			if (null != manager) {
				manager.dispose();
				manager = null;
			}
		}

		private bool isAlive()
		{
			// The pool is alive exactly while it holds a manager.
			return ! (null == manager);
		}

		private void alive()
		{
			if (! isAlive())
				throw new java.lang.IllegalStateException("SocketPool used after disposal");
		}

		public virtual Object MemberwiseClone()
		{
			Object clone = com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		static SocketPool()
		{
			SOCKET_POOL_TRACING_ENABLED = Trace.isTypeEnabled("SOCKET_POOL");
		}
	}
}
