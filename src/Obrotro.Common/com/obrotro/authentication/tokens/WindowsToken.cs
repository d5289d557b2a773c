using System;
using System.Security.Principal;
using com.ms.vjsharp.cor;

namespace com.obrotro.authentication.tokens
{
	/**
	 *
	 * Access token for a user authenticated to Windows. The Access stores a Windows login_id
	 * which impersonates a valid user in a valid Windows account.
	 *
	 */
	public sealed class WindowsToken : AccessToken
	{
		/// <summary>
		/// A null identity marks the token as destroyed. The constructor rejects null, so only
		/// destroy can make it null.
		/// </summary>
		private WindowsIdentity identity = null;
		private bool useTicketing = false;

		/**
		 * Construct a new Windows token
		 *
		 * @param identity Windows identity being held by this object
		 * @throws IllegalArgumentException if identity is null
		 */
		public WindowsToken(WindowsIdentity identity)
			: this(identity, false)
		{
		}

		/**
		 * Construct a new Windows token
		 *
		 * @param identity Windows identity being held by this object
		 * @param useTicketing Whether to use ticketing
		 * @throws IllegalArgumentException if identity is null
		 */
		public WindowsToken(WindowsIdentity identity, bool useTicketing)
		{
			if (identity == null)
			{
				throw new java.lang.IllegalArgumentException(
					"identity must be non-null");
			}

			this.identity = identity;
			this.useTicketing = useTicketing;
		}

		/**
		 * Returns the identity of this object
		 *
		 * @return the identity
		 */
		public System.Security.Principal.WindowsIdentity getWindowsIdentity()
		{
			// There is no state check here, so this returns null after destroy.
			return identity;
		}

		/**
		 * Set whether to use ticketing in handling this token.
		 * @param value Controls whether to use ticketing.
		 */
		public void setUseTicketing(bool value)
		{
			// The ticketing flag is independent of destroy and can still be read and set
			// afterwards.
			useTicketing = value;
		}

		/**
		 * Gets whether ticketing is used in the handling this token.
		 * @return true iff ticketing is being used in the handling this token.
		 */
		public bool getUseTicketing()
		{
			return useTicketing;
		}

		public override String getUserIdentity()
		{
			this.checkState();
			return identity.Name;
		}

		public override String getShortUserName()
		{
			this.checkState();
			String retval = identity.Name;
			return retval.Substring(retval.IndexOf("\\") + 1);
		}

		/**
		 * Gets the domain name of the user (which Windows invents for domainless
		 * users).
		 *
		 * @return the domain name - this is the name of the local host if the
		 *         user account is local.
		 */
		public String getShortDomain()
		{
			this.checkState();
			String retval = identity.Name;
			// This needs a backslash in Name. Without one, Substring(0, -1) throws
			// ArgumentOutOfRangeException.
			return retval.Substring(0, retval.IndexOf("\\"));
		}

		/**
		 * Returns the SID of the user account
		 *
		 * @return the SID of the user
		 */
		public String getUserSid()
		{
			this.checkState();
            return identity.User.Value;
		}

		/**
		 * Returns the SIDs associated with the groups of which this windows user
		 * is a member
		 *
		 * @return an array of SIDs
		 */
		public String[] getGroupSids()
		{
			this.checkState();
			/* We only get the groups for the user */
			System.Collections.ArrayList arrayListRetval = new System.Collections.ArrayList();
			System.Security.Principal.IdentityReferenceCollection groups = identity.Groups;
			for (int i = 0; i < groups.Count; i++)
			{
				arrayListRetval.Add(groups[i].Value);
			}
			// Passing the string type makes ToArray build a String[], so the cast holds. No groups
			// gives an empty array.
			return (String[])arrayListRetval.ToArray("".GetType());
		}

		public override AccountIdentity getAccountIdentity()
		{
            // Unlike the credential tokens, this goes through checkState by way of both getters,
            // so it throws after destroy.
            return new AccountIdentity(getShortUserName(), getShortDomain(), AccountIdentity.TYPE_NT);
		}

		public override void destroy()
		{
			// Only the reference is dropped. The WindowsIdentity is not disposed here, so whoever
			// created it stays responsible for it. Repeated calls do nothing more.
			if (identity != null)
			{
				identity = null;
			}
		}

		private void checkState()
		{
			if (identity == null)
			{
				throw new java.lang.IllegalStateException("Method called on destroyed windows token");
			}
		}
	}
}
