using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.obrotro.authentication.tokens
{
	/**
	 * Represents a user identifier and additional authentication
	 * tokens or information proving the claim to be that user.<P>
	 *
	 * An access token is the minimum information produced by a CPS,
	 * after a user successfully authenticates.  It can then be presented
	 * to further service provider systems (such as RAS) which can validate
	 * users access to a service based upon the user identifier information
	 * available in the access token.  As there is no restriction on what
	 * information it contains, it could be used in any number of other
	 * circumstances, such as passing tokens between services to identify
	 * users, for mapping users to domain based access provision or for
	 * producing auditing logs.
	 */
	public abstract class AccessToken
	{
		/**
		 * Gets a String that identifies the user, for example the name.
		 * The format of the String is service-provider specific.  The value
		 * returned may differ between a call made before or after authentication.
		 *
		 * @return the user identifier in service provider specific format.
		 */
		public abstract String getUserIdentity();

		/**
		 * Gets the user name of the user without any other associated information
		 * (e.g. domain name or tree name).
		 *
		 * @return the short user name
		 */
		public abstract String getShortUserName();

		/**
		 * Returns an account identity for the account within this access token. May
		 * return null if this AccessToken does not support this method.
		 *
		 * @return an {@link AccountIdentity} object, or null if it cannot be retrieved.
		 */
		public abstract AccountIdentity getAccountIdentity();

		/**
		 * Destroys the contents of this access token.  All sensitive information
		 * will be erased and made unavailable in future.  After calling this
		 * method, no methods other than the methods inherited from the Object
		 * class may be called; otherwise a
		 * {@link java.lang.IllegalStateException IllegalStateException} will be
		 * thrown.
		 */
		public abstract void destroy();

		/// <summary>
		/// This is a shallow copy. A cloned password-based token shares its password array with the
		/// original, so destroying either one zeroes the characters the other still holds.
		/// </summary>
		public new virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		/**
		 * Returns a string representation of the object.
		 *
		 * @return the object as a string
		 */
		public override String ToString()
		{
			// None of the token classes shown here override this, so they all get their string
			// form from this method.
			return ObjectImpl.jloToString(this);
		}
	}
}
