using System;

namespace com.obrotro.wing.core.xmlclient.util{
		using com.obrotro.wing.core.xmlclient.types;
		using com.obrotro.wing.types;
		
		/// <summary> Used to convert from WS specific exception statuses to token statuses.</summary>
		public class AccessStatusConverter
		{
			private AccessStatusConverter()
			{
			}
			
			/// <summary> To invoke when a login failed was received in a login reply.
			/// 
			/// </summary>
			/// <param name="tse">	The Charlotte exception.
			/// 
			/// </param>
			/// <returns>	The corresponding token code or null if no corresponding code could be found.
			/// </returns>
			public static AccessTokenValidationResult convertToCode(TransactionStatusException tse)
			{
				AccessTokenValidationResult code = null;
                // Only these six IDs map to a code; any other ID gives null.
                if (tse.isEqual(TransactionStatusException.ErrorId_CharlotteErrorAccountDisabled))
                    code = AccessTokenValidationResult.FAILED_ACCOUNT_DISABLED;
                else if (tse.isEqual(TransactionStatusException.ErrorId_CharlotteErrorAccountLockedOut))
					code = AccessTokenValidationResult.FAILED_ACCOUNT_LOCKED_OUT;
                else if (tse.isEqual(TransactionStatusException.ErrorId_CharlotteErrorCredentialsExpired))
					code = AccessTokenValidationResult.FAILED_ACCOUNT_EXPIRED;
                else if (tse.isEqual(TransactionStatusException.ErrorId_CharlotteErrorCredentialsMustChange))
					code = AccessTokenValidationResult.FAILED_SECRET_EXPIRED;
                else if (tse.isEqual(TransactionStatusException.ErrorId_CharlotteErrorInvalidLogonHours))
					code = AccessTokenValidationResult.FAILED_OUTSIDE_LOGIN_HOURS;
                else if (tse.isEqual(TransactionStatusException.ErrorId_CharlotteErrorBadCredentials))
					code = AccessTokenValidationResult.FAILED;
				
				return code;
			}
			
			/// <summary> To invoke when a login failed was received in a login reply.
			/// 
			/// </summary>
			/// <param name="tse">   The Charlotte exception.
			/// </param>
			/// <param name="msg">   The message to insert in the exception.
			/// </param>
			/// <param name="token"> The token that was used to log on.
			/// </param>
			/// <param name="sourceName"> The name of the session gatherer that failed.
			/// </param>
			/// <param name="validator"> 	The validator to use when another login needs to be tried.
			/// </param>
			/// <param name="changer">	The PasswordChanger that should be used to change the password before another login attempt.
			/// </param>
			/// <returns>	The token status or null if no corresponding status could be found.
			/// </returns>
			public static AccessTokenException convertToException(TransactionStatusException tse, System.String msg, 
				com.obrotro.authentication.tokens.AccessToken token, System.String sourceName, AccessTokenValidator validator, 
				PasswordChanger changer)
			{
				AccessTokenException exception = null;
				AccessTokenValidationResult code = convertToCode(tse);
				// Returns null for unmapped IDs, so callers must handle a failure with no token
				// equivalent.
				if (code != null)
				{
					if (code == AccessTokenValidationResult.FAILED_SECRET_EXPIRED)
					{
						// Only this case receives the PasswordChanger, so the caller can change
						// the password before trying again.
						exception = new PasswordExpiredException(msg, token, sourceName, validator, changer);
					}
					else
					{
						exception = new AccessTokenInvalidException(msg, token, sourceName, validator, code);
					}
				}
				return exception;
			}
		}
}
