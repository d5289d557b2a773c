namespace com.obrotro.wing.core.xmlclient.io {
    using System;
    using com.ms.vjsharp.cor;
    using com.obrotro.wing.core.xmlclient.types;
    using com.obrotro.wi.util;
    
    
    /// <summary>
    ///     This class encapsulates network based input.  It makes a
    ///     sequence of read requests and returns the data it receives
    ///     as the input provided.
    /// 
    ///     This is based on code from the WingXML standalone client sample.
    /// </summary>
    public class CharlotteXmlInputStream : java.io.InputStream {
        /// <summary>
        /// Never assigned in this class, so it keeps the default false and the trace call below
        /// stays silent unless it is set elsewhere.
        /// </summary>
        private static readonly bool NETWORK_TRACING_ENABLED;
        
        /// <summary>
        ///     Current block of input read in from the network
        /// </summary>
        [JavaFlags(0)]
        public System.SByte[] xmlChunk;
        
        /// <summary>
        ///     Length of the above data block
        /// </summary>
        [JavaFlags(0)]
        public int xmlChunkLength;
        
        /// <summary>
        ///     Buffer for network input
        /// </summary>
        [JavaFlags(0)]
        public HttpDataInputStream @in;

        /// <summary>
        ///     Pointer to the current offset into the input buffer
        /// </summary>
        [JavaFlags(0)]
        public int offset;

        /// <summary>
        ///     Flag indicating that the end of the stream has been reached
        /// </summary>
        [JavaFlags(0)]
        public bool endOfStream;
        
        /// <summary>
        ///     Constructor - encapsulates the supplied network input stream
        /// </summary>
        public CharlotteXmlInputStream(HttpDataInputStream @in) {
            this.@in = @in;
            endOfStream = false;
        }
        
        // ////////////////////////////////////////////////////////////
        //
        // java.io.InputStream implementation
        // 
        /// <summary>
        ///     Returns the next byte from the network stream
        /// </summary>
        public override int read() {
            // if data is not available from server return -1
            if (!this.isDataAvailable()) {
                return -1;
            }

            // Masking with 255 maps the signed byte to 0..255, so a data byte of -1 comes out as
            // 255 and only end of data returns -1.
            return (this.xmlChunk[this.offset++] & 255);
        }
        
        /// <summary>
        ///     Returns multiple bytes from the network stream
        ///     into the specified buffer
        /// </summary>
        public override int read(SByte[] b, int off, int len) {
            // if data is not available from server return -1
            if (!this.isDataAvailable()) {
                return -1;
            }

            // A read returns at most what is left of the current chunk and never spans two chunks,
            // so callers must loop until they get -1.
            int available = this.xmlChunk.Length - this.offset;
            int count = len <= available ? len : available;

            System.Array.Copy(((System.Array)(this.xmlChunk)), this.offset, ((System.Array)(b)), off, count);
            this.offset += count;

            return count;
        }

        // ////////////////////////////////////////////////////////////
        private bool isDataAvailable() {
            // Once readNextChunk has returned null, later reads return -1 without touching the
            // network again.
            if (this.endOfStream == true) {
                return false;
            } else if ((this.xmlChunk == null) || (this.offset >= this.xmlChunkLength)) {
                // more chunks to read from server
                try {
                    // Fetch only when there is no chunk yet or the current one is used up.
                    // readNextChunk never returns an empty array, so a new chunk always has data.
                    this.xmlChunk = this.@in.readNextChunk();
                } catch (WireException e) {
                    Trace.traceIf(NETWORK_TRACING_ENABLED, this, "read: exception=", e);

                    // A wire error reads as end of data, but endOfStream stays false, so the next
                    // read asks the server again.
                    return false;
                }

                if (this.xmlChunk == null) {
                    this.endOfStream = true;

                    return false;
                }

                this.xmlChunkLength = this.xmlChunk.Length;
                this.offset = 0;
            }

            return true;
        }
    }
}
