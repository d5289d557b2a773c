/*
 * Parses an HTTP response's status line and headers from an HttpDataInputStream, then prepares
 * that stream for reading the body. processHeaders reads strictly in sequence: each expected
 * literal goes through verifyNext, and any mismatch throws WireException("BadHTTPSyntax"). It
 * records the version, status, reason phrase, Content-Type, Content-Length, transfer coding and
 * whether the server asked to close the connection. For status 200 it then switches the stream
 * into chunked or fixed-length mode. The getters mean something only after processHeaders has run;
 * until then status is 0 and the length is -1.
 */
using System;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.util;

namespace com.obrotro.wing.core.xmlclient.io
{
	//******************************************************************
	/// <summary> HttpResponsePacket: 1/15/97 Encapsulates headers received in response
	/// </summary>
	public class HttpResponsePacket:HttpPacket
	{
        // invalid content length.
        public const int INVALID_CONTENT_LENGTH = -1;

        protected internal int status;
		protected internal String reasonPhrase;
		protected internal String transferCoding;
        /// <summary>
        /// Set only from a Connection header, so it stays false when the response has none.
        /// </summary>
        protected internal bool closeConnection = false;
        
        private HttpDataInputStream in_Renamed;
        
		public HttpResponsePacket(HttpDataInputStream in_Renamed):base()
		{
			this.in_Renamed = in_Renamed;
            // Marks the length as unknown, which lets processHeaders tell whether a Content-Length
            // header arrived.
            this.contentLength = INVALID_CONTENT_LENGTH;
		}

		/// <summary>
		/// Reads in headers and decodes fields.
		/// </summary>
		public virtual void  processHeaders()
		{
            // After the version constant, the text "1.1 200 OK" plus CRLF yields major 1, minor 1,
            // status 200 and reason "OK". The dot and both single spaces must be present exactly.
            verifyNext(HTTP_VERSION_STRING);
            versionMajor = (int) in_Renamed.readAsciiInt();
            verifyNext('.');
            versionMinor = (int) in_Renamed.readAsciiInt();
            verifyNext(' ');
            status = (int) in_Renamed.readAsciiInt();
            verifyNext(' ');
            reasonPhrase = in_Renamed.readAsciiStringToNewlinePeek();
            verifyNext(HTTP_CRLF);

            // Header lines are read until a line starts with a carriage return, which is the blank
            // line that ends the block. Each name stops at the colon, and spaces and tabs after
            // the colon are skipped before the value.
            while (in_Renamed.peekByte() != '\r')
            {
                String headerName = in_Renamed.readAsciiStringToColonPeek();
                verifyNext(':');
                advanceWhiteSpace();
                // Names compare without regard to case. When a header repeats, the later value
                // overwrites the earlier one.
                if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(headerName, HTTP_HEADER_CONTENTTYPE))
                {
                    contentType = in_Renamed.readAsciiStringToNewlinePeek();
                }
                else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(headerName, HTTP_HEADER_CONTENTLENGTH))
                {
                    contentLength = (int) in_Renamed.readAsciiInt();
                }
                else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(headerName, HTTP_HEADER_TRANSFERCODING) || com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(headerName, HTTP_HEADER_TRANSFERENCODING))
                {
                    transferCoding = in_Renamed.readAsciiStringToNewlinePeek();
                }
                else if (com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(headerName, HTTP_HEADER_CONNECTION))
                {
                    String field = in_Renamed.readAsciiStringToNewlinePeek();
                    // Only a value equal to HTTP_CLOSE, ignoring case, sets closeConnection. Any
                    // other value clears it again.
                    closeConnection = com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(field, HTTP_CLOSE);
                }
                else
                {
                    // Unrecognised headers are read and dropped so that the CRLF check below lines
                    // up.
                    in_Renamed.readAsciiStringToNewlinePeek();
                }
                verifyNext(HTTP_CRLF);
            }
            verifyNext(HTTP_CRLF);
            // Body framing is set up only for status 200; other statuses leave the stream as it
            // was and need neither header. For 200, chunked coding takes precedence over
            // Content-Length. "Content-Length: 512" alone gives setChunking(false, 512), and
            // having neither header is a syntax error.
            if (status == 200) // OK
            {
                if (transferCoding != null && com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(transferCoding, HTTP_TRANSFERCODING_CHUNKED))
                {
                    in_Renamed.setChunking(true, 0);
                }
                else if (contentLength != INVALID_CONTENT_LENGTH)
                {
                    in_Renamed.setChunking(false, contentLength);
                }
                else
                {
                    throw new WireException("BadHTTPSyntax");
                }
            }
        }
        
        /// <summary>
        /// Reads the next sequence of input bytes and sees if they match with the given
        /// string. If so, returns normally. If not throws a WireException.BadSyntax
        /// exception.
        /// </summary>
        private void  verifyNext(String str)
        {
            String strin;

            // Reads exactly as many bytes as the expected text has characters, so CRLF takes two
            // bytes. They are decoded as ASCII, falling back to the default charset, and compared
            // ignoring case.
            sbyte[] bytes = in_Renamed.readArray(com.ms.vjsharp.lang.StringImpl.length(str));
            try
            {
                strin = com.ms.vjsharp.lang.StringImpl.createString(bytes, "ASCII");
            }
            catch (java.io.UnsupportedEncodingException)
            {
                strin = com.ms.vjsharp.lang.StringImpl.createString(bytes);
            }
            
            if (!com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(str, strin))
                throw new WireException("BadHTTPSyntax");
        }
        
        /// <summary>
        /// Reads the next byte and sees if it matches the given character.  
        /// </summary>
        private void  verifyNext(char c)
        {
            // This single-byte check is exact: the signed byte is compared numerically with the
            // character, with no case folding.
            sbyte b = in_Renamed.readByte();  

            if (b != c)
                throw new WireException("BadHTTPSyntax");
        }

        /// <summary>
        /// Advances the input stream past all space (x20) and tab (x09) bytes.
        /// </summary>
        private void  advanceWhiteSpace()
        {
            sbyte b;   
            // Peeks before consuming, so the first byte that is not a space or tab is left in the
            // stream for the value reader.
            while (((b = in_Renamed.peekByte()) == 0x20) || (b == 0x09))
            {
                b = in_Renamed.readByte();
            }
        }
        
		public virtual int getStatus()
		{
			return status;
		}

		/// <summary>
        /// Returns <code>true</code> if the HTTP status is Continue.
		/// </summary>
		public virtual bool isStatusContinue()
		{
			// 100 Continue is an interim reply. Its headers do not set up body framing, because
			// only status 200 does that.
			return (bool)(getStatus() == 100); // Continue
		}

		/// <summary>
        /// Returns <code>true</code> if the HTTP status is OK.
		/// </summary>
		public virtual bool isStatusOK()
		{
			return (bool)(getStatus() == 200); // OK
		}

		public virtual String getReasonPhrase()
		{
			return reasonPhrase;
		}
		
		public virtual String getContentType()
		{
			return contentType;
		}

		public virtual int getContentLength()
		{
			// Returns INVALID_CONTENT_LENGTH (-1) when no Content-Length header was seen, which
			// includes chunked responses.
			return contentLength;
		}
		
		public virtual bool getCloseConnection()
		{
			return closeConnection;
		}
	}
}
