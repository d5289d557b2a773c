/*
 * Holds the header fields of one HTTP message and the string and number constants used to write
 * requests and read replies for the server. It declares no methods, so it only supplies fields and
 * constants to derived types.
 */
namespace com.obrotro.wing.core.xmlclient.io {
    using System;
    using com.ms.vjsharp.cor;

    /// <summary>
    ///     Abstract class, which define constants for HTTP protocol
    /// 
    ///     This is based on code from the WingXML standalone client sample.
    /// </summary>
    public abstract class HttpPacket {
        // This stuff is a messy attempt to track the HTTP header contents
        [JavaFlags(4)]
        public string contentType;
        
        /// <summary>
        /// Byte count of the body. HttpDataInputStream.setChunking takes such a length for a
        /// non-chunked body, and readNextChunk reads nothing when it is zero or less.
        /// </summary>
        [JavaFlags(4)]
        public int contentLength;
        
        /// <summary>
        /// For a status line starting "HTTP/1.1", the major and minor parts are both 1, split at
        /// HTTP_VERSION_SEPERATOR.
        /// </summary>
        [JavaFlags(4)]
        public int versionMajor;
        
        [JavaFlags(4)]
        public int versionMinor;

        // Constants for use during HTTP interaction with WingXML server
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_VERSION_STRING             =  "HTTP/";
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_REQUEST_LINE_SEPERATOR     =  " ";
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_VERSION_SEPERATOR          =  ".";
        /// <summary>
        /// The space after the colon makes header lines read "Name: value".
        /// </summary>
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_HEADER_VAL_SEPERATOR       =  ": ";
        /// <summary>
        /// Ends every line. A line holding only this ends the header, which is the blank line
        /// HttpDataInputStream looks for.
        /// </summary>
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_CRLF                       =  "\r\n";
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_HEADER_CONTENTTYPE         =
            "Content-Type";
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_HEADER_CONTENTLENGTH       = "Content-Length";
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_HEADER_HOST                = "Host";
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_HEADER_CONNECTION          =  "Connection";
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_KEEPALIVE                  =  "Keep-Alive";
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_CLOSE                      =  "Close";
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_REQUESTMETHOD_POST         =  "POST";
        /// <summary>
        /// Both header spellings are kept. Chunked decoding starts only after setChunking(true).
        /// </summary>
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_HEADER_TRANSFERCODING      =  "Transfer-Coding";
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_HEADER_TRANSFERENCODING    =  "Transfer-Encoding";
        /// <summary>
        /// HTTP matches transfer-coding names without regard to case, so a server may send
        /// "chunked".
        /// </summary>
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_TRANSFERCODING_CHUNKED     =  "Chunked";
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_HEADER_AUTHORIZATION       =  "X-Authorization";
        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_AUTH_BASIC                 =  "Basic";


        /// <summary>
        /// Chunked transfer coding is defined from HTTP 1.1 onward.
        /// </summary>
        [JavaFlags(4 + 8 + 16)]
        public const int HTTP_CLIENT_VERSION_MAJOR =  1;
        [JavaFlags(4 + 8 + 16)]
        public const int HTTP_CLIENT_VERSION_MINOR =  1;

        [JavaFlags(4 + 8 + 16)]
        public const string HTTP_WEBPN_URI =  "/scripts/wpnbr.dll";
        public const string HTTP_CONTENTTYPE_CHARLOTTE =  "text/xml";

        // Here are the HTTP response codes we support
        [JavaFlags(4 + 8 + 16)]
        public const int HTTP_STATUS_CONTINUE =  100;
        /// <summary>
        /// A 100 reply is interim, and a final status such as 200 follows it.
        /// </summary>
        [JavaFlags(4 + 8 + 16)]
        public const int HTTP_STATUS_OK       =  200;
    }
}
