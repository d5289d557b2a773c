namespace com.obrotro.wing.core.xmlclient.io {

    using System;


    /// <summary>
    ///     This class encapsulates network based input.  It makes a
    ///     sequence of read requests and returns the data it receives
    ///     as the input provided.
    /// 
    ///     This is based on code from the WingXML standalone client sample.
    /// </summary>
    public class DotNetXmlInputStream : java.io.InputStream {
        /// <summary>
        /// Set once the wrapped stream reports its end; every read after that returns -1 without
        /// calling it again.
        /// </summary>
        private bool endOfStream;

        // Buffer for network input 
        private System.IO.Stream @in;

        
        /// <summary>
        ///     Constructor - encapsulates the supplied network input stream
        /// </summary>
        public DotNetXmlInputStream(System.IO.Stream @in) {
            this.@in = @in;
            this.endOfStream = false;
        }

        // ////////////////////////////////////////////////////////////
        //
        // java.io.InputStream implementation
        // 
        /// <summary>
        ///     Returns the next byte from the network stream
        /// </summary>
        public override int read() {
            if (this.endOfStream == true) {
                return -1;
            }

            // Stream.ReadByte already returns 0..255, or -1 at the end, as InputStream.read
            // expects.
            int ret = this.@in.ReadByte();

            if (ret < 0)    {
                ret = -1;
                this.endOfStream = true;
            }

            return ret;
        }


        /// <summary>
        ///     Returns multiple bytes from the network stream
        ///     into the specified buffer
        /// </summary>
        public override int read(System.SByte[] b, int off, int len) {
            if (this.endOfStream == true) {
                return -1;
            }

            // The CLR lets an sbyte[] be viewed as byte[] through System.Array, so the caller's
            // buffer is filled in place with no copy.
            int ret = this.@in.Read((System.Byte[])(System.Array)b, off, len);
           
            // Stream.Read signals the end with 0, while InputStream signals it with -1.
            if (ret <= 0) {
                ret = -1;
                this.endOfStream = true;
            }

            return ret;
        }


        /// <summary>
        /// Closes the wrapped stream as well.
        /// </summary>
        public override void close() {
          this.@in.Close();
        }
    }
}
