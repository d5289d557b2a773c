using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.authentication.tokens
{
	/**
	 *
	 *  An access token for use with UPN based credentials
	 *  <P>
	 *  A UPNCredentials object represents an identifier with a password for an
	 *  account in UPN format.
	 *  In order to remove the password from the object, it must be
	 *  destroyed by calling the destroy method.
	 */
	public class UPNCredentials
	: ChangeablePasswordBasedAccessToken
	{
		private String upn;

		/**
		 * Creates a new UPN-based user representation access token.
		 *
		 * @param upn the user principle name of the user
		 * e.g. "username@mycompany.com" may not be null and must contain
		 * an @ character or a IllegalArgumentException will be thrown.
		 *
		 * @param password the password for the user with the UPN
		 *
		 * @throws IllegalArgumentException if the upn or password parameters are
		 * null or invalid.
		 */
		public UPNCredentials(String upn, String password)
		{
			// Empty input is rejected here, and the '@' check below catches the rest.
			if (upn == null || upn.Length == 0 )
			{
				throw new java.lang.IllegalArgumentException(
					"UPN must be non-null and non-empty");
			}

			if (password == null)
			{
				throw new java.lang.IllegalArgumentException(
					"Password must be non-null");
			}

			// Requiring an '@' means LastIndexOf('@') in getShortUserName and getFullDomain is
			// never -1.
			if (upn.IndexOf('@') < 0)
			{
				throw new java.lang.IllegalArgumentException(
					"UPNs must contain an '@' character");
			}

			this.upn = upn;
			this.password = password.ToCharArray();
		}

		/**
		 * Returns the user identifier in its UPN form "username@mycompany.com".
		 *
		 * @return user identifier in UPN form
		 * @throws java.lang.IllegalStateException if this object has been destroyed.
		 */
		public override String getUserIdentity()
		{
			checkState();
			return upn;
		}

		/**
		 * Returns the user name (anything before the @ character) in a user
		 * representation identifier e.g. "username" for user identifier
		 * username@mycompany.com
		 *
		 * @return the user name portion of the identifier
		 * @throws java.lang.IllegalStateException if this object has been destroyed.
		 */
		public override String getShortUserName()
		{
			checkState();
			return upn.Substring(0, upn.LastIndexOf('@'));
		}

		/**
		 * Returns the full domain (anything after the last @ character) in a user
		 * representation identifier e.g. "mycompany.com" for user identifier
		 * username@mycompany.com.
		 *
		 * @return the user name portion of the identifier
		 * @throws java.lang.IllegalStateException if this object has been destroyed.
		 */
		public virtual String getFullDomain()
		{
			checkState();
			return upn.Substring(upn.LastIndexOf('@') + 1);
		}

		/**
		 * Returns the topmost domain (anything up to the first '.' character) in a
		 * user representation identifier e.g. "mycompany" for user identifier
		 * username@mycompany.com
		 *
		 * @return the user name portion of the identifier
		 * @throws java.lang.IllegalStateException if this object has been destroyed.
		 */
		public virtual String getShortDomain()
		{
			checkState();
			String fullDomain = getFullDomain();
			// "mycompany.com" gives "mycompany". A domain with no dot is returned whole.
			int posDot = fullDomain.IndexOf('.');
			return (posDot < 0 ? fullDomain : fullDomain.Substring(0, posDot));
		}

		/**
		 * Returns an account identifier containing information about the user.
		 *
		 * @return the account identifier for the credential.
		 */
		public override AccountIdentity getAccountIdentity()
		{
			return new AccountIdentity(upn, null, AccountIdentity.TYPE_NT);
		}

		/**
		 * Returns the user representation identifier e.g. return the string
		 * username@mycompany.com
		 *
		 * @return the user view identifier as a String
		 * @throws java.lang.IllegalStateException if this object has been destroyed.
		 */
		public virtual String getUPN()
		{
			checkState();
			return upn;
		}
	}
}
