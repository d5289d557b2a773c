/*
 * Base class for transactions that send one XML request and read the reply. A subclass implements
 * TransactImpl to build its request, calls sendAndReceiveXmlMessage and inspects the reply, while
 * this class owns the transport and the marshaller. The constructor picks a transport from the
 * integrated flag, gets a marshaller from the subclass's getProtocolMarshaller, then initializes
 * the transport with server, port, path and SSL settings. Transact wraps TransactImpl and closes
 * the stream after success, or after a WireException, which it logs and rethrows. Sends are
 * retried up to the configured network retry count for a fixed set of wire error ids.
 */
using System;

using com.obrotro.xml;
using com.obrotro.xml.rt;
using com.obrotro.wing.util;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.wi.util;
using com.obrotro.authentication.tokens;
using com.obrotro.wing.core.xmlclient.transactions.rade;
using com.obrotro.wing.core.xmlclient.transactions.nfuse;

namespace com.obrotro.wing.core.xmlclient.transactions {
	public abstract class ParsedTransaction {
		
		/// <summary>
		/// Read once, when the class loads; the catch in Transact checks Trace.enabled("Network")
		/// again on each call instead.
		/// </summary>
		private static readonly  bool NETWORK_TRACING_ENABLED = Trace.enabled("Network");
		
		public IOConfig ioConfig;
		public XmlMarshall marshaller ;
		public String requestClass ;
		

		private TransactionTransport trTransport = null ;
		/// <summary>
		/// Total number of send attempts sendAndReceiveXmlMessage makes, taken from the network
		/// retries setting; with 0 the loop never runs.
		/// </summary>
		private int retryCount = 0;

		/// <summary>
		/// Name of the resource bundle in which both log overloads look up their message keys.
		/// </summary>
		private const String RESBUNDLE = "xmlclient_strings";
		private const String MSGKEY_STREAM_IO_ERROR                   = "ParsedTransaction.StreamIOError";
		private const String MSGKEY_PREMATURE_PACKET_END              = "ParsedTransaction.PrematurePacketEnd";
		private const String MSGKEY_UNREAD_STREAM_DATA                = "ParsedTransaction.UnreadStreamData";
		private const String MSGKEY_UNSUPPORTED_REQUEST               = "ParsedTransaction.UnsupportedRequest";
		private const String ERROR_ID = "ErrorId";

		public abstract void TransactImpl ();
		 
		public abstract XmlMarshall getProtocolMarshaller () ;

		 
		/// <summary>
		/// Chains to the full constructor with no integrated service path, the integrated flag off,
		/// and no SSL server (null, port 0).
		/// </summary>
		public ParsedTransaction ( IOConfig ioConfig ,
								   String transport ,
								   String obrotroServer ,
								   int obrotroServerTcpPort ,
								   String servicePath  )
			: this ( ioConfig , transport, obrotroServer , obrotroServerTcpPort , servicePath , null , false  )
		{
		}
		 
		public ParsedTransaction ( IOConfig ioConfig ,
								   String transport ,
								   String obrotroServer  ,
								   int obrotroServerTcpPort  ,
								   String servicePath  ,
								   String integratedServicePath  ,
								   bool bIntegrated)
			: this ( ioConfig , transport , obrotroServer , obrotroServerTcpPort , servicePath , integratedServicePath , bIntegrated , null , 0 )
		{
		}
		 
		/// <summary>
		/// Same as the first constructor, but with an SSL server and port and the integrated flag
		/// off.
		/// </summary>
		public ParsedTransaction ( IOConfig ioConfig ,
								   String transport ,
								   String obrotroServer ,
								   int obrotroServerTcpPort ,
								   String servicePath ,
								   String sslServer ,
								   int sslServerTcpPort  )
			: this ( ioConfig , transport , obrotroServer , obrotroServerTcpPort , servicePath , null , false , sslServer , sslServerTcpPort  )
		{
		}
		 
		/// <summary>
		/// Order matters here: initializeMarshaller calls the abstract getProtocolMarshaller before
		/// any subclass constructor body has run, so an override can only rely on what is already
		/// set, such as constants. retryCount is also set before any send can use it.
		/// </summary>
		public ParsedTransaction ( IOConfig ioConfig ,
								   String transport ,
								   String obrotroServer  ,
								   int obrotroServerTcpPort  ,
								   String servicePath  ,
								   String integratedServicePath  ,
								   bool   bIntegrated  ,
								   String sslServer  ,
								   int sslServerTcpPort  )
		{
			this.ioConfig = ioConfig;
			retryCount = ioConfig.getNetworkRetries();
			trTransport = TransactionTransportSwitch . getTransactionTransport( bIntegrated );
			initializeMarshaller ( );		
			trTransport.initialize ( ioConfig , transport , obrotroServer , obrotroServerTcpPort , servicePath , integratedServicePath , sslServer , sslServerTcpPort );		
		}

		/// <summary>
		/// On success the stream is closed normally. Exceptions other than WireException leave
		/// without either close.
		/// </summary>
		public virtual void Transact ( )
		{
			try {
				TransactImpl();//this will call the protocol specific transaction. eg: NFuseProtocolTransaction.TransactImpl()
				trTransport.closeStream ( );
			}
			catch ( WireException e ) {
				if ( Trace.enabled ( "Network" ) )		
					Trace.trace ( this , "Transact: exception=" , e );
				logWireException ( e );
				// The close is told whether the error id is one of the retryable ones from
				// isRecoverableNetworkError.
				trTransport.closeStream ( isRecoverableNetworkError ( e ) );         
				throw;                
			}
		}
		
		/// <summary>
		/// Maps groups of error ids, compared case-insensitively, to four message keys and passes
		/// the id as the message argument; an id outside these groups is not logged.
		/// </summary>
		private void logWireException ( WireException e ) {
			if ( String.Equals ( e . getErrorId ( ) , "PrematurePacketEnd" , StringComparison.OrdinalIgnoreCase )
				||	String.Equals ( e . getErrorId ( ) , "BadHTTPSyntax" , StringComparison.OrdinalIgnoreCase ) ) {
					log ( MessageType.ERROR , MSGKEY_PREMATURE_PACKET_END , e . getErrorId ( )  );   
			} else if ( String.Equals ( e . getErrorId ( ) , "ServerReadError" , StringComparison.OrdinalIgnoreCase )
				||	String.Equals ( e . getErrorId ( ) , "ServerReadErrorSsl" , StringComparison.OrdinalIgnoreCase ) ) {
					log ( MessageType.ERROR , MSGKEY_STREAM_IO_ERROR , e . getErrorId ( )  );   
			} else if ( String.Equals ( e . getErrorId ( ) , "CharlotteErrorVersionMismatch" , StringComparison.OrdinalIgnoreCase )
				||	String.Equals ( e . getErrorId ( ) , "CharlotteErrorParserError" , StringComparison.OrdinalIgnoreCase )
				||	String.Equals ( e . getErrorId ( ) , "HttpErrorPacket405" , StringComparison.OrdinalIgnoreCase )
				) {
					log ( MessageType.ERROR , MSGKEY_UNSUPPORTED_REQUEST , e . getErrorId ( )  );   
			} else if ( String.Equals ( e . getErrorId ( ) , "ServerWriteError" , StringComparison.OrdinalIgnoreCase )
					|| String.Equals ( e . getErrorId ( ) , "XmlParserErrorGeneric" , StringComparison.OrdinalIgnoreCase )
					|| String.Equals ( e . getErrorId ( ) , "XmlParserErrorBadXml" , StringComparison.OrdinalIgnoreCase ) ) {
					log ( MessageType.ERROR , MSGKEY_UNREAD_STREAM_DATA , e . getErrorId ( )  );   
			}
		}

		/// <summary>
		/// Each attempt sends the request and reads the response with the current marshaller and
		/// stops at the first attempt that gets through. A retryable error before the last attempt
		/// rebuilds the marshaller and may reinitialize the transport. A retryable error on the
		/// last attempt is rethrown, and any other error is rethrown at once.
		/// </summary>
		public virtual XmlMessage [ ] sendAndReceiveXmlMessage ( XmlMessage request ,
														 AccessToken accessToken  )
		{

			XmlMessage [ ] responsePackets = null;
			// Saved so createErrorInfoFromResponse can tag the error info with the type of the
			// last request sent.
			requestClass = request.GetType().FullName;
			Trace.traceIf ( NETWORK_TRACING_ENABLED , this , "sendAndReceiveXmlMessage: request=" + request + ", accessToken=" + accessToken  );

			for ( int retriesDone = 0; retriesDone < retryCount; retriesDone ++ ) {
				try {
					trTransport.sendRequestPacket ( marshaller , request , accessToken );
					responsePackets = trTransport.receiveResponsePacket ( marshaller );
					break; //we are done with our request....
				}
				catch ( WireException e ) {
					e.setRequestClass ( request.GetType().FullName  );
					Trace.traceIf ( NETWORK_TRACING_ENABLED , this , "sendAndReceive: exception=" , e );

					if ( isRecoverableNetworkError ( e ) ) {
						// With retryCount 3, a failure on attempt 0 or 1 gives 1 or 2, less than
						// 3, so the loop retries; a failure on attempt 2 gives 3 and is rethrown.
						if ( retriesDone+1 >= retryCount  )  {
							throw;
						}
						else {
							initializeMarshaller ( );
							if ( retryShouldReInitTransport ( retriesDone , e ) ) {
								trTransport.closeStream ( );
								trTransport.initializeTransport ( );
							}
							continue; //retry with a valid socket and stream
						}
					} else
						throw;
				}
			}
			// Stays null when retryCount is zero or less, since then the loop body never runs.
			return responsePackets;
		}	

		/// <summary>
		/// Seven ids count as retryable. Version-mismatch, parser-error and HTTP 405 ids are logged
		/// by logWireException but never retried.
		/// </summary>
		private bool isRecoverableNetworkError ( WireException e ) {

			return String.Equals ( e . getErrorId ( ) , "ServerReadError" , StringComparison.OrdinalIgnoreCase )
				|| String.Equals ( e . getErrorId ( ) , "ServerReadErrorSsl" , StringComparison.OrdinalIgnoreCase )
				|| String.Equals ( e . getErrorId ( ) , "ServerWriteError" , StringComparison.OrdinalIgnoreCase )
				|| String.Equals ( e . getErrorId ( ) , "PrematurePacketEnd" , StringComparison.OrdinalIgnoreCase )
				|| String.Equals ( e . getErrorId ( ) , "BadHTTPSyntax" , StringComparison.OrdinalIgnoreCase )
				|| String.Equals ( e . getErrorId ( ) , "XmlParserErrorGeneric" , StringComparison.OrdinalIgnoreCase )
				|| String.Equals ( e . getErrorId ( ) , "XmlParserErrorBadXml" , StringComparison.OrdinalIgnoreCase ); 
			
		}

		/// <summary>
		/// Returns false only when all three tests hold: this is the second-to-last attempt, socket
		/// pooling is on, and the error is a read error. Example: retryCount 4, attempt 2, pooling
		/// on, ServerReadError gives 2+2 == 4, so the stream is kept for the final attempt; attempt
		/// 1 or a ServerWriteError would reinitialize.
		/// </summary>
		private bool retryShouldReInitTransport ( int attempt , WireException e ) {

			bool retryOnServerWithNormalSocks = ( attempt + 2 == retryCount );
			bool isSocketPoolingEnabled 
					= ioConfig.getSocketFactory()
								.isSocketPoolingEnabled();
			bool bPooledSocketReadError 
					= String.Equals ( e . getErrorId ( ) , "ServerReadError" , StringComparison.OrdinalIgnoreCase )
					||
					String.Equals ( e . getErrorId ( ) , "ServerReadErrorSsl" , StringComparison.OrdinalIgnoreCase );								

			return ! ( retryOnServerWithNormalSocks
					   && isSocketPoolingEnabled
					   && bPooledSocketReadError 
				     );		
			  
		}

		public virtual XmlMessage [ ] sendAndReceiveXmlMessage ( XmlMessage request )
		{
			return sendAndReceiveXmlMessage ( request , null );
		}
		 
		/// <summary>
		/// Looks up errorId as a key in the RESBUNDLE bundle and sends the localized message to the
		/// diagnostic logger.
		/// </summary>
		public virtual void log ( MessageType severity , String errorId ) {
			StaticEnvironmentAdaptor seAdaptor = ioConfig.getStaticEnvironmentAdaptor();
			LocalizableString message = new LocalizableString (
			    seAdaptor.getResourceBundleFactory(RESBUNDLE) ,
			    errorId
			);
			seAdaptor.getDiagnosticLogger().log ( severity , message );
		}
		 
		/// <summary>
		/// Same as the overload above, but with one argument for the message.
		/// </summary>
		public virtual void log ( MessageType severity , String errorId , String arg ) {
			StaticEnvironmentAdaptor seAdaptor = ioConfig.getStaticEnvironmentAdaptor();
			LocalizableString message = new LocalizableString (
			    seAdaptor.getResourceBundleFactory(RESBUNDLE) ,
			    errorId,
			    arg
			);
			seAdaptor.getDiagnosticLogger().log ( severity , message );
		}
		 
		/// <summary>
		/// Throws InternalException when the subclass supplies no marshaller, so after any call
		/// that returns, marshaller is non-null.
		/// </summary>
		private void initializeMarshaller (  ) {
			marshaller = getProtocolMarshaller( );
			if ( marshaller  == null )
				throw new InternalException ( "InternalError" );
		}
		
		public virtual void handleResponseError ( XmlMessage response )
		{
			handleResponseError ( response , null );
		}

		 
		/// <summary>
		/// args may be null; it is set on the error info before ErrorResponsePacket.handleError
		/// gets it.
		/// </summary>
		public virtual void handleResponseError ( XmlMessage response ,String [] args ) 
		{
			XmlServiceErrorInfo serviceErrorInfo = createErrorInfoFromResponse ( response );
			serviceErrorInfo.setArguments(args);
			ErrorResponsePacket.handleError(serviceErrorInfo);
		}
		 
		 
		/// <summary>
		/// A missing or non-string ErrorId field gives a null error id; requestClass is still null
		/// if nothing has been sent on this instance.
		/// </summary>
		public virtual XmlServiceErrorInfo createErrorInfoFromResponse ( XmlMessage response ) {
			String errorId = null;
			Object o = response.getObjectField ( ERROR_ID );
			if ( o  is String) {
			    errorId = ( String ) o;
			}
			XmlServiceErrorInfo serviceErrorInfo = new XmlServiceErrorInfo( requestClass , errorId );
			return serviceErrorInfo;
		}
		
	}
}
