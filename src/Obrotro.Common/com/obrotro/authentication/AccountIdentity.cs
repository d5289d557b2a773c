using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.obrotro.authentication
{
	/**
	 * An account identity - an immutable type
	 */
	public sealed class AccountIdentity
	{
		/// <summary>
		/// The three fields are set only in the constructor, so Equals and GetHashCode give the
		/// same result for the whole life of an instance.
		/// </summary>
		private String account;
		private String authority;
		private String authorityType;

		/**
		 * Constant for indicating a Windows account
		 */
		public const String TYPE_NT = "NT";

		/**
		 * Constant for indicating a Novell Directory Service account
		 */
		public const String TYPE_NDS = "NDS";

		/**
		 * Creates an instance of AccountIdentity
		 *
		 * @param account An account name - e.g. "Steve"
		 * @param authority An opaque string to identify the authority that the account is in -
		 *                  e.g. "MyCompany.Net" or "MyCompany"
		 * @param authorityType
		 *                  A string for identifying the type of authority that the account is
		 *                  in, for example - "NT", "NDS" or "UNIX".  This is an optional parameter, use null
		 */
		public AccountIdentity(String account, String authority, String authorityType)
		{
			this.account = account;
			this.authority = authority;
			this.authorityType = authorityType;
		}

		/**
		 * Returns the account identified by this AccountIdentity.  Returns null if
		 * the account is unknown.
		 *
		 * @return the account name
		 */
		public String getAccount()
		{
			// Passing null as the default means an unknown account comes back as null.
			return getAccount(null);
		}

		/**
		 * Returns the account identified by this AccountIdentity.  Returns the
		 * specified default if the account is unknown.
		 *
		 * @param def the value to return if the account is unknown.
		 * @return the account name
		 */
		public String getAccount(String def)
		{
			return (account != null ? account : def);
		}

		/**
		 * For NT, this is the domain name to which the account belongs.
		 * For NDS, this is the tree name.
		 * Clients should first check authorityType to determine this
		 * object's context before the contents of this object are used.
		 * May return null if the domain that the user belongs to is
		 * unknown.
		 *
		 * @return the name of an authority
		 */
		public String getAuthority()
		{
			return getAuthority(null);
		}

		/**
		 * For NT, this is the domain name to which the account belongs.
		 * For NDS, this is the tree name.
		 * Clients should first check authorityType to determine this
		 * object's context before the contents of this object are used.
		 * This method will use the specified default if the domain name is
		 * unknown.
		 *
		 * @param def value to return if the domain or tree name is unknown
		 * @return the name of an authority
		 */
		public String getAuthority(String def)
		{
			return (authority != null ? authority : def);
		}

		/**
		 * Returns the type of authority that the authority in this AccountIdentity is
		 * in.  If this is null, the object should be treated as an unordered tuple of
		 * account and authority.
		 *
		 * @return the type of authority that the authority in this AccountIdentity is
		 * in.
		 */
		public String getAuthorityType()
		{
			return getAuthorityType(null);
		}

		/**
		 * Returns the type of authority that the authority in this AccountIdentity is
		 * in.  If this is null, the object should be treated as an unordered tuple of
		 * account and authority.  This method will use the specified default if the
		 * authority type is unknown.
		 *
		 * @param def the value to return if the authority type is unknown.
		 * @return the name of an authority
		 */
		public String getAuthorityType(String def)
		{
			return (authorityType != null ? authorityType : def);
		}

		/**
		 * Returns a String representation of this object
		 *
		 * @return this object as a String
		 */
		public override String ToString()
		{
			String retval = "";
			if (authority != null)
			{
				// The string takes the form "authority\account(type)". For example "MyDomain",
				// "jdoe" and "NT" give "MyDomain\jdoe(NT)". A missing part is left out along with
				// its separator, so all three null gives "".
				retval = new System.Text.StringBuilder().Append(retval).Append(authority).Append("\\").ToString();
			}
			if (account != null)
			{
				retval = new System.Text.StringBuilder().Append(retval).Append(account).ToString();
			}
			if (authorityType != null)
			{
				retval = new System.Text.StringBuilder().Append(retval).Append("(").Append(authorityType).Append(")").ToString();
			}
			return retval;
		}

		/**
		 * Determines whether this object equals a specified object
		 *
		 * @return Whether the objects are equal
		 */
		public override bool Equals(Object obj)
		{
			bool retval = false;

			if (obj is AccountIdentity)
			{
				AccountIdentity another = (AccountIdentity)obj;
				// Every field must match. Two nulls count as a match, so identities with an
				// unknown authority can still be equal.
				retval = (this.areEqual(account, another.account) &&
					this.areEqual(authority, another.authority) &&
					this.areEqual(authorityType, another.authorityType) ? true : false);
			}
			return retval;
		}

		/**
		 * Returns a hash code consistent with Equals
		 *
		 * @return the hash code of this object
		 */
		public override int GetHashCode()
		{
			// unchecked lets the multiply-and-add wrap on overflow instead of throwing in a
			// checked build.
			unchecked
			{
				// The hash uses the same three fields as Equals, with null adding 0, so equal
				// identities always hash alike.
				int hash = 17;
				hash = hash * 31 + (account != null ? account.GetHashCode() : 0);
				hash = hash * 31 + (authority != null ? authority.GetHashCode() : 0);
				hash = hash * 31 + (authorityType != null ? authorityType.GetHashCode() : 0);
				return hash;
			}
		}

		private bool areEqual(Object a, Object b)
		{
			// Null equals only null. Otherwise a.Equals decides, which for strings is an ordinal,
			// case-sensitive comparison.
			if (a == null)
			{
				return (b == null ? true : false);
			}

			return (a.Equals(b));
		}

		public new System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			// This is a shallow copy, so the clone shares the same string instances.
			return base.MemberwiseClone();
		}
	}
}
