namespace com.obrotro.wing.core.xmlclient.io {
    using com.ms.vjsharp.cor;
    using com.obrotro.wi.util;
    using com.obrotro.wing.core.xmlclient.types;
    using com.obrotro.wing.core.xmlclient;
    using com.obrotro.sdk.security.ssl;
    using com.obrotro.sdk.security.exceptions;
    
    /// <summary>
    ///     This class is an extension of the ObrotroDataStream
    ///     It implements HTTP network protocol.
    /// 
    ///     This is based on code from the WingXML standalone client sample.
    /// </summary>
    public class ObrotroHttpStream : ObrotroDataStream {
        /// <summary>
        ///     Resource bundle base name for exception's messages
        /// </summary>
        private const string RESBUNDLE =  "xmlclient_strings";

        /// <summary>
        ///     Message key for the "connection terminated" message
        /// </summary>
        private const string MSGKEY_POOLED_SOCKET_DESTROYED =  "ObrotroHttpStream.PooledSocketDestroyed";

        /// <summary>
        ///     Up to three Http socket instances may be instantiated
        ///     per transaction attempt.
        ///
        ///     (1) Direct connection
        ///  -- OR --
        ///     (2) Socks5 connection followed by Http tunnelling (CONNECT)
        ///  -- OR --
        ///     (3) ICA relay connection
        ///    followed by for-fallback
        ///     (2) Socks5 connection followed by Http tunnelling (CONNECT)
        ///         to root Web Server.
        /// </summary>
        private java.net.Socket httpSocket;

        /// <summary>
        ///     Flag to indicate whether this TCP connection is open or not
        /// </summary>
        private bool open;

        /// <summary>
        /// Never assigned in this class, so it stays false unless it is set elsewhere, and the
        /// traceIf calls stay silent.
        /// </summary>
        private static readonly bool NETWORK_TRACING_ENABLED;
    
        /// <summary>
        ///     Flag to permit destroy of connection as opposed to close
        ///     of socket (applies to sockets from connection pool that have
        ///     been invalidated).
        /// </summary>
        private bool bDestroyOnClose;


        /// <summary>
        ///     Local copy of the ioConfig for a runtime trace
        /// </summary>
        private IOConfig ioConfig;


        // ////////////////////////////////////////////////////////////
        //
        // Constructor(s)
        // 
        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        public ObrotroHttpStream(IOConfig ioConfig, string obrotroServer) : 
                this(ioConfig, obrotroServer, 80) {
        }
        
        /// <summary>
        /// The socket must exist before setupSocket runs, because setupSocket takes its streams
        /// from httpSocket.
        /// </summary>
        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        public ObrotroHttpStream(
                IOConfig ioConfig, string obrotroServer, int obrotroServerPort) {
            // Socket needs to be instantiated before calling
            // setupStreams() within this class for fn getOutputStream.

            this.ioConfig = ioConfig;
            this.bDestroyOnClose = false;

            try {
                this.httpSocket = ioConfig.getSocketFactory().createSocket(
                    obrotroServer, obrotroServerPort);
                // With false, a failure on the first read is reported as a plain ServerReadError.
                this.setupSocket(false); // false --> bssl
            }
            catch(java.io.IOException e) {
                Trace.traceIf(NETWORK_TRACING_ENABLED,
                                this, "ObrotroHttpStream: exception=", e);
                // Any I/O failure while connecting is reported as a refused connection to the
                // given server and port.
                throw new WireException("ConnectionRefused",
                                        obrotroServer,
                                        new java.lang.Integer(obrotroServerPort));
            }
        }


        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        public ObrotroHttpStream(IOConfig ioConfig,
                string obrotroServer, int obrotroServerPort, bool useHTTPS) {
            //
            // Socket needs to be instantiated before calling
            // setupStreams() within this class for fn getOutputStream.

            this.ioConfig = ioConfig;
            this.bDestroyOnClose = false;

            try {
                if (useHTTPS) {
                    ConnectionModel serverConnectModel =
                        new ConnectionModel(obrotroServer);

                    // Even with HTTPS, setupSocket(false) follows, so first-read failures are not
                    // given the SSL-specific message.
                    this.httpSocket = ioConfig.getSocketFactory().createSslSocket(
                        obrotroServer, obrotroServerPort, serverConnectModel);
                }
                else {
                    this.httpSocket = ioConfig.getSocketFactory().createSocket(
                        obrotroServer, obrotroServerPort);
                }
                this.setupSocket(false); // false --> bssl
            }
            catch(com.obrotro.sdk.security.exceptions.SslException e) {
                Trace.traceIf(NETWORK_TRACING_ENABLED,
                                this, "ObrotroHttpStream (https): SslE=", e);
                // Carries the SSL exception's message code and inserts over, so the reported error
                // names the real SSL failure, and keeps it as the cause.
                WireException we = new WireException("SslErrorGeneralError");
                we.initCause(e);
                we.setRootCauseId(e.getErrorMessageCode());
                we.setRootCauseArgs(e.getErrorMessageInserts());
                throw we;
            }
            catch(com.obrotro.sdk.security.exceptions.Socks5Exception e) {
                // The SSL and SOCKS handlers come before the IOException one. If either type
                // derives from IOException, moving it after that handler would not compile.
                Trace.traceIf(NETWORK_TRACING_ENABLED, this,
                                "ObrotroHttpStream (https): SocksE(error Message=" +
                                e.getMessage() + "): ", e);
                WireException we = new WireException("SocksErrorGeneralError");
                we.initCause(e);
                we.setRootCauseId(e.getErrorMessageCode());
                we.setRootCauseArgs(e.getErrorMessageInserts());
                throw we;
            }
            catch(java.io.IOException e) {
                Trace.traceIf(NETWORK_TRACING_ENABLED,
                                this, "ObrotroHttpStream (https): exception=", e);
                throw new WireException("ConnectionRefused",
                                        obrotroServer,
                                        new java.lang.Integer(obrotroServerPort));
            }
        }


        [JavaThrownExceptions("1;com/obrotro/wing/core/xmlclient/types/WireException;")]
        public ObrotroHttpStream(IOConfig ioConfig, string obrotroServer,
                int obrotroServerPort,
                string relayServer, int relayServerPort) {
            //
            // Socket needs to be instantiated before calling
            // setupStreams() within this class for fn getOutputStream.

            this.ioConfig = ioConfig;
            this.bDestroyOnClose = false;

            try {
                ConnectionModel serverConnectModel = new ConnectionModel(obrotroServer);

                // Connects through the relay, with the target server carried inside the
                // multiplexed SSL channel.
                this.httpSocket = ioConfig.getSocketFactory().createMultiplexedSslSocket(
                                            relayServer,
                                            relayServerPort,
                                            obrotroServer,
                                            obrotroServerPort,
                                            serverConnectModel);
                
                // True here, so a failure on the first read is reported as ServerReadErrorSsl.
                this.setupSocket(true);
            }
            catch(com.obrotro.sdk.security.exceptions.SslException e) {
                Trace.traceIf(NETWORK_TRACING_ENABLED,
                                this, "ObrotroHttpStream (relay): SslE=", e);
                WireException we = new WireException("SslErrorGeneralError");
                we.initCause(e);
                we.setRootCauseId(e.getErrorMessageCode());
                we.setRootCauseArgs(e.getErrorMessageInserts());
                throw we;
            }
            catch(com.obrotro.sdk.security.exceptions.Socks5Exception e) {
                Trace.traceIf(NETWORK_TRACING_ENABLED, this,
                                "ObrotroHttpStream (relay): SocksE(error Message=" +
                                e.getMessage() + "): ", e);
                WireException we = new WireException("SocksErrorGeneralError");
                we.initCause(e);
                we.setRootCauseId(e.getErrorMessageCode());
                we.setRootCauseArgs(e.getErrorMessageInserts());
                throw we;
            }
            catch(java.io.IOException e) {
                Trace.traceIf(NETWORK_TRACING_ENABLED,
                                this, "ObrotroHttpStream (relay): IoE=", e);
                // Names the relay, not the target server, since the relay is what was being
                // reached.
                throw new WireException("ConnectionFailedSsl",
                                        relayServer,
                                        new java.lang.Integer(relayServerPort));
            }
        }
        // Constructor(s)
        //
        // ////////////////////////////////////////////////////////////
        // ////////////////////////////////////////////////////////////
        //
        // Public member functions
        // 
        // ------------------------------------------------------------
        //
        // from ObrotroDataStream
        // 
        /// <summary>
        ///     Close the network connection.
        /// </summary>
        public override void close(bool bDestroyConnection) {
            try {
                // Clearing open first makes a second close do nothing, even if this close throws.
                if (this.open == true) {
                    this.open = false;
                    if (this.httpSocket != null) {
                        // Destroying, rather than closing, keeps the socket out of any further
                        // reuse. The one-shot destroyOnClose flag is cleared here.
                        if(bDestroyConnection == true || this.bDestroyOnClose == true) {
                            ioConfig.getSocketFactory().destroySocket(this.httpSocket);
                            this.log(MessageType.INFORMATION, MSGKEY_POOLED_SOCKET_DESTROYED);
                            this.bDestroyOnClose = false;
                        } else {
                            this.httpSocket.close();
                        }
                    }
                }
            } catch (java.io.IOException e) {
                // Close failures are only traced and never reach the caller.
                Trace.traceIf(NETWORK_TRACING_ENABLED, this, "close: exception=", e);
            }
        }

        // from ObrotroDataStream
        // 
        // ------------------------------------------------------------
        // 
        // HTTP specific members
        // 
        /// <summary>
        ///     After this function is called the current Http stream cannot be used
        ///     for a different web server site.  A defensive measure to be used 
        ///     when sockets are re-used for pooling.
        /// </summary>
        public virtual void destroyOnClose() {
          // Takes effect at the next close, which then destroys the socket whatever its own
          // argument says.
          this.bDestroyOnClose = true;
        }

        // ////////////////////////////////////////////////////////////
        //
        // private members
        // 
        [JavaThrownExceptions("1;java/io/IOException;")]
        private void setupSocket(bool bSsl) {
            // open is set last, so if getting either stream throws, open stays false and close
            // does nothing.
            this.@in = new HttpDataInputStream(this.httpSocket.getInputStream(), bSsl);
            this.@out = new HttpDataOutputStream(this.httpSocket.getOutputStream());
            this.open = true;
        }

        /// <summary>
        ///     Log the error to the AdaptorServer's logging subsystem
        /// </summary>
        public virtual void log(MessageType severity, string errorId) {
            // errorId is a key into the RESBUNDLE resource bundle and is localised before it is
            // logged.
            StaticEnvironmentAdaptor sEnv =
                this.ioConfig.getStaticEnvironmentAdaptor();

            com.obrotro.wing.util.LocalizableString Lerrmsg =
                new com.obrotro.wing.util.LocalizableString(
                    sEnv.getResourceBundleFactory(RESBUNDLE), errorId);

            sEnv.getDiagnosticLogger().log(severity, Lerrmsg);
        }
    }
}
