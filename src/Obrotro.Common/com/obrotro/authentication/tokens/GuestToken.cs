/*
 * Represents the guest identity under the fixed name "Guest"; each accessor starts with
 * checkState, which throws IllegalStateException after destroy.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.authentication.tokens
{
	/**
	 *
	 *
	 * Access token representing the guest identity
	 */
	[JavaInterfaces("1;java/io/Serializable;")]
	public sealed class GuestToken
		: AccessToken, java.io.Serializable
	{
		private bool destroyed;

		private const String USER_NAME = "Guest";

		/**
		 * Creates a new Guest token
		 *
		 */
		public GuestToken()
		{
			destroyed = false;
		}

		public override String getUserIdentity()
		{
			this.checkState();
			return USER_NAME;
		}

		public override String getShortUserName()
		{
			this.checkState();
			return USER_NAME;
		}

		public override AccountIdentity getAccountIdentity()
		{
			// A live guest token returns null here too, so callers must not treat null as
			// destroyed.
			this.checkState();
			// Not supported by this access token.
			return null;
		}

		public override void destroy()
		{
			destroyed = true;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		private void writeObject(java.io.ObjectOutputStream ObjectOutputStream)
		{
			// The check runs before writing, so the stream always carries destroyed as false.
			this.checkState();
			ObjectOutputStream.defaultWriteObject();
		}

		[JavaThrownExceptions("2;java/io/IOException;java/lang/ClassNotFoundException;")]
		private void readObject(java.io.ObjectInputStream ObjectInputStream)
		{
			// Restores destroyed from the stream with no further state check.
			ObjectInputStream.defaultReadObject();
		}

		private void checkState()
		{
			if (destroyed)
			{
				throw new java.lang.IllegalStateException("Attempting to use a destroyed Access Token");
			}
		}
	}
}
