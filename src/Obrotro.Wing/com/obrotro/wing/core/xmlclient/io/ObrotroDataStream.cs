namespace com.obrotro.wing.core.xmlclient.io {
    /// <summary>
    ///     Abstract class, which is the ancestor of both ObrotroHttpStream
    ///     and TCPDataStream.
    /// </summary>
    public abstract class ObrotroDataStream {
        /// <summary>
        ///     Output stream - provide by derived class 
        /// </summary>
        public HttpDataOutputStream @out;

        /// <summary>
        ///     Input stream - provided by derived class
        /// </summary>
        public HttpDataInputStream @in;


        // ////////////////////////////////////////////////////////////
        public abstract void close(bool bDestroyConnection);
    }
}
