using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.authentication.tokens
{
	/**
	 * Interface to be implemented by tokens which can have their contained
	 * secret value replaced, such as passwords or PIN codes.
	 */
	[JavaInterface]
	public interface ChangeableSecretToken
	{
		/**
		 * Changes the secret value to a new value.  This is used for changing
		 * passwords or PIN codes.  It may not be meaningful to use this method,
		 * for example it cannot be used to change a user ID that forms part of
		 * an access token.
		 *
		 * @param value The new value of the secret.  Cannot be null.
		 */
		void setSecret(String value);
	}
}
