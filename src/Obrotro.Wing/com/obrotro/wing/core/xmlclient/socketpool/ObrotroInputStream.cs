using System;
using System.Runtime.CompilerServices;

namespace com.obrotro.wing.core.xmlclient.socketpool
{
	//******************************************************************
	/// <summary> ObrotroInputStream: Obrotro implementation of InputStream.
	/// InputStream is defined as an interface in the Java Language so that it can
	/// be implemented by multiple classes. In the GUI world, this gives us flexibility
	/// when we create pooled Sockets. This particular implementation avoids the use of
	/// (native) stream-descriptors to determine if an InputStream has a live connection.
	/// </summary>
	public class ObrotroInputStream:java.io.InputStream
	{
		private ObrotroPooledSocket socket = null; // hide impl. socket
		private java.io.BufferedInputStream in_Renamed = null; // hide impl. stream
		private const int N_NEW_SOCKET_RETRIES = 5; // # times we'll retry connecting 
		private SocketPool socketPool;
		private static readonly bool SOCKET_POOL_TRACING_ENABLED = false; 
		
		// create a new ObrotroInputStream.
		public ObrotroInputStream(SocketPool socketPool, ObrotroPooledSocket socket, java.io.InputStream in_Renamed)
		{
			this.socket = socket;
			// Buffering wraps whatever stream is passed in; merge replaces this buffer, so bytes
			// already buffered from the old stream are lost.
			this.in_Renamed = new java.io.BufferedInputStream(in_Renamed);
			this.socketPool = socketPool;
		}

		/// <summary>
		/// Reads a byte of data from the input stream.
		/// </summary>
		public override int read()
		{
		    int c = 0;
		    try
		    {
		        // On a read failure the pooled socket is replaced and a fresh IOException is
		        // raised, so the caller still sees the failure and the original cause is only
		        // traced.
		        c = in_Renamed.read();
		    }
            catch (java.io.IOException io)
		    {
                this.trace("read: IOException=", io);
		        socketPool.replaceSocket(socket);
		        throw new java.io.IOException();
		    }
		    return c;
		}

		/// <summary>
		/// Reads into an array of bytes 
		/// </summary>
		public override int read(sbyte[] b)
		{
		    int c = 0;
		    try
		    {
		        c = in_Renamed.read(b);
		    }
            catch (java.io.IOException io)
		    {
                this.trace("read: IOException=", io);
		        socketPool.replaceSocket(socket);
		        throw new java.io.IOException();
		    }
		    return c;
		}

		/// <summary>
		/// READ N BYTES
		/// Applications are encouraged to use this method to read as it will perform
		/// underlying buffering and performs the I/O operation on the physical stream
		/// only when necessary, amortizing the costs of I/O over the whole buffer.
		/// </summary>
		public override int read(sbyte[] b, int off, int len)
		{
		    int c = 0;
		    try
		    {
		        c = in_Renamed.read(b, off, len);
		    }
            catch (java.io.IOException io)
		    {
                this.trace("read: IOException=", io);
		        socketPool.replaceSocket(socket);
		        throw new java.io.IOException();
		    }
		    return c;
		}

		/// <summary>
		/// Skips <code>n</code> bytes of input.
		/// Skipping n bytes is different from reading because there is minimal
		/// allocation/deallocation going on. Applications that leverage the 
		/// API search method will find this useful.
		/// </summary>
		public override long skip(long n)
		{
			// Skip and available bypass the replace-on-failure handling used by the reads.
			return in_Renamed.skip(n);
		}

		/// <summary>
		/// Returns the number of bytes that can be read without blocking.
		/// </summary>
		public override int available()
		{
		    return in_Renamed.available();
		}

		/// <summary>
		/// When this Socket returns to the pool, release it 'correctly' by
		/// closing its underlying Socket (issue: should we do a soft close?)
		/// </summary>
		public override void close()
		{
			// release stream
			in_Renamed.close();
		}
		
		/// <summary>
		/// Marks the current position in this input stream.
		/// Defaults to doing nothing, but subclasses that override this method should
		/// make sure this method never throws an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void mark(int readlimit)
		{
		}

		/// <summary>
		/// Repositions this stream to the position at the time the
		/// <code>mark</code> method was last called on this
		/// input stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void reset()
		{
		    // Marking is not supported, so reset always fails.
		    throw new java.io.IOException();
		}

		/// <summary>
		/// Tests if this input stream supports the <code>mark</code>
		/// and <code>reset</code> methods.
		/// 
		/// The <code>markSupported</code> method of
		/// <code>InputStream</code> returns <code>false</code>.
		/// </summary>
		public override bool markSupported()
		{
			return false;
		}

        /// <summary>
        /// Before a pooled socket is used for a new request nothing should be waiting to be
        /// read; bytes left over (the end of an old reply, or a close by the server) mean the
        /// connection is stale, so the pool replaces the socket.
        /// </summary>
        internal virtual void validate()
        {
            bool stale;
            try
            {
                stale = in_Renamed.available() > 0;
            }
            catch (java.io.IOException io)
            {
                trace("validate: IOException=", io);
                stale = true;
            }
            if (stale)
            {
                socketPool.replaceSocket(socket);
            }
        }

        /// <summary>
        /// Upgrade this socket wrapper by merging the 'real' socket into it
        /// so that future reads, closes, etc. are redirected into the real stream
        /// </summary>
        internal virtual void merge(java.io.InputStream in_Renamed)
        {
            // Later reads come from the new stream only.
            this.in_Renamed = new java.io.BufferedInputStream(in_Renamed);
        }

		private void  trace(String message)
		{
		    com.obrotro.wi.util.Trace.traceIf(SOCKET_POOL_TRACING_ENABLED, this, message);
		}

		private void  trace(String message, Object extra)
		{
            com.obrotro.wi.util.Trace.traceIf(SOCKET_POOL_TRACING_ENABLED, this, message, extra);
		}
	}
}
