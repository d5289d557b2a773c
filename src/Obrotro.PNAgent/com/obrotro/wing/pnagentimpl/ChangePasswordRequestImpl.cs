/*
 * Wraps one change-password request and answers it against an ordered list of farm sources. The
 * old credentials in the request become an access token on first use, and that token is cached.
 * The token is then checked farm by farm until one farm returns a validity result, which is also
 * cached so the expiry and validity checks share it. changePassword asks each farm in turn to make
 * the change, and getChangePasswordResponse builds the reply text through the owning service. The
 * checks and the change can be called in any order, because each fetches the cached token or
 * validity itself.
 */
using com.obrotro.wing;
using com.obrotro.wing.core.xmlclient.util;
using com.obrotro.wing.pnagent;
using com.obrotro.wing.types;
using com.obrotro.xml.AdminProtocol;
using com.ms.vjsharp.lang;
using java.lang;



namespace com.obrotro.wing.pnagentimpl
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/wing/pnagent/ChangePasswordRequest;")]
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public class ChangePasswordRequestImpl : com.obrotro.wing.pnagent.ChangePasswordRequest
	{
		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/IllegalArgumentException;")]
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ChangePasswordRequestImpl(PNAgentServiceImpl service, com.obrotro.xml.AdminProtocol.RequestChangePassword rcp, com.obrotro.wing.core.Source[] farms)
		{
			// All three are required, because every later method uses rcp, farms or service
			// without checking for null.
			if (rcp == null || service == null || farms == null)
			{
				throw new java.lang.IllegalArgumentException("ChangePasswordRequestImpl cannot take a null parameter");
			}
			this.farms = farms;
			this.rcp = rcp;
			this.service = service;
		}
		
		
		/// <exception cref="com.obrotro.wing.SourceIOException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
		public virtual com.obrotro.authentication.tokens.AccessToken getAccessToken()
		{
			// Built from the request's user name, domain and old password, then reused; if the
			// converter returns null, the conversion runs again on the next call.
			if (token == null)
			{
				token = com.obrotro.wing.core.xmlclient.util.AccessTokenConverter.credentialsToAccessToken(rcp.UserName, rcp.Domain.content, rcp.OldPassword, rcp.Domain.type);
			}
			return token;
		}
		
		
		/// <exception cref="com.obrotro.wing.SourceIOException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
		private com.obrotro.wing.AccessTokenValidity getAccessTokenValidity()
		{
			// Farms are asked in array order and the first non-null validity wins, so later farms
			// are not contacted. A null outcome is not cached, so the next call asks the farms
			// again. That happens with no token, no farms, or no farm answering.
			if (tokenValidity == null)
			{
				com.obrotro.wing.AccessTokenValidity res = null;
				com.obrotro.authentication.tokens.AccessToken token = getAccessToken();
				if (token != null)
				{
					for (int i = 0; i < farms.Length && res == null; i++)
					{
						res = ((com.obrotro.wing.AccessTokenValidator)farms[i]).checkAccessTokenWithExpiry(token);
					}
				}
				tokenValidity = res;
			}
			return tokenValidity;
		}
		
		
		/// <exception cref="com.obrotro.wing.SourceIOException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
		public virtual bool isAccessTokenExpired()
		{
			// With no validity result from any farm the token counts as not expired.
			bool res = false;
			com.obrotro.wing.AccessTokenValidity validity = getAccessTokenValidity();
			if (validity != null)
			{
				// Any one of three signals counts as expired: zero days left until the password
				// expires, a failure because the secret expired, or a success reported as being in
				// the expiry period.
				if (validity.getDaysUntilPasswordExpiry() == 0 || validity.getValidationResult() == com.obrotro.wing.types.AccessTokenValidationResult.FAILED_SECRET_EXPIRED || validity.getValidationResult() == com.obrotro.wing.types.AccessTokenValidationResult.SUCCESS_IN_EXPIRY_PERIOD)
				{
					res = true;
				}
			}
			return res;
		}
		
		
		/// <exception cref="com.obrotro.wing.SourceIOException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
		public virtual bool isAccessTokenValid()
		{
			// With no validity result the token is treated as invalid; isAccessTokenExpired reuses
			// the cached validity rather than asking the farms again.
			bool res = false;
			com.obrotro.wing.AccessTokenValidity validity = getAccessTokenValidity();
			if (validity != null)
			{
				// The access token is valid
				if (validity.getValidationResult().isSuccess())
				{
					res = true;
				}
				// The access token is invalid, but because it is expired,
				// the pnagent should send the user to change the password
				else if (isAccessTokenExpired())
				{
					res = true;
				}
			}
			return res;
		}
		
		
		/// <exception cref="com.obrotro.wing.SourceIOException"></exception>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wing/SourceIOException;")]
		public virtual com.obrotro.wing.types.ChangePasswordResult changePassword()
		{
			// Farms are tried in order while they report NOT_SUPPORTED, and the first other
			// result, success or failure, ends the loop. With no farms, or none supporting the
			// change, NOT_SUPPORTED is returned.
			com.obrotro.wing.types.ChangePasswordResult res = com.obrotro.wing.types.ChangePasswordResult.NOT_SUPPORTED;
			com.obrotro.authentication.tokens.AccessToken token = getAccessToken();
			for (int i = 0; i < farms.Length && res == com.obrotro.wing.types.ChangePasswordResult.NOT_SUPPORTED; i++)
			{
				res = ((com.obrotro.wing.PasswordChanger)farms[i]).changePassword(token, rcp.OldPassword, rcp.NewPassword);
			}
			return res;
		}
		
		
		public virtual string getChangePasswordResponse()
		{
			return service.generateChangePasswordResponse(null);
		}
		
		
		private com.obrotro.wing.core.Source[] farms;
		
		private com.obrotro.xml.AdminProtocol.RequestChangePassword rcp;
		
		private PNAgentServiceImpl service;
		
		/// <summary>
		/// Cached by getAccessToken.
		/// </summary>
		private com.obrotro.authentication.tokens.AccessToken token;
		
		/// <summary>
		/// Cached by getAccessTokenValidity once some farm returns a non-null result.
		/// </summary>
		private com.obrotro.wing.AccessTokenValidity tokenValidity;
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
