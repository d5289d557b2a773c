using System;
using System.Text;

using com.obrotro.authentication.tokens;
using com.obrotro.wi.util;
using com.obrotro.wing.core.xmlclient.io;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.xml.rt;

namespace com.obrotro.wing.core.xmlclient.transactions
{
	/// <summary>
	///CtxTransactionTransport is responsible for communicating with various proxies so as to provide
	///the necessary transport for sending and receiving requests via XML.
	///</summary>
	public class CtxTransactionTransport : TransactionTransport
	{
		/// <summary>
		/// Defines whether client-level network tracing should be enabled or not
		/// </summary>
		private static readonly bool NETWORK_TRACING_ENABLED = Trace.enabled("Network");

		/// <summary>
		/// The stream used to send and receive packets
		/// </summary>
		private ObrotroDataStream pnStream;

		/// <summary>
		/// Resource bundle key - a message to report that server has closed its web connection
		/// </summary>
		private const String MSGKEY_UNEXPECTED_CLOSED_CONNECTION = "CtxTransactionTransport.UnexpectedClosedConnection";

		public CtxTransactionTransport()
		{
			pnStream = null;
		}
	    
		/// <summary>
		/// Initializes the connection parameters to the server.
		/// </summary>
		/// <exception cref='com.obrotro.wing.core.xmlclient.types.WireException'>
		/// Thrown if any kind of network error occurs.
		/// </exception>
		public override void initializeTransport()
		{
			// Transport names are compared case-insensitively, so "HTTPS" and "https" behave the
			// same. Any name other than http, https or ssl leaves pnStream null.
			if (String.Equals(transport, "http", StringComparison.OrdinalIgnoreCase) || String.Equals(transport, "https", StringComparison.OrdinalIgnoreCase))
			{
				try
				{
					// Resolves the host up front so that a bad name surfaces as an UnknownHost
					// WireException instead of a later stream error.
					java.net.InetAddress.getByName(obrotroServer);
				}
				catch (java.net.UnknownHostException  ex)
				{
					Trace.traceIf(NETWORK_TRACING_ENABLED, this, "initializeTransport: exception=" , ex);
					throw new WireException("UnknownHost", obrotroServer);
				}

				// The final argument selects TLS for "https"; both http and https go straight to
				// the server.
				pnStream = new ObrotroHttpStream(ioConfig, obrotroServer, obrotroServerTcpPort, String.Equals(transport, "https", StringComparison.OrdinalIgnoreCase));

			}
			else if (String.Equals(transport, "ssl", StringComparison.OrdinalIgnoreCase))
			{
				// The ssl transport needs a relay host; reaching here without one is treated as an
				// internal error, not a user error.
				if (sslServer == null)
				{
					throw new InternalException("InternalError");
				}

				try
				{
					java.net.InetAddress.getByName(sslServer);
				}
				catch (java.net.UnknownHostException  ex)
				{
					Trace.traceIf(NETWORK_TRACING_ENABLED, this, "initializeTransport: exception=" , ex);
					throw new WireException("UnknownRelayServer", sslServer);
				}

				// In the relay case, the stream connects through sslServer but still targets
				// obrotroServer.
				pnStream = new ObrotroHttpStream(ioConfig, obrotroServer, obrotroServerTcpPort, sslServer, sslServerTcpPort);
			}
		}
	    
		/// <summary>
		/// Default implementation of <see cref="TransactionTransport"/>.<see cref="TransactionTransport.closeStream"/>
		/// </summary>
		public override void closeStream(bool bDestroyConnection)
		{
			/* Close the association Server/Relay. */
			if (pnStream != null)
			{
				pnStream.close(bDestroyConnection);
			}
		}

		/// <summary>
		/// Default implementation of <see cref="TransactionTransport"/>.<see cref="TransactionTransport.sendRequestPacket"/>
		/// </summary>
		public override void sendRequestPacket(XmlMarshall marshaller, XmlMessage xmlRequest, AccessToken accessToken)
		{
			// Marshal the XML request

			String xmlString = marshaller.MarshallMessageUTF8(xmlRequest);
			byte[] xmlArray = null;
			try
			{
				// With the default UTF8 encoding, invalid characters are replaced rather than
				// thrown, so this catch only applies if a throwing fallback is in use.
				xmlArray = Encoding.UTF8.GetBytes(xmlString);
			}
			catch (EncoderFallbackException)
			{
				throw new java.lang.RuntimeException("Unsupported UTF8 encoding");
			}

			// Send our transport headers
			sendTransportHeaders(xmlArray.Length);

			// Now send our XML request
			pnStream.@out.writeArray((sbyte[])(System.Array)xmlArray);
			// The body is flushed immediately after the headers so the request is on the wire
			// before the response is read.
			pnStream.@out.flush();
		}


		/// <summary>
		/// Default implementation of <see cref="TransactionTransport"/>.<see cref="TransactionTransport.receiveResponsePacketImpl"/>
		/// </summary>
		/// <seealso cref='ObrotroHttpStream'/>
		public override XmlMessage receiveResponsePacketImpl(XmlMarshall marshaller)
		{
			// Read transport headers
			receiveTransportHeaders();

			CharlotteXmlInputStream xmlInput = new CharlotteXmlInputStream(pnStream.@in);
			return(marshaller.MessageDataReceived(xmlInput));
		}

		/// <summary>
		/// Sends transport headers to the specified output stream
		/// </summary>
		/// <exception cref='com.obrotro.wing.core.xmlclient.types.WireException'>
		/// Thrown if an error was detected while sending transport headers to the server
		/// </exception>
		private void sendTransportHeaders(int contentLength)
		{
			// Setup our packet
			HttpRequestPacket httpPacket = new HttpRequestPacket(pnStream.@out);
			httpPacket.setRequestURI(servicePath);
			httpPacket.setContentType("text/xml");
			httpPacket.setContentLength(contentLength);
			// The Host header always names the target server and port, even when the traffic goes
			// through the SSL relay.
			httpPacket.setHost(obrotroServer + ":" + System.Convert.ToString(obrotroServerTcpPort));
			httpPacket.setKeepAlive(true);

			// Output the headers
			httpPacket.writeHeaders();
		}


		/// <summary>
		/// Reads and interprets the HTTP response headers.
		/// </summary>
		/// <exception cref='com.obrotro.wing.core.xmlclient.types.WireException'>
		/// Thrown if an error was detected while receiving transport headers from the server
		/// </exception>
		private void receiveTransportHeaders()
		{
			if (pnStream is ObrotroHttpStream)
			{
				// Read the packet
				HttpResponsePacket httpPacket = new HttpResponsePacket(pnStream.@in);
				httpPacket.processHeaders();

				// HTTP Continue (100) requires us to reissue the processHeaders until we get
				// something we're expecting - like HTTP OK.
				while (httpPacket.isStatusContinue())
				{
					// Interim 100 Continue responses are skipped so that the final status is the
					// one that gets checked.
					httpPacket.processHeaders();
				}

				if (httpPacket.getCloseConnection())
				{
					// A server asking to close the connection makes the stream get destroyed on
					// close instead of being kept alive for reuse.
					log(MessageType.INFORMATION, MSGKEY_UNEXPECTED_CLOSED_CONNECTION);
					((ObrotroHttpStream)pnStream).destroyOnClose();
				}

				// If the response didn't come back as HTTP OK (200), look up the
				// error description and throw an exception.
				if (!httpPacket.isStatusOK())
				{
					// This runs only after the close handling above, so a failed response still
					// releases a connection the server is dropping.
					handleHttpErrorPacket(httpPacket.getStatus(), httpPacket.getReasonPhrase());
				}
			}
			else
			{
				// Only ObrotroHttpStream knows how to parse responses; any other stream,
				// including a null one, is an internal error.
				throw new InternalException("InternalError");
			}
		}

	}
}
