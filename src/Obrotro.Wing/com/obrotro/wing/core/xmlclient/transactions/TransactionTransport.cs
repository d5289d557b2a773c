/*
 * Holds the endpoint settings that concrete XML client transports share, and wraps their abstract
 * send and receive steps with common checks and error translation. Callers first run initialize,
 * which stores the fields, checks the transport name and only then calls the subclass's
 * initializeTransport, so the subclass can read every field there. receiveResponsePacket turns a
 * missing message from receiveResponsePacketImpl into a WireException picked from the marshaller's
 * last parser exception. handleHttpErrorPacket turns an HTTP status into a WireException. log
 * reads ioConfig, so it works only after initialize.
 */
namespace com.obrotro.wing.core.xmlclient.transactions
{
	using System;
	using com.obrotro.wing.util;
	using com.obrotro.wing.core.xmlclient.types;
	using com.obrotro.xml.rt;
	using com.obrotro.wi.util;
	using com.obrotro.authentication.tokens;
	using com.ms.vjsharp.cor;

	public abstract class TransactionTransport
	{
		/// <summary>
		/// Read once, when the class is first used. Any integer above zero turns on the trace calls
		/// in this class, so changing the property later has no effect in the running process.
		/// </summary>
		private static readonly bool NETWORK_TRACING_ENABLED = Trace.getPropertyAsInteger("com.obrotro.wing.core.NetworkTracingEnabled") > 0;

		public IOConfig ioConfig;

		public System.String transport;
		public System.String obrotroServer;
		public int obrotroServerTcpPort;
		public System.String servicePath;
		public System.String integratedServicePath;
		public System.String sslServer;
		public int sslServerTcpPort;

		public const System.String RESBUNDLE = "xmlclient_strings";

		public abstract void  initializeTransport();

		public abstract void  sendRequestPacket(com.obrotro.xml.rt.XmlMarshall marshaller, XmlMessage request, com.obrotro.authentication.tokens.AccessToken accessToken);

		public abstract com.obrotro.xml.rt.XmlMessage receiveResponsePacketImpl(com.obrotro.xml.rt.XmlMarshall marshaller);

		public abstract void  closeStream(System.Boolean bDestroyConnection);

		public virtual void  initialize(IOConfig ioConfig, System.String transport, System.String obrotroServer, int obrotroServerTcpPort, System.String servicePath, System.String integratedServicePath, System.String sslServer, int sslServerTcpPort)
		{
			this.ioConfig = ioConfig;
			this.transport = transport;
			this.obrotroServer = obrotroServer;
			this.obrotroServerTcpPort = obrotroServerTcpPort;
			this.servicePath = servicePath;
			this.integratedServicePath = integratedServicePath;
			this.sslServer = sslServer;
			this.sslServerTcpPort = sslServerTcpPort;

			// The match ignores case, so "HTTPS" passes, while null or any other name such as
			// "ftp" throws. The fields above are already assigned when this throws.
			if (transport == null || !(transport.Equals("http", System.StringComparison.OrdinalIgnoreCase) || transport.Equals("ssl", System.StringComparison.OrdinalIgnoreCase) || transport.Equals("https", System.StringComparison.OrdinalIgnoreCase)))
			{
				throw new com.obrotro.wing.core.xmlclient.types.InternalException("InternalError", transport);
			}

			// Runs last, so the subclass sees the stored endpoint settings.
			this.initializeTransport();
		}

		public virtual XmlMessage[] receiveResponsePacket(com.obrotro.xml.rt.XmlMarshall marshaller)
		{
			// Slot 0 carries the parsed message and slot 1 is set to null. The method either
			// returns a non-null message in slot 0 or throws.
			XmlMessage[] returnArray = new XmlMessage[2];
			com.obrotro.xml.rt.XmlMessage messageReceived = this.receiveResponsePacketImpl(marshaller);
			Trace.traceIf(NETWORK_TRACING_ENABLED, this, "receiveResponsePacket: messageReceived = " + messageReceived);
			if (null != messageReceived)
			{
				returnArray[0] = messageReceived;
				returnArray[1] = null;
			}
			else
			{
				// A null message means parsing failed, and the marshaller's last parser exception
				// chooses the error key.
				System.Object xmlParserException = marshaller.GetLastParserException();
				Trace.traceIf(NETWORK_TRACING_ENABLED, this, "receiveResponsePacket: LastParserException = " + xmlParserException);
				if (null == xmlParserException)
				{
					throw new com.obrotro.wing.core.xmlclient.types.WireException("XmlParserErrorGeneric");
				}
				else
				{
					// Exception kinds are told apart by comparing their full type name as a
					// string.
					if ((xmlParserException.GetType().FullName.Equals("java.io.FileNotFoundException")))
					{
						System.String msgStr = ((java.lang.Exception) xmlParserException).getMessage();
						if (msgStr != null)
						{
							// Checks whether the text from the last period starts with ".dtd",
							// ignoring case. For "proto.dtd", lastIndex is 5, 5+4 <= 9 and
							// Substring(5,4) is ".dtd", so the no-DTD error is thrown. For
							// "proto.dt", 5+4 exceeds 8, so it falls through to the generic error.
							int lastIndex = msgStr.LastIndexOf('.');
							int iLength = msgStr.Length;
							if ( (lastIndex != -1) &&
								((lastIndex+4) <= iLength) &&
								(msgStr.Substring(lastIndex, 4).Equals(".dtd", System.StringComparison.OrdinalIgnoreCase)))
							{
								throw new com.obrotro.wing.core.xmlclient.types.WireException("XmlParserErrorNoDtd", msgStr);
							}
						}
						// Reached by a missing-file exception that names no DTD or that has no
						// message.
						throw new com.obrotro.wing.core.xmlclient.types.WireException("XmlParserErrorGeneric");
					}
					else if ((xmlParserException.GetType().FullName.Equals("org.xml.sax.SAXException")) || (xmlParserException.GetType().FullName.Equals("System.Xml.XmlException")))
					{
						throw new com.obrotro.wing.core.xmlclient.types.WireException("XmlParserErrorBadXml");
					}
					else
					{
						throw new com.obrotro.wing.core.xmlclient.types.WireException("XmlParserErrorGeneric");
					}
				}
			}

			Trace.traceIf(NETWORK_TRACING_ENABLED, this, "receiveResponsePacket: returnArray=" + returnArray);
			return returnArray;
		}

		public virtual void  closeStream()
		{
			closeStream(false);
		}

		/// <summary>
		/// Never returns normally: every status throws a WireException. Statuses 404, 405, 406,
		/// 409, 411, 413 and 503 get the key "HttpErrorPacket" plus the status, and any other, such
		/// as 500, gets the plain key. The boxed status and the reason phrase travel as message
		/// arguments.
		/// </summary>
		public virtual void  handleHttpErrorPacket(int httpErrorStatus, System.String httpReasonPhrase)
		{
			Trace.traceIf(NETWORK_TRACING_ENABLED, this, "httpErrorStatus=" + httpErrorStatus);
			java.lang.Integer httpErrorStatusI = new java.lang.Integer(httpErrorStatus);

			switch (httpErrorStatus)
			{
				case 404: //server not found
					throw new com.obrotro.wing.core.xmlclient.types.WireException("HttpErrorPacket404", httpErrorStatusI, httpReasonPhrase);
				case 405: //method not allowed
					throw new com.obrotro.wing.core.xmlclient.types.WireException("HttpErrorPacket405", httpErrorStatusI, httpReasonPhrase);
				case 406: //specified version not supported
					throw new com.obrotro.wing.core.xmlclient.types.WireException("HttpErrorPacket406", httpErrorStatusI, httpReasonPhrase);
				case 409: //invalid services path
					throw new com.obrotro.wing.core.xmlclient.types.WireException("HttpErrorPacket409", httpErrorStatusI, httpReasonPhrase);
				case 411: //length required (possible large data chunk w/o length)
					throw new com.obrotro.wing.core.xmlclient.types.WireException("HttpErrorPacket411", httpErrorStatusI, httpReasonPhrase);
				case 413: //request entity too large
					throw new com.obrotro.wing.core.xmlclient.types.WireException("HttpErrorPacket413", httpErrorStatusI, httpReasonPhrase);
				case 503: //server not available
					throw new com.obrotro.wing.core.xmlclient.types.WireException("HttpErrorPacket503", httpErrorStatusI, httpReasonPhrase);
				default: //unknown
					throw new com.obrotro.wing.core.xmlclient.types.WireException("HttpErrorPacket", httpErrorStatusI, httpReasonPhrase);
			} //end switch
		}

		public virtual void  log(MessageType severity, System.String errorId)
		{
			// Builds a LocalizableString keyed by errorId in the RESBUNDLE bundle and passes it to
			// the diagnostic logger at the given severity.
			StaticEnvironmentAdaptor sea = ioConfig.getStaticEnvironmentAdaptor();
			LocalizableString msg = new LocalizableString(sea.getResourceBundleFactory(RESBUNDLE), errorId);
			sea.getDiagnosticLogger().log(severity, msg);
		}
	}
}
