/*
 * Stands for a token grouping all users under one fixed name; each accessor first calls
 * checkState, which throws IllegalStateException once destroy has set the flag.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.authentication.tokens
{
	/**
	 *
	 * Access token representing an authentication that groups all users
	 * within a system.
	 */
	[JavaInterfaces("1;java/io/Serializable;")]
	public sealed class AllUserToken : AccessToken, java.io.Serializable
	{
		private bool destroyed;

		private const String USER_NAME = "All-user";

		/**
		 * Creates a new AllUserToken
		 */
		public AllUserToken()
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
			// A live token still returns null here, so null does not mean the token was destroyed.
			this.checkState();
			// NOTE: Not supported.
			return null;
		}

		public override void destroy()
		{
			// No guard is needed: repeated calls just keep the flag set, and nothing clears it
			// again.
			destroyed = true;
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		private void writeObject(java.io.ObjectOutputStream ObjectOutputStream)
		{
			// A destroyed token cannot be written, so the serialized destroyed field is always
			// false.
			this.checkState();
			ObjectOutputStream.defaultWriteObject();
		}

		[JavaThrownExceptions("2;java/io/IOException;java/lang/ClassNotFoundException;")]
		private void readObject(java.io.ObjectInputStream ObjectInputStream)
		{
			ObjectInputStream.defaultReadObject();
		}

		private void checkState()
		{
			if (destroyed)
			{
				throw new java.lang.IllegalStateException("Attempting to use destroyed Access Token");
			}
		}
	}
}
