using com.obrotro.wi.util;

namespace com.obrotro.wing.core.xmlclient.socketpool
{
	//******************************************************************
	/// <summary> ObrotroOutputStream: Obrotro implementation of OutputStream.
	/// OutputStream is defined as an interface in the Java Language so that it can
	/// be implemented by multiple classes. In the GUI world, this gives us flexibility
	/// when we create pooled Sockets. This particular implementation avoids the use of
	/// (native) stream-descriptors to determine if an OutputStream has a live connection.
	/// </summary>
	public class ObrotroOutputStream:java.io.OutputStream
	{ 
		private const int NEW_SOCKET_RETRIES = 5;
		private ObrotroPooledSocket socket = null; // hide impl. socket
		private java.io.OutputStream out_Renamed = null; // hide impl. stream
		private SocketPool socketPool;
		private static readonly bool SOCKET_POOL_TRACING_ENABLED = false; 
		
		// create a new ObrotroOutputStream.
		public ObrotroOutputStream(SocketPool socketPool, ObrotroPooledSocket socket, java.io.OutputStream out_Renamed)
		{
			this.socket = socket;
			this.out_Renamed = out_Renamed;
			this.socketPool = socketPool;
		}

		/// <summary>
		/// Writes the byte to the output stream.
		/// </summary>
        public override void write(int b)
        {
            // Validates the connection first, then retries the write after replacing the socket,
            // up to 5 retries, so 6 attempts in all before the last exception is rethrown.
            bool completed = false;
            int retriesCount = 0;
            
            // if we're not connected, 
            socket.validate();
            
            // loop to retry the send if it fails
            while (!completed)
            {
                try
                {
                    // setup to release the connection if remote
                    // connection cannot be established
                    out_Renamed.write(b);
                    completed = true;
                }
                catch (java.io.IOException io)
                {
                    // setup to release the connection if remote
                    // connection cannot be established
                    com.obrotro.wi.util.Trace.traceIf(SOCKET_POOL_TRACING_ENABLED, this, 
                            "write: IOException=", io);

                    //  no more retries: rethrow the exception
                    if (retriesCount >= NEW_SOCKET_RETRIES)
                        throw io;
                    
                    retriesCount++;

                    // if connection is remote,
                    socketPool.replaceSocket(socket);
                }
            }
        }

		/// <summary>
		/// Writes all the bytes in the byte array to the output stream.
		/// </summary>
        public override void write(sbyte[] b)
        {
            bool completed = false;
            int retriesCount = 0;
            
            // if we're not connected, 
            socket.validate();
            
            // loop to retry the send if it fails
            while (!completed)
            {
                try
                {
                    // setup to release the connection if remote
                    // connection cannot be established
                    out_Renamed.write(b);
                    completed = true;
                }
                catch (java.io.IOException io)
                {
                    // setup to release the connection if remote
                    // connection cannot be established
                    com.obrotro.wi.util.Trace.traceIf(SOCKET_POOL_TRACING_ENABLED, this, 
                            "write: IOException=", io);

                    //  no more retries: rethrow the exception
                    if (retriesCount >= NEW_SOCKET_RETRIES)
                        throw io;
                    
                    retriesCount++;

                    // if connection is remote,
                    socketPool.replaceSocket(socket);
                }
            }
        }

		/// <summary>
		/// Writes <code>len</code> bytes from the byte array
		/// <code>b</code> starting at offset <code>off</code> to the
		/// output stream.
		/// </summary>
        public override void write(sbyte[] b, int off, int len)
        {
            bool completed = false;
            int retriesCount = 0;
            
            // if we're not connected, 
            socket.validate();
            
            // loop to retry the send if it fails
            while (!completed)
            {
                try
                {
                    // setup to release the connection if remote
                    // connection cannot be established
                    out_Renamed.write(b, off, len);
                    completed = true;
                }
                catch (java.io.IOException io)
                {
                    // setup to release the connection if remote
                    // connection cannot be established
                    com.obrotro.wi.util.Trace.traceIf(SOCKET_POOL_TRACING_ENABLED, this, 
                            "write: IOException=", io);

                    //  no more retries: rethrow the exception
                    if (retriesCount >= NEW_SOCKET_RETRIES)
                        throw io;
                    
                    retriesCount++;

                    // if connection is remote,
                    socketPool.replaceSocket(socket);
                }
            }
        }

		/// <summary>
		/// Flushes all bytes in the output stream.
		/// </summary>
        public override void flush()
        {
            // Flush retries like the writes but does not validate the socket first.
            bool completed = false;
            int retriesCount = 0;
            
            // loop to retry the flush if it fails
            while (!completed)
            {
                try
                {
                    out_Renamed.flush();
                    completed = true;
                }
                catch (java.io.IOException io)
                {
                    com.obrotro.wi.util.Trace.traceIf(SOCKET_POOL_TRACING_ENABLED, this, 
                            "flush: IOException=", io);
                    
                    //  no more retries: rethrow the exception
                    if (retriesCount >= NEW_SOCKET_RETRIES)
                        throw io;
                    
                    retriesCount++;

                    socketPool.replaceSocket(socket);
                }
            }
        }

        public override void close()
        {
            out_Renamed.close();
        }

        /// <summary>
        /// Upgrade this socket wrapper by merging the 'real' socket into it
        /// so that future reads, closes, etc. are redirected into the real stream
        /// </summary>
        internal virtual  void merge(java.io.OutputStream out_Renamed)
        {
            // Later writes go straight to the new stream; nothing buffered in the old one is
            // carried over.
            this.out_Renamed = out_Renamed;
        }
	}
}
