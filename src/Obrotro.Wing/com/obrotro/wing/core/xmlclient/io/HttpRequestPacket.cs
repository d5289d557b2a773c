/*
 * Writes the head of an HTTP request onto an HttpDataOutputStream. The constructor presets version
 * 1.1, the POST method and the HTTP_WEBPN_URI path. The setters store values, and for
 * Content-Type, Content-Length and Host they also record in the setFields bitmask that the header
 * was given. writeHeaders reads that state once and emits the request line, the chosen headers and
 * the closing blank line, so every setter must be called before it. No body is written here.
 */
using System;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wing.util;
using com.obrotro.wi.util;
using com.obrotro.wing.core.xmlclient;
using com.obrotro.wing.core.xmlclient.socketpool;

namespace com.obrotro.wing.core.xmlclient.io
{
	//******************************************************************
	/// <summary> HttpRequestPacket: 1/15/97 Encapsulates headers sent with request
	/// </summary>
    public class HttpRequestPacket : HttpPacket {

        private String requestURI;
		private String requestMethod;
		/// <summary>
		/// Bitmask of the HTTP_*_SET flags. A header whose bit is clear is left out by
		/// writeHeaders, even if its value field holds something.
		/// </summary>
		private int setFields;
		private String host;
		private String username;
		private String password;
 		/// <summary>
 		/// Public and also settable through setKeepAlive. writeHeaders sends the Connection header
 		/// only while it is true.
 		/// </summary>
 		public bool isKeepAlive;

		public static readonly String LINE_SEPARATOR = System.Environment.NewLine;

		/// <summary>
		/// Distinct powers of two, so they can be OR-ed into setFields. Content-Type plus
		/// Content-Length gives 1 | 2 = 3, and 3 &amp; HTTP_HOST_SET is 0, so no Host line is
		/// written.
		/// </summary>
		public const int HTTP_CONTENTTYPE_SET = 1;
		public const int HTTP_CONTENTLENGTH_SET = 2;
		public const int HTTP_HOST_SET =          4;

		private HttpDataOutputStream @out;
    
		public HttpRequestPacket(HttpDataOutputStream @out) : base() {
			this.@out = @out;
			this.versionMajor = 1;
			this.versionMinor = 1;
			// The path defaults to the HTTP_WEBPN_URI constant and can be replaced with
			// setRequestURI. The POST method has no setter here.
			this.requestURI = HTTP_WEBPN_URI;
			this.requestMethod = HTTP_REQUESTMETHOD_POST;
			this.setFields = 0;
			this.isKeepAlive = false;
			this.username = null;
			this.password = null;
		}

		/// <summary>
		/// Write out HTTP headers.
		/// </summary>
		public virtual void  writeHeaders()
		{
            bool TRUE = true;

            // Request line: method, a space, the URI, a space, then the version constant followed
            // directly by major and minor joined by a dot, then CRLF. With the defaults the
            // numbers print as 1.1.
            @out.writeAsciiString(this.requestMethod);
            @out.writeAsciiString(" ");
            @out.writeAsciiString(this.requestURI);
            @out.writeAsciiString(" ");
            @out.writeAsciiString(HTTP_VERSION_STRING);
            @out.writeAsciiString(java.lang.Integer.toString(this.versionMajor));
            @out.writeAsciiString(".");
            @out.writeAsciiString(java.lang.Integer.toString(this.versionMinor));
            @out.writeAsciiString(HTTP_CRLF);

            // Optional headers follow in a fixed order (Content-Type, Host, Content-Length,
            // Connection, Authorization), each written as name, the separator constant, value and
            // CRLF.
            if ((setFields & HTTP_CONTENTTYPE_SET) != 0)
            {
                @out.writeAsciiString(HTTP_HEADER_CONTENTTYPE);
                @out.writeAsciiString(HTTP_HEADER_VAL_SEPERATOR);
                @out.writeAsciiString(contentType);
                @out.writeAsciiString(HTTP_CRLF);
            }
		    if ((setFields & HTTP_HOST_SET) != 0)
		    {
		        @out.writeAsciiString(HTTP_HEADER_HOST);
		        @out.writeAsciiString(HTTP_HEADER_VAL_SEPERATOR);
		        @out.writeAsciiString(host);
		        @out.writeAsciiString(HTTP_CRLF);
		    }
		    if ((setFields & HTTP_CONTENTLENGTH_SET) != 0)
		    {
		        @out.writeAsciiString(HTTP_HEADER_CONTENTLENGTH);
		        @out.writeAsciiString(HTTP_HEADER_VAL_SEPERATOR);
		        @out.writeAsciiString(java.lang.Integer.toString(contentLength));
		        @out.writeAsciiString(HTTP_CRLF);
		    }
            if (isKeepAlive == TRUE)
            {
		        @out.writeAsciiString(HTTP_HEADER_CONNECTION);
		        @out.writeAsciiString(HTTP_HEADER_VAL_SEPERATOR);
                @out.writeAsciiString(HTTP_KEEPALIVE);
		        @out.writeAsciiString(HTTP_CRLF);
            }
		    // Authorization is sent whenever a username is set. If the password is null the pair
		    // becomes the username and a bare colon, for example "u:", before Base64 encoding as
		    // HTTP Basic authentication expects.
		    if (username != null)
		    {
		        String credentials;

		        if (password != null)
		            credentials = username + ":" + password;
		        else
		            credentials = username + ":";

		        // If UTF-8 is reported as unsupported, the failure is traced and the header is
		        // still written, with an empty credential value.
		        try
		        {
		            credentials = Base64Codec.encode(com.ms.vjsharp.lang.StringImpl.getBytes(credentials, "UTF8"));
		        }
		        catch (java.io.UnsupportedEncodingException e)
		        {
		            if (com.obrotro.wi.util.Trace.enabled("Network"))
                        com.obrotro.wi.util.Trace.trace(this, "writeHeaders: exception=", e);
		            credentials = "";
		        }

		        @out.writeAsciiString(HTTP_HEADER_AUTHORIZATION);
		        @out.writeAsciiString(HTTP_HEADER_VAL_SEPERATOR);
		        @out.writeAsciiString(HTTP_AUTH_BASIC + " ");
                @out.writeAsciiString(credentials);
		        @out.writeAsciiString(HTTP_CRLF);
		    }
			// This blank line ends the header block, so the next bytes written to the stream are
			// read by the server as the body.
			@out.writeAsciiString(HTTP_CRLF);
		}

		/// <summary>
		/// Sets the Content-Type header to <code>str</code>.
		/// </summary>
		public virtual void  setContentType(String str)
		{
			// A null type is ignored, so neither the value nor the flag changes and any earlier
			// Content-Type stays in force.
			if (str == null)
				return ;
			
			contentType = str;
			setFields |= HTTP_CONTENTTYPE_SET;
		}
		
		/// <summary>
		/// Sets the Content-Length header to <code>len</code>.
		/// </summary>
		public virtual void  setContentLength(int len)
		{
			// Any int is accepted, including zero or a negative number, and is printed as is. The
			// flag is set in every case.
			contentLength = len;
			setFields |= HTTP_CONTENTLENGTH_SET;
		}

		/// <summary>
		/// Sets the http major version number.
		/// </summary>
		public virtual void  setVersionMajor(int ver)
		{
			versionMajor = ver;
		}

		/// <summary>
		/// Sets the http minor version number.
		/// </summary>
		public virtual void  setVersionMinor(int ver)
		{
			versionMinor = ver;
		}

        /// <summary>
        /// Sets the HTTP Host header to be value of the host parameter
        /// </summary>
        /// <param name="host">Value of Host header in HTTP request</param>
        public virtual void setHost(String host)
        {
            // As with setContentType, null leaves the earlier host and its flag unchanged.
            if (host == null)
                return;

            this.host = host;
            setFields |= HTTP_HOST_SET;
        }

        /// <summary>
        /// Sets the Connection header to "Keep-Alive".
        /// </summary>
        public virtual void setKeepAlive(bool isKeepAlive)
        {
            this.isKeepAlive = isKeepAlive;
        }

        /// <summary>
        /// Sets the Request URI.
        /// </summary>
        public virtual void setRequestURI(String requestURI)
        {
            this.requestURI = requestURI;
        }

        /// <summary>
        /// Sets the user name sent in the Authorization header.
        /// </summary>
        public virtual void setUsername(String username)
        {
            // Passing null turns the Authorization header off in writeHeaders.
            this.username = username;
        }

        /// <summary>
        /// Sets the password sent in the Authorization header.
        /// </summary>
        public virtual void setPassword(String password)
        {
            this.password = password;
        }
	}
}
