using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.authentication.tokens
{
	/**
	 *
	 *  An access token for use with Windows domain based credentials
	 *  <P>
	 *
	 *  A UserDomainPasswordCredentials object represents an identifier with a
	 *  pass- word for an account on a Microsoft Windows domain.  In order to
	 *  remove the password from the object, it must be destroyed by calling the
	 *  destroy method.
	 */
	public class UserDomainPasswordCredentials : ChangeablePasswordBasedAccessToken
	{
		private String user;
		private String domain;

		/**
		 *  Creates a new Windows domain-based user representation access token.
		 *
		 *  @param user name, e.g. "jdoe". may not be null or empty.
		 *  @param domain user access resides within, e.g. "MyDomain"
		 *  @param password a password for the user.
		 *
		 *  @throws IllegalArgumentException if the user, domain or password
		 *  parameters are null or invalid.
		 */
		public UserDomainPasswordCredentials(String user, String domain, String password)
		{
			if (user == null || user.Length == 0)
			{
				throw new java.lang.IllegalArgumentException(
					"User must be non-null and non-empty");
			}

			// An empty domain is allowed and means none. getUserIdentity then returns the bare
			// user.
			if (domain == null)
			{
				throw new java.lang.IllegalArgumentException(
					"Domain must be non-null");
			}

			if (password == null)
			{
				throw new java.lang.IllegalArgumentException(
					"Password must be non-null");
			}

			this.user = user;
			this.domain = domain;
			this.password = password.ToCharArray();
		}

		/**
		 *  Creates a new user representation access token from a strictly formed
		 *  Microsoft Windows formatted user string and a password.
		 *
		 *  @param user name, e.g. "jdoe". User may be optionally qualified
		 *  with a domain prefix e.g. "MyDomain\jdoe". Must not be null or
		 *  empty.
		 *
		 *  @param password a password for the user.
		 *
		 *  @throws IllegalArgumentException if the user or password parameters
		 *  are null or invalid.
		 */
		public UserDomainPasswordCredentials(String user, String password)
			: this(parseUser(user), parseDomain(user), password)
		{
		}

		private static String parseUser(String user)
		{
			// The split is at the first backslash. "MyDomain\jdoe" gives "jdoe" and "MyDomain",
			// "jdoe" gives "jdoe" and "", and "MyDomain\" gives an empty user, which is rejected.
			int i = user == null ? -1 : user.IndexOf('\\');
			return i < 0 ? user : user.Substring(i + 1);
		}

		private static String parseDomain(String user)
		{
			int i = user == null ? -1 : user.IndexOf('\\');
			return i < 0 ? "" : user.Substring(0, i);
		}

		/**
		 *  Returns the user identifier in a form identifiable by the
		 *  authentication source; one that can include a domain prefix.
		 *
		 *  @return the user identifier.
		 *  @throws java.lang.IllegalStateException if this object has been destroyed.
		 */
		public override String getUserIdentity()
		{
			checkState();

			if (domain.Length > 0)
			{
				return domain + "\\" + user;
			}
			else
			{
				return user;
			}
		}

		/**
		 *  Gets the user name, without any separators including domain.
		 *  No dot or backslash.
		 *
		 *  @return the user name.
		 */
		public override String getShortUserName()
		{
			// checkState runs inside getUser.
			return getUser();
		}

		/**
		 *  Gets the user name, without any separators including domain.
		 *  No dot or backslash.
		 *
		 *  @return the user name.
		 *  @throws java.lang.IllegalStateException if this object has been destroyed.
		 *  @deprecated Use getShortUserName
		 */
		public virtual String getUser()
		{
			checkState();
			return user;
		}

		/**
		 *  Returns the domain only if available.
		 *
		 *  @return the domain name
		 *  @throws java.lang.IllegalStateException if this object has been destroyed.
		 */
		public virtual String getDomain()
		{
			checkState();
			return domain;
		}

		/**
		 *  Returns an account identity containing information about the user.
		 *
		 *  @return the account identity for the credential.
		 */
		public override AccountIdentity getAccountIdentity()
		{
			// The authority type is null, and no checkState runs, so this still works after
			// destroy.
			return new AccountIdentity(user, domain, null);
		}
	}
}
