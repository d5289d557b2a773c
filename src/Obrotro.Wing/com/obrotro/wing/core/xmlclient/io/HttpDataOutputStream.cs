namespace com.obrotro.wing.core.xmlclient.io {
    using System;
    using com.ms.vjsharp.cor;
    using com.obrotro.wi.util;
    using com.obrotro.wing.core.xmlclient.types;
    using java.io;
    using com.obrotro.sdk.security.exceptions;



    /// <summary>
    ///     Abstraction of OutputStream that understands HTTP chunking
    /// 
    ///     This is based on code from the WingXML standalone client sample.
    /// </summary>
    public class HttpDataOutputStream {
        [JavaFlags(0)]
        public java.io.OutputStream @out;

        // Set until the first write to the stream has been attempted
        private bool bFirstWrite  =  true;

        // Object maintains a buffer of bytes for output
        private System.SByte[] buffer;
        /// <summary>
        /// Count of bytes written to buffer but not yet sent.
        /// </summary>
        private int bufferPos;

        private const int defaultInitialBufferSize  =  1024;

        public HttpDataOutputStream(java.io.OutputStream @out) {
            this.buffer    =  new System.SByte[defaultInitialBufferSize];
            this.bufferPos =  0;
            this.@out      =  @out;
        }
         
        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        public virtual void flush() {
            try {
                // Sends everything buffered in one write.
                this.@out.write((System.SByte[])buffer, 0, bufferPos);
            } catch(com.obrotro.sdk.security.exceptions.SslException sslE) {
                if (Trace.enabled("Network")) {
                    Trace.trace(this, "flush: exception=", sslE);
                }

                // Only a failure on the first write carries the SSL error code and inserts. Later
                // ones become a plain ServerWriteError.
                if(this.bFirstWrite) {
                    WireException we = new WireException("SslErrorGeneralError");
                    we.initCause(sslE);
                    we.setRootCauseId(sslE.getErrorMessageCode());
                    we.setRootCauseArgs(sslE.getErrorMessageInserts());
                    throw we;
                } else {
                    throw new WireException("ServerWriteError",
                            sslE.getLocalizedMessage());
                }
            } catch(java.io.IOException ioe) {
                if (Trace.enabled("Network")) {
                    Trace.trace(this, "flush: exception=", ioe);
                }
                throw new WireException("ServerWriteError",
                        ioe.getLocalizedMessage());
            } finally {
                this.bFirstWrite = false;
            }

            // Reached only after a successful write. If the write throws, the pending bytes stay
            // in the buffer.
            this.bufferPos = 0;
        }

        // Write array to the stream (into stream buffer)
        public virtual void writeArray(System.SByte[] b) {
            this.checkBuffer(b.Length);
            // BlockCopy counts bytes rather than element types, so it copies the same whether b is
            // really sbyte[] or byte[].
            System.Buffer.BlockCopy(b, 0, buffer, bufferPos, b.Length); // b may be a byte[] seen as sbyte[]
            bufferPos += b.Length;
        }

        public virtual void writeAsciiString(string s) {
            System.SByte[] data;
            try {
                // Falls back to the platform default encoding only if no ASCII converter exists.
                data = com.ms.vjsharp.lang.StringImpl.getBytes(s, "ASCII");
            } catch (java.io.UnsupportedEncodingException e) {
                // in case there is no ASCII converter,
                // use the default
                data = com.ms.vjsharp.lang.StringImpl.getBytes(s);
            }
            this.writeArray(data);
        }

        // Check the buffer have at least len available bytes
        private void checkBuffer(int len) {
            if ((this.buffer.Length - this.bufferPos) < len) {
                // Doubles until the free space fits. With a buffer of 1024, 1000 bytes pending and
                // len 3000, the size goes to 2048 (1048 free) and then 4096 (3096 free). Only the
                // pending bytes are copied across.
                int minSize = (this.buffer.Length * 2);
                while ((minSize - this.bufferPos) < len) {
                    minSize *= 2;
                }
                System.SByte[] newbuf = new System.SByte[minSize];
                System.Array.Copy(((System.Array)(this.buffer)), 0, ((System.Array)(newbuf)), 0, this.bufferPos);
                this.buffer = newbuf;
            }
        }
    }
}
