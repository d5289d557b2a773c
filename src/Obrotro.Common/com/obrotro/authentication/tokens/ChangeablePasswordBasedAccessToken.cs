/*
 * Keeps the password as a char array that subclasses fill in their constructors; a null array
 * marks the token as destroyed, and checkState enforces that before reads, changes and
 * serialization.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.obrotro.authentication.tokens
{
	/**
	 * An abstract access token based upon identifying users by identity
	 * and password.  Users of this class may both retrieve a secret value
	 * and change the secret value held within.
	 */
	public abstract class ChangeablePasswordBasedAccessToken
		: AccessToken,ChangeableSecretToken, PasswordBasedToken, java.io.Serializable
	{
		/// <summary>
		/// Left out of default serialization; writeObject and readObject carry it separately.
		/// </summary>
		[NonSerialized]
		[JavaFlags(132)]
		public char[] password;

		private bool passwordExpired;

		public abstract override String getUserIdentity();
		public abstract override String getShortUserName();
		public abstract override AccountIdentity getAccountIdentity();

		public override void destroy()
		{
			// Overwrites each char before dropping the reference so the secret no longer sits in
			// this array.
			for (int i = 0; i < password.Length; i++)
			{
				password[i] = '\0';
			}
			password = null;
		}

		public virtual void setSecret(String value)
		{
			checkState();

			if (value == null)
			{
				throw new java.lang.IllegalArgumentException(
					"Password must be non-null");
			}

			// Setting a new secret clears any earlier expiry mark.
			passwordExpired = false;
			password = value.ToCharArray();
		}

		public virtual String getPassword()
		{
			checkState();
			return StringImpl.createString(password);
		}

		public virtual bool hasPasswordExpired()
		{
			return passwordExpired;
		}

		public virtual void expirePassword()
		{
			passwordExpired = true;
		}

		[JavaFlags(0x4)]
		public virtual void checkState()
		{
			if (password == null)
			{
				throw new java.lang.IllegalStateException("Method called on destroyed credentials");
			}
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		private void writeObject(java.io.ObjectOutputStream ObjectOutputStream)
		{
			checkState();
			ObjectOutputStream.defaultWriteObject();
			// Goes after the default fields as a short array from PasswordUtilities; readObject
			// must read in this same order, default fields first and then the array.
			ObjectOutputStream.writeObject(PasswordUtilities.obfuscate(password));
		}

		[JavaThrownExceptions("2;java/io/IOException;java/lang/ClassNotFoundException;")]
		private void readObject(java.io.ObjectInputStream ObjectInputStream)
		{
			ObjectInputStream.defaultReadObject();
			password = PasswordUtilities.unobfuscate((short[])ObjectInputStream.readObject());
		}
	}
}
