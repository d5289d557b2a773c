using com.obrotro.xml;
using com.obrotro.xml.rt;
using com.obrotro.xml.RadeProtocol;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.wing.core.xmlclient.types;
namespace com.obrotro.wing.core.xmlclient.transactions.rade {
	// A generic transaction which allows for sending a raw xml request and does no
	// error checking on the response.
	public class GenericRadeTransaction : RadeProtocolTransaction {
		/// <summary>
		/// This class does no validation of the response message.
		/// </summary>
		XmlMessage radeRequest = null ;
		XmlMessage radeResponse = null ;

		public GenericRadeTransaction ( IOConfig ioConfig , MPSService mpsService , XmlMessage radeRequest ) 
			: base ( ioConfig , mpsService  )
		{
			this.radeRequest = radeRequest;
			
		}

		public virtual XmlMessage getResponseMessage (  ) {return radeResponse;}
		 
		public override void TransactImpl (  )
		{
			XmlMessage [ ] responsePackets = sendAndReceiveXmlMessage ( radeRequest );	

			// Only a null first packet is rejected; any message type is accepted.
			if ( responsePackets [ 0 ] == null  ) 
				throw new WireException ( "BadCharlotteSyntax"  );		

			radeResponse = responsePackets [ 0 ];

		} //TransactImpl
	} //GenericRadeTransaction

}
