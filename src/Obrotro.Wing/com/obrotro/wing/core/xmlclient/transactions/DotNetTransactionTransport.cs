using System;
using System.Text;
using System.IO;
using System.Net;
using System.Security.Principal;

using com.obrotro.authentication.tokens;
using com.obrotro.wi.util;
using com.obrotro.wing.core.xmlclient.io;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.xml.rt;

namespace com.obrotro.wing.core.xmlclient.transactions
{
	/// <summary>
	///DotNetTransactionTransport
	///</summary>
	public class DotNetTransactionTransport : TransactionTransport
	{
		/// <summary>
		/// Defines whether client-level network tracing should be enabled or not
		/// </summary>
		private static readonly bool NETWORK_TRACING_ENABLED = Trace.enabled("Network");

		/// <summary>
		/// HTTP web request implementation
		/// </summary>
		private HttpWebRequest request;

		/// <summary>
		/// Flag denoting whether Integrated Security should be used or not
		/// </summary>
		private bool useIntegratedUrl = true;

		public DotNetTransactionTransport(bool useIntegratedUrl)
		{
			// When false, credentials are never attached and the plain service path is always
			// used.
			this.useIntegratedUrl = useIntegratedUrl;
		}

		/// <summary>
		/// Initializes the connection parameters to the server
		/// </summary>
		/// <exception cref='com.obrotro.wing.core.xmlclient.types.WireException'>
		/// Thrown if any kind of network error occurs.
		/// </exception>
		public override void initializeTransport()
		{
			if (String.Equals(transport, "http", StringComparison.OrdinalIgnoreCase) || String.Equals(transport, "https", StringComparison.OrdinalIgnoreCase))
			{
				// Make sure the host is valid
				// URI validity checked at HTTP protocol level
				try
				{
					java.net.InetAddress.getByName(obrotroServer);
				}
				catch (java.net.UnknownHostException  ex)
				{
					Trace.traceIf(NETWORK_TRACING_ENABLED, this, "initializeTransport: exception=" , ex);
					throw new WireException("UnknownHost", obrotroServer);
				}
			} 
			else
			{
				// Unlike the Ctx transport, this one supports only http and https; ssl relay is
				// rejected here.
				throw new InternalException("InternalError");
			}
		}

		/// <summary>
		/// Default implementation of <see cref="TransactionTransport"/>.<see cref="TransactionTransport.sendRequestPacket"/>
		/// </summary>
		/// <exception cref='com.obrotro.wing.core.xmlclient.types.WireException'>
		/// Thrown if any kind of network error occurs.
		/// NOTE: A WireException will be thrown if an authentication error occurs.
		/// </exception>
		public override void sendRequestPacket(XmlMarshall marshaller, XmlMessage xmlRequest, AccessToken accessToken)
		{
			// Marshall the XML
			String xmlString = marshaller.MarshallMessageUTF8(xmlRequest);
			byte[] xmlArray = null;

			try
			{
				xmlArray = Encoding.UTF8.GetBytes(xmlString);
			}
			catch (EncoderFallbackException)
			{
				throw new java.lang.RuntimeException("Unsupported UTF8 encoding");
			}

			// build request
			Trace.traceIf(NETWORK_TRACING_ENABLED, this,  "sendRequestPacket: accessToken=" + accessToken);
			// Traces the full request body, including any XML content, whenever network tracing is
			// on.
			Trace.traceIf(NETWORK_TRACING_ENABLED, this,  "sendRequestPacket: xmlArray=" + Encoding.UTF8.GetString(xmlArray));

			try
			{
				ICredentials nc = null;	// to use when constructing HttpWebRequest 
				WindowsImpersonationContext imp = null;
				try 
				{
					// A null token or an unknown token type leaves nc null, and the request then
					// goes to servicePath without credentials.
					if (useIntegratedUrl && accessToken != null)
					{
						if (accessToken is UPNCredentials) 
						{
							Trace.traceIf(NETWORK_TRACING_ENABLED, this, "sendRequestPacket: UPNCredentials");
							UPNCredentials upn = (UPNCredentials)accessToken;
							nc = new NetworkCredential(upn.getUPN(), upn.getPassword());
						} 
						else if (accessToken is UserDomainPasswordCredentials) 
						{
							Trace.traceIf(NETWORK_TRACING_ENABLED, this, "sendRequestPacket: UserDomainPasswordCredentials");
							UserDomainPasswordCredentials cred = (UserDomainPasswordCredentials)accessToken;
							nc = new NetworkCredential(cred.getUser(), cred.getPassword(), cred.getDomain());
						} 
						else if (accessToken is WindowsToken) 
						{
							WindowsToken wt = (WindowsToken)accessToken;
							if (NETWORK_TRACING_ENABLED)
							{
								Trace.trace(this, "sendRequestPacket: identity before impersonation: " 
									+ WindowsIdentity.GetCurrent().Name);
							}
							// Impersonation stays active until the finally block below, so
							// DefaultCredentials and the request stream both run as the token's
							// identity.
							imp = wt.getWindowsIdentity().Impersonate();
							nc = CredentialCache.DefaultCredentials;
						}
					}        
					if (NETWORK_TRACING_ENABLED)
					{
						Trace.trace(this, "sendRequestPacket: identity before web request: " 
							+ WindowsIdentity.GetCurrent().Name);
					}

					// transport is used as the URI scheme, which is why only "http" and "https"
					// are accepted during initialization.
					String uri = transport + "://" + obrotroServer;

					// IIS HTTPS require non-default TCP port in the URL
					if (obrotroServerTcpPort != 80) 
					{
						uri = System.String.Concat(uri, ":" + obrotroServerTcpPort);
					}
						
					// For Integrated Security, use the specified path
					uri = System.String.Concat(uri, nc != null ? integratedServicePath : servicePath);

					Trace.traceIf(NETWORK_TRACING_ENABLED, this, "sendRequestPacket: creating HttpWebRequest for: " 
						+ uri);

					request = (HttpWebRequest) WebRequest.Create(uri);

					// setup HTTP headers

					request.Method = "POST";

					request.ContentType = "text/xml";

					request.KeepAlive = true;

					request.ContentLength = xmlArray.Length;

					if (nc != null) 
					{
						request.Credentials = nc;
					}

					/* DotNet will encapsulate the xmlArray into a HTTPStream automatically. */
					System.IO.Stream stream = request.GetRequestStream();

					// Writing the body sends the request; the response is read later from the same
					// request field in receiveResponsePacketImpl.
					stream.Write(xmlArray, 0, xmlArray.Length);

					stream.Close();		
				}
				finally
				{
					if (imp != null)
					{
						// Undo restores the caller's identity before the method returns, even when
						// the request fails.
						imp.Undo();
						imp.Dispose();
					}
				}
			}
			catch (System.Net.WebException e)
			{
				Trace.traceIf(NETWORK_TRACING_ENABLED, this, "sendRequestPacket: exception=" , e);
				// Any WebException during sending, including an authentication failure, is
				// reported as ConnectionRefused.
				throw new WireException("ConnectionRefused", obrotroServer, new java.lang.Integer(obrotroServerTcpPort));
			}

			if (NETWORK_TRACING_ENABLED)
			{
				Trace.trace(this, "sendRequestPacket: identity after web request: " + WindowsIdentity.GetCurrent().Name);
			}
		}


		/// <summary>
		/// Default implementation of <see cref="TransactionTransport"/>.<see cref="TransactionTransport.receiveResponsePacketImpl"/>
		/// </summary>
		public override XmlMessage receiveResponsePacketImpl(XmlMarshall marshaller)
		{
			XmlMessage xmlResponse = null;
			WebResponse response = null;
			java.io.InputStream stream = null;
			try
			{
                response = request.GetResponse();

                stream = new DotNetXmlInputStream(response.GetResponseStream());

                /* We need to peek at the response headers for Transfer-Coding */
                /* and determine if we need to make chunking or byte counting  */
                /* the stream that's actually read by the XML library.         */
                String transferEncoding = response.Headers["Transfer-Encoding"];
                String transferCoding = response.Headers["Transfer-Coding"];

                // The body is de-chunked here only when chunking is announced through
                // Transfer-Coding but not through Transfer-Encoding, which .NET already decodes.
                if (String.Equals("chunked", transferCoding, StringComparison.OrdinalIgnoreCase) && !String.Equals("chunked", transferEncoding, StringComparison.OrdinalIgnoreCase))
                {
					HttpDataInputStream dataStream = new HttpDataInputStream(stream, false);
					// The value -1 is passed as the second argument to setChunking.
					dataStream.setChunking(true, -1);
					stream = new CharlotteXmlInputStream(dataStream);
                }

                xmlResponse = marshaller.MessageDataReceived(stream);
			}
			catch (WebException e)
			{
				// HTTP protocol errors are converted through handleHttpErrorPacket. Other
				// WebException statuses are reported as ServerReadError, which is retried.
				if (e.Status.Equals(WebExceptionStatus.ProtocolError))
				{
					if (e.Response is HttpWebResponse)
					{
						HttpWebResponse httpResponse = (HttpWebResponse)e.Response;
						Trace.traceIf(NETWORK_TRACING_ENABLED, this, "receiveResponsePacketImpl: status code=" 
							+ httpResponse.StatusCode
							+ ", description=" + httpResponse.StatusDescription);
						// This is expected to throw. If it returns instead, the method also
						// returns null.
						handleHttpErrorPacket((int)httpResponse.StatusCode, httpResponse.StatusDescription);
					}
					else
					{
						throw new InternalException("InternalError");
					}		
				}
				else
				{
					Trace.traceIf(NETWORK_TRACING_ENABLED, this, "receiveResponsePacketImpl: exception=" , e);
					throw new WireException("ServerReadError", e.Message);
				}
			} 
			finally
			{
				try 
				{
					if (stream != null) 
					{
						// Closing the wrapper stream can fail; that failure is ignored so the
						// response is still closed.
						stream.close();
					}
				}
				catch (java.io.IOException) 
				{
					// ignore
				}

				if (response != null) 
				{
					response.Close();
				}
			}
			return xmlResponse;
		}
		
		/// <summary>
		/// Default implementation of <see cref="TransactionTransport"/>.<see cref="TransactionTransport.closeStream"/>
		/// </summary>
		public override void closeStream(bool bDestroyConnection)
		{
			// this is handled by the .NET classes
		}
	}
}
