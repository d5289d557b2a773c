/*
 * Sends an NFuse credential check for an access token and keeps the password expiry details from
 * the reply. TransactImpl converts the token to NFuse credentials and exchanges one request. It
 * then either passes error replies to handleResponseError or copies the warning flag and day
 * count, which the two getters return afterwards.
 */
using System;

using com.obrotro.xml;
using com.obrotro.xml.rt;
using com.obrotro.xml.NFuseProtocol;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.wing.core.xmlclient.types;
using com.obrotro.authentication.tokens;
namespace com.obrotro.wing.core.xmlclient.transactions.nfuse {
	public class ValidateCredentialsTransaction : NFuseProtocolTransaction {

		private bool showPasswordExpiryWarning;
		private int daysUntilPasswordExpiry;
		private AccessToken accessToken;

		public ValidateCredentialsTransaction ( IOConfig ioConfig ,
												AccessToken accessToken ,
												MPSService mpsService  )
			: base ( ioConfig , mpsService  )
		{            
			showPasswordExpiryWarning = false;
			// -1 and false stay in place unless a ResponseValidateCredentials reply is read.
			daysUntilPasswordExpiry = -1;
			this.accessToken = accessToken;
			
		}
		public override void TransactImpl (  )
		{
			RequestValidateCredentials requestValidateCredentials = new RequestValidateCredentials ( );
			// A null token fails with InternalException before anything is sent.
			if ( accessToken != null  )  							
				requestValidateCredentials . Credentials = AccessTokenConverter . accessTokenToNFuseCredentials ( accessToken  );
			else
				throw new InternalException ( "InternalError"  );	

			XmlMessage [ ] responsePackets = sendAndReceiveXmlMessage ( requestValidateCredentials  );
			// Only the first response packet is examined.
			XmlMessage response = ( XmlMessage ) responsePackets [ 0 ];
			if ( ! ( response  is ResponseValidateCredentials)  ) {
				if ( response  is ResponseError  )  
					handleResponseError ( response  );
				else
					throw new WireException ( "BadCharlotteSyntax"  );
			}
			else {
				ResponseValidateCredentials responseValidateCredentials = ( ResponseValidateCredentials ) response;

				// An ErrorId or an MPSError on an otherwise valid reply goes through the same
				// error handling as a ResponseError.
				if ( ( ( String )responseValidateCredentials . ErrorId != null )  || ( responseValidateCredentials . MPSError != null ) )  
					handleResponseError ( responseValidateCredentials  );

				showPasswordExpiryWarning = ( bool ) ( ( bool )responseValidateCredentials . ShowPasswordExpiryWarning  );
				daysUntilPasswordExpiry = ( int ) responseValidateCredentials . DaysUntilPasswordExpiry;
			}

		}

		public virtual bool getShowPasswordExpiryWarning (  )
		{return showPasswordExpiryWarning;}

		public virtual int getDaysUntilPasswordExpiry (  )
		{return daysUntilPasswordExpiry;}
	}
}
