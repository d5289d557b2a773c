using System;

namespace com.obrotro.wing.core.xmlclient.socketpool
{
	//******************************************************************
	/// <summary> ObrotroPooledSocket: Obrotro implementation of Socket
	/// </summary>
    public class ObrotroPooledSocket : java.net.Socket
    {

        private java.net.Socket impl;
        private ObrotroOutputStream out_Renamed;
        private ObrotroInputStream in_Renamed;
        private SocketPool socketPool;
        private SocketKey key;
        
        /// <summary>
        /// Leaves every field null; an instance built this way fails on any stream or address call.
        /// </summary>
        private ObrotroPooledSocket()
        {
            impl = null;
            out_Renamed = null;
            in_Renamed = null;
            key = null;
        }
        
        /// <summary>
        /// Constructs a new ObrotroPooledSocket
        /// </summary>
		public ObrotroPooledSocket(SocketPool socketPool, java.net.Socket sock, SocketKey key):base()
		{
			this.socketPool = socketPool;
			this.key = key;
			impl = sock;
			// The wrapping streams hold this socket so that a failed read or write can ask the
			// pool to replace it.
			out_Renamed = new ObrotroOutputStream(socketPool, this, impl.getOutputStream());
			in_Renamed = new ObrotroInputStream(socketPool, this, impl.getInputStream()); 
		}

        /// <summary>
		/// Returns the remote address to which this socket is connected.
		/// </summary>
		public override java.net.InetAddress getInetAddress()
		{
			return impl.getInetAddress();
		}

		/// <summary>
		/// Returns the local address to which this socket is bound.
		/// 
		/// If there is a security manager set, its <code>checkConnect</code> method
		/// is called with the local address and port as its arguments.
		/// This could result in a SecurityException.
		/// </summary>
		public override java.net.InetAddress getLocalAddress()
		{
			return impl.getLocalAddress();
		}

		/// <summary>
		/// Returns the remote port to which this socket is connected.
		/// </summary>
		public override int getPort()
		{
			return impl.getPort();
		}

		/// <summary>
		/// Returns the local port to which this socket is bound.
		/// </summary>
		public override int getLocalPort()
		{
			return impl.getLocalPort();
		}

		/// <summary>
		/// Disable/Enable TCP_NODELAY (disable/enable Nagle's algorithm).
		/// </summary>
		public override void  setTcpNoDelay(bool on)
		{
			impl.setTcpNoDelay(on);
		}
		
		/// <summary>
		/// Retrive setting for TCP_NODELAY.
		/// </summary>
		public override bool getTcpNoDelay()
		{
			return impl.getTcpNoDelay();
		}

		public override void  setSoLinger(bool on, int val)
		{
			impl.setSoLinger(on, val);
		}
		
		public override int getSoLinger()
		{
			return impl.getSoLinger();
		}

        /// <summary>
        /// Sets the read timeout
        /// </summary>
        /// <param name="timeout">Timeout in milliseconds for receive requests</param>
        public override void setSoTimeout(int timeout)
        {
            // sync with kill and do not allow to run concurrently
            lock (this)
            {
                impl.setSoTimeout(timeout);
            }
        }

        /// <returns> Read timeout in milliseconds
        /// </returns>
        public override int getSoTimeout()
        {
            // sync with kill and do not allow to run concurrently
            lock (this)
            {
                return impl.getSoTimeout();
            }
        }
		
		public override String ToString()
		{
			// The hash code tells apart wrappers that share the same key.
			return "ObrotroPooledSocket(" + this.GetHashCode() + // test identity
			":" + ((key != null)?key.ToString():"?") + ")";
		}
        
		/// <summary>
		/// Returns an input stream for this socket.
		/// </summary>
        public override java.io.InputStream getInputStream()
        {
            return in_Renamed;
        }

        /// <summary>
        /// Returns an output stream for this socket.
        /// </summary>
        public override java.io.OutputStream getOutputStream()
        {
            return out_Renamed;
        }

        /// <summary>
        /// Close will not close the underlying socket; it returns the socket
        /// to the socket pool.
        /// </summary>
        public override void close()
        {
            // sync with kill and do not allow to run concurrently
            lock (this)
            {
                // Close gives the socket back to the pool and leaves the connection open; kill is
                // what closes it.
                socketPool.returnSocket(this);
            }
        }

        /// <summary>
        /// Exposes the underlying socket to the socket pool so that the socket
        /// can be closed down in the event that it is unusable.
        /// </summary>
        internal virtual void kill()
        {
            // sync with merge and do not allow to run concurrently
            lock (this)
            {
                // Locked with merge so the pool never closes a socket while it is being swapped.
                impl.close();
            }
        }
        
         /// <summary>
        /// Upgrades this socket wrapper by merging a newly promoted SSL socket into it
        /// </summary>
        internal virtual void merge(java.net.Socket socket)
        {
            // sync with kill and do not allow to run concurrently
            lock (this)
            {
                // Swaps the underlying socket and points both wrapping streams at it, all under
                // one lock so no other locked call sees a half-swapped state.
                impl = socket;
                out_Renamed.merge(impl.getOutputStream());
                in_Renamed.merge(impl.getInputStream());
            }
        }

        internal virtual java.net.Socket strip()
        {
            // sync with kill and do not allow to run concurrently
            lock (this)
            {
                return impl;
            }
        }

        /// <summary>
        /// Verify that the client VM thinks that the socket is connected to a valid host
        /// compared to the timestamp of the last read. If it appears disconnected+stale,
        /// release the pool (as it may be contain corrupted sockets)
        /// </summary>
        internal virtual void validate()
        {
            in_Renamed.validate();
        }
    }
}
