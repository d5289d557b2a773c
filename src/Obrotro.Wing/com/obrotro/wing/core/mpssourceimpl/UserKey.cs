/*
 * Identifies a user for session lookup from an access token. It records the token's runtime class,
 * its account identity and, for password-based tokens, a private copy of the password as a char
 * array. makeUserKey is the only way to build one, and it returns null when the token or its
 * identity is missing. Equals compares all of these. destroy blanks the password and marks the key
 * unusable, after which Equals, ToString and destroy throw IllegalStateException.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.wing.core.mpssourceimpl
{
	[JavaFlags(32)]
	public class UserKey
	{
		private UserKey(com.obrotro.authentication.tokens.AccessToken token, com.obrotro.authentication.AccountIdentity identity)
		{
			this.tokenClass = com.ms.vjsharp.lang.ObjectImpl.getClass(token);
			if (token is com.obrotro.authentication.tokens.PasswordBasedToken)
			{
				// The password is kept as a char array, which destroy overwrites in place. Other
				// token types leave it null.
				this.password = com.ms.vjsharp.lang.StringImpl.toCharArray(((com.obrotro.authentication.tokens.PasswordBasedToken) token).getPassword());
			}
			this.identity = identity;
			this.valid = true;
		}

		public override bool Equals(object ob)
		{
			// Both sides must still be valid, and a destroyed key on either side throws instead of
			// returning false.
			this.checkValid();
			if (ob is UserKey)
			{
				UserKey e = (UserKey) ob;
				e.checkValid();
				if (e.tokenClass.Equals(this.tokenClass) && com.obrotro.wing.util.Strings.equals(e.getAccount(), this.getAccount()) && com.obrotro.wing.util.Strings.equals(e.getAuthority(), this.getAuthority()) && com.obrotro.wing.util.Strings.equals(e.getAuthorityType(), this.getAuthorityType()) && com.obrotro.wing.util.CtxArrays.equals(e.password, this.password))
				{
					return true;
				}
			}
			return false;
		}

		private string getAccount()
		{
			return this.identity.getAccount();
		}

		private string getAuthority()
		{
			return this.identity.getAuthority();
		}

		private string getAuthorityType()
		{
			return this.identity.getAuthorityType();
		}

		public virtual void destroy()
		{
			this.checkValid();
			this.valid = false;
			if (this.password != null)
			{
				// Each character is zeroed before the reference is dropped, so the secret does not
				// stay readable in this array.
				for (int e = 0; e < this.password.Length; e++)
				{
					this.password[e] = '\0';
				}
			}
			this.password = null;
		}

		private void checkValid()
		{
			if (!this.valid)
			{
				throw new java.lang.IllegalStateException("Method called on destroyed UserKey");
			}
		}

		public static UserKey makeUserKey(com.obrotro.authentication.tokens.AccessToken token)
		{
			UserKey e = null;
			if (token != null)
			{
				com.obrotro.authentication.AccountIdentity k = token.getAccountIdentity();
				if (k != null)
				{
					e = new UserKey(token, k);
				}
			}
			return e;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			this.checkValid();
			return new java.lang.StringBuffer().append("UserKey(").append(this.identity.ToString()).append(",").append((this.password != null) ? "****" : "").append(")").ToString();
		}

		/// <summary>
		/// NonSerialized keeps the password out of the serialized form of the key.
		/// </summary>
		[JavaFlags(130), NonSerialized]
		private char[] password;
		private java.lang.Class tokenClass;
		private com.obrotro.authentication.AccountIdentity identity;
		private bool valid;
	}
}
