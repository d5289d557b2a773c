namespace com.obrotro.wing.core.xmlclient.io {
    using System;
    using com.ms.vjsharp.cor;
    using com.obrotro.wing.core.xmlclient.types;
    using com.obrotro.wi.util;

    /// <summary>
    /// Abstraction of InputStream that understands HTTP chunking.
    ///
    /// This is based on code from the WingXML standalone client sample.
    /// </summary>
    public partial class HttpDataInputStream {
        private java.io.InputStream @in;

        /// <summary>
        /// One byte of lookahead. While peeked is set, the next readByte returns peekValue and does
        /// not read the stream.
        /// </summary>
        private bool peeked        =  false;
        private System.SByte peekValue;
        /// <summary>
        /// Cleared by the first doRead whatever its outcome, so only a failure on the very first
        /// read can be reported as an SSL error.
        /// </summary>
        private bool bFirstRead    =  true;  // protocol message to use on error #
        private bool bSsl;                   // true if socket is SSL

        // This object represents a state in the HTTP packet format
        //
        // HTTP interaction is: server reply -
        //
        //  HTTP/1.1 200 OK\r\n
        //  Content-Type: text/xml\r\n
        //  Server-Version: 1.0 12 May 1997\r\n
        //  Date: 15 Jan 1998 14:28:46 GMT\r\n
        //  Content-length: 982\r\n
        //  Transfer-Coding: Chunked
        //
        // The end of the HTTP header part and the start of
        // the HTTP payload is signified by a blank line.

        private short packetState            =  PACKETSTATE_HTTP;
        /// <summary>
        /// HTTP means a header is expected, and only then may setChunking be called. CONTENT_READ
        /// means the Content-Length body has been handed out and the next readNextChunk ends the
        /// message.
        /// </summary>
        private const short PACKETSTATE_HTTP         =  0;
        private const short PACKETSTATE_CONTENT      =  1;
        private const short PACKETSTATE_CONTENT_READ =  2;
        private const short PACKETSTATE_CONTENT_CHUNKED =  3;
        private const short PACKETSTATE_FINISHED     =  4;
        private int contentLengthIfNotChunked  =  0;

        /// <summary>
        /// Constructor - create input stream buffer from network stream
        /// </summary>
        public HttpDataInputStream(java.io.InputStream @in, bool bSsl) {
            this.@in = @in;
            this.bSsl = bSsl;
        }
        
        /// <summary>
        /// Sets the buffer into (non-)chunked mode for reading of the
        /// packet payload.  This should only be called when just having
        /// read in the HTTP header actually can say for sure how the
        /// packet will be sent using the HTTP encoding system.
        /// </summary>
        public virtual void setChunking(bool isChunked,
                                        int contentLengthIfNotChunked) {
            // we cant be in the middle of reading a previous packet
            if (this.packetState != PACKETSTATE_HTTP) {
                // Thrown if the previous message's payload was not read to its end, that is, until
                // readNextChunk returned null.
                throw new InternalException(
                    "InternalError");
            }

            if (isChunked == true) {
                this.packetState = PACKETSTATE_CONTENT_CHUNKED;
            } else {
                this.packetState = PACKETSTATE_CONTENT;
                this.contentLengthIfNotChunked = contentLengthIfNotChunked;
            }
        }

        /// <summary>
        ///     Read all remaining data for the current message (including all
        ///     chunks if applicable) and make it available as a single array.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        public virtual System.SByte[] readRestOfPacket() {
            // Gathers every chunk first, so the result can be sized exactly and filled with one
            // copy per chunk. Chunks of 3 and 5 bytes give one 8-byte array, and an empty body
            // gives a zero-length array.
            java.util.Vector chunktable = new java.util.Vector();
            int chunk = 0;

            System.SByte[] data;
            System.SByte[] retdata;
            data = this.readNextChunk();
            while (data != null) {
                chunk += data.Length;
                chunktable.addElement(data);
                data = this.readNextChunk();
            }

            retdata = new System.SByte[chunk];
            chunk = 0;
            java.util.Enumeration chunkit = chunktable.elements();
            while(chunkit.hasMoreElements()) {
                data = (System.SByte[])chunkit.nextElement();
                System.Array.Copy(((System.Array)(data)), 0, ((System.Array)(retdata)), chunk, data.Length);
                chunk += data.Length;
            }
            return retdata;
        }

        /// <summary>
        ///     The next part of the current message's payload: the rest of a
        ///     Content-Length body, or the next chunk of a chunked one. Null
        ///     once the message is read, and the stream is then ready for the
        ///     next message's HTTP header.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        public virtual System.SByte[] readNextChunk() {
            // A Content-Length body comes back whole on the first call, and the next call returns
            // null. With a length of 982, one call returns 982 bytes. A length of 0 falls through
            // to null at once.
            if (this.packetState == PACKETSTATE_CONTENT && this.contentLengthIfNotChunked > 0) {
                this.packetState = PACKETSTATE_CONTENT_READ;
                return this.readArray(this.contentLengthIfNotChunked);
            }
            if (this.packetState == PACKETSTATE_CONTENT_CHUNKED) {
                // chunk-size in hex, optional ";extension", CRLF
                string sizeLine = this.readAsciiLine();
                // Chunk extensions after ';' are ignored. "3e8;x=y" gives a size of 0x3e8 = 1000.
                int semi = sizeLine.IndexOf(';');
                int size;
                // HexNumber reads values from 80000000 to FFFFFFFF as negative Int32, and the size
                // < 0 test rejects them. A "0x" prefix does not parse.
                if (!System.Int32.TryParse((semi < 0 ? sizeLine : sizeLine.Substring(0, semi)).Trim(),
                                           System.Globalization.NumberStyles.HexNumber, null, out size) || size < 0) {
                    throw new WireException("BadHttpChunk", sizeLine);
                }
                if (size > 0) {
                    System.SByte[] data = this.readArray(size);
                    // Consumes the CRLF that ends the chunk data; its content is not checked.
                    this.readAsciiLine();   // the CRLF after the chunk
                    return data;
                }
                // last chunk: skip any trailer lines up to the blank line
                while (this.readAsciiLine().Length > 0) {
                }
            }
            // Also reached from the HTTP state itself, which then just returns null. Afterwards
            // setChunking is allowed again for the next header.
            this.packetState = PACKETSTATE_HTTP;
            return null;
        }

        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        private string readAsciiLine() {
            java.lang.StringBuffer line = new java.lang.StringBuffer();
            // Reads up to LF and drops every CR on the line. Running out of data before the LF
            // raises PrematurePacketEnd from doRead.
            for (System.SByte b = this.readByte(); b != 10; b = this.readByte()) {
                if (b != 13) {
                    line.append((char)b);
                }
            }
            return line.ToString();
        }

        // This function actually reads from stream 'in'
        // Providing higher level abstracts with array ///
        // inteface etc is another issues, which is done
        // by this wrapper for the stream.
        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        private void doRead(System.SByte[] buffer, int offset, int length) {
            try {
                int current =  offset;

                // InputStream.read may return fewer bytes than asked, so keep reading until the
                // whole range is filled. A -1 before that means the message was cut short.
                while (length > 0) {
                    int res =  this.@in.read(buffer, current, length);

                    if (res ==  -1) {
                        throw new WireException("PrematurePacketEnd");
                    }
                    length -= res;

                    current +=res;
                }
            } catch (java.io.IOException ioe) {
                if (Trace.enabled("Network")) {
                    Trace.trace(this, "doRead: exception=", ioe);
                }

                // Only a failure on the first read of an SSL connection gets the SSL-specific
                // message.
                if (this.bFirstRead && this.bSsl) {
                    throw new WireException("ServerReadErrorSsl",
                                            ioe.getLocalizedMessage());
                } else {
                    throw new WireException("ServerReadError",
                                            ioe.getLocalizedMessage());
                }
            } finally {
                this.bFirstRead = false;
            }
        }

        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        public virtual System.SByte readByte() {
            // A byte left by peekByte is handed out before anything new is read.
            if (this.peeked) {
                this.peeked = false;
                return this.peekValue;
            }
            System.SByte[] data = new System.SByte[1];
            this.doRead(data, 0, 1);
            return data[0];
        }
        
        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        public virtual System.SByte peekByte() {
            // Repeated peeks return the same byte without consuming further input.
            if (!this.peeked) {
                this.peekValue = this.readByte();
                this.peeked = true;
            }
            return this.peekValue;
        }
        
        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        private string readAsciiStringToTerminatorPeek(System.SByte term) {
            java.lang.StringBuffer build = new java.lang.StringBuffer();
            // The terminator is only peeked and stays unread. "Host: x" with ':' gives "Host", and
            // the next readByte returns ':'.
            for(System.SByte b = this.peekByte(); b != term; b = this.peekByte()) {
                this.readByte();
                build.append((char)b);
            }

            return build.ToString();
        }

        // Useful during parsing of the HTTP header
        [JavaFlags(4)]
        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        public virtual string readAsciiStringToNewlinePeek() {
            // 13 is CR. The CR and the LF after it are left in the stream for the caller.
            string ret = this.readAsciiStringToTerminatorPeek(((System.SByte)(13)));
            return ret;
        }

        // Useful during parsing of the HTTP header
        [JavaFlags(4)]
        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        public virtual string readAsciiStringToColonPeek() {
            // 58 is ':'.
            string ret = this.readAsciiStringToTerminatorPeek(((System.SByte)(58)));
            return ret;
        }

        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        public virtual System.SByte[] readArray(int len) {
            System.SByte[] data = new System.SByte[len];
            // With a byte already peeked, that byte must become data[0] so no input is lost or
            // reordered. With len 0 a peeked byte stays pending.
            if (!this.peeked) {
                this.doRead(data, 0, len);
                return data;
            }
            
            if (len > 0) {
                data[0] = this.readByte();
                if (len > 1) {
                    this.doRead(data, 1, (len - 1));
                }
            }
            
            return data;
        }
        
        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        public virtual int readAsciiInt() {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            char c = (char)this.peekByte();

            // Stops at the first non-digit and leaves it peeked. "200 OK" returns 200 with the
            // space pending, and no digits at all give 0. More digits than an int holds make
            // parseInt throw.
            while((c >= '0') && (c <= '9')) {
                this.readByte();
                sb.append(c);
                c = (char)this.peekByte();
            }

            string temp = sb.ToString();
            if (temp.Length == 0) {
                return 0;
            }
            
            return java.lang.Integer.parseInt(temp);
        }
    }
}
