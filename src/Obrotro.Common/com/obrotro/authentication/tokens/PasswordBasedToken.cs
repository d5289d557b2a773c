using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.authentication.tokens
{
	/**
	 * Interface to be implemented by tokens which contain a secret value
	 * intended to identify the user, such as identifier/password style
	 * tokens.
	 */
	[JavaInterface]
	public interface PasswordBasedToken
	{
		/**
		 * Gets the contained password string
		 */
		String getPassword();

		/**
		 * Returns whether the password expiration indicator that may be
		 * encoded in this credential has been set via expirePassword()
		 */
		bool hasPasswordExpired();

		/**
		 * Indicates that the password within this credential has expired.  This
		 * would be called by post-authentication error handling code where
		 * pre-authentication password expiry checking was not possible. Once
		 * set, it cannot be unset.
		 */
		void expirePassword();
	}
}
