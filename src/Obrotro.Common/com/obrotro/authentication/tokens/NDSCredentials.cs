using System;
using com.ms.vjsharp.cor;

namespace com.obrotro.authentication.tokens
{
	/**
	 * An access token for use with Novell Directory Service credentials
	 * <P>
	 *
     * An NDSCredentials object represents an identifier with a password for an account
     * on a Novell Directory Service.  In order to remove the password from
     * the object, it must be destroyed by calling the destroy method.
	 */
	public class NDSCredentials
	: ChangeablePasswordBasedAccessToken
	{
		/// <summary>
		/// name holds the full dotted NDS name, built from user and context. tree is kept apart
		/// from it.
		/// </summary>
		private String name;
		private String tree;

		/**
		 *  Creates a new NDD user representation access token.
		 *
		 * @param user the user name, e.g. "Georgina".
		 * @param context the context in which the user is defined
		 * e.g. "OU=Researchers.O=MyOrganisation". Context is relative to tree.
		 * @param tree may be null, but if not, the tree in which the context is
		 * available, e.g. "MyOrgRoot".
		 * @param password the password for the user in this context.
		 *
		 * @throws IllegalArgumentException if the user, tree or password
		 * parameters are null or invalid.
		 */
		public NDSCredentials(String user, String context, String tree, String password)
		{
			if (user == null || user.Length == 0)
			{
				throw new java.lang.IllegalArgumentException(
					"user must be non-null and non-empty");
			}

			// Dots separate the user from the context, and getShortUserName cuts at the first dot
			// after any leading one. A dot inside user would cut the short name short.
			if (user.IndexOf(".") >= 0)
			{
				throw new java.lang.IllegalArgumentException("user must not contain '.' characters");
			}

			if (context == null)
			{
				throw new java.lang.IllegalArgumentException(
					"context must be non-null");
			}

			// Here tree must be non-null and non-empty.
			if (tree == null || tree.Length == 0)
			{
				throw new java.lang.IllegalArgumentException(
					"tree must be non-null and non-empty");
			}

			if (password == null)
			{
				throw new java.lang.IllegalArgumentException(
					"password must be non-null");
			}

			// With user "Jane": context ".Doe.Course" gives ".Jane.Doe.Course", context
			// "Students.Org" gives "Jane.Students.Org", and an empty context gives "Jane".
			if (context.StartsWith("."))
			{
				name = "." + user + context;
			}
			else if (context.Length > 0)
			{
				name = user + "." + context;
			}
			else
			{
				name = user;
			}

			this.tree = tree;
			this.password = password.ToCharArray();
		}

		/**
		 * Creates a new NDS user representation access token.
		 *
		 * @param name the anonymous user name; identifier name of user containing
		 * dot separated context in tree. may not be null or empty, e.g. "User.eng.acme".
		 * Name is relative to tree.
		 * @param tree the Novell Directory Service tree containing the user's name, e.g.
		 * "U-Class". May be null, but not empty.
		 * @param password the password for thisuser
		 *
		 * @throws IllegalArgumentException if the name, tree or password
		 * parameters are null or invalid.
		 */
		public NDSCredentials(String name, String tree, String password)
		{
			// The name is stored as given, with no check on dots.
			if (name == null || name.Length == 0)
			{
				throw new java.lang.IllegalArgumentException(
					"name must be non-null and non-empty");
			}

			if (tree == null || tree.Length == 0)
			{
				throw new java.lang.IllegalArgumentException(
					"tree must be non-null and non-empty");
			}

			if (password == null)
			{
				throw new java.lang.IllegalArgumentException(
					"password must be non-null");
			}

			this.name = name;
			this.tree = tree;
			this.password = password.ToCharArray();
		}

		/**
		 * Returns the user identifier in a form identifiable by the authentication
		 * source.  This string representation gives the full name of
		 * the user including tree information.
		 *
		 * @return the user identifier
		 * @exception java.lang.IllegalStateException if this object has been destroyed.
		 */
		public override String getUserIdentity()
		{
			checkState();
			// For example "Jane.Students" in tree "MyOrg" gives "Jane.Students(MyOrg)".
			return name + "(" + tree + ")";
		}

		/**
		 * Gets the user name, including dot, but without context or tree
		 * e.g. ".Jane.Doe" will give "Jane"
		 *
		 * @return the user name
		 * @exception java.lang.IllegalStateException if this object has been destroyed.
		 */
		public override String getShortUserName()
		{
			checkState();
			// For ".Jane.Doe", start is 1 and the dot is at 5, so Substring(1, 4) gives "Jane". A
			// name with no further dot is returned whole, less any leading dot.
			int start = 0;

			// skip leading "."
			if (name.StartsWith("."))
			{
				start = 1;
			}

			int dot = name.IndexOf(".", start);

			return (dot < 0 ?
				name.Substring(start) : name.Substring(start, (dot - start)));
		}

		/**
		 * Returns an account identity containing information about the user.
		 *
		 * @return the account identity for the credential.
		 */
		public override AccountIdentity getAccountIdentity()
		{
			// This does not call checkState, so it still works after destroy. The account is the
			// full dotted name, not the short name.
			return new AccountIdentity(name, tree, AccountIdentity.TYPE_NDS);
		}

		/**
		 * Returns the distinguished user name in an NDS tree
		 * e.g. ".Jane.Doe"
		 *
		 * @return the name of the user.
		 * @exception java.lang.IllegalStateException if this object has been destroyed.
		 */
		public virtual String getName()
		{
			checkState();
			return name;
		}

		/**
		 * Returns the context (i.e. all namespace qualifiers leading up to,
		 * but excluding, tree) for user name e.g. "Course.Students" for the
		 * user name ".Jane.Doe.Course.Students". Returns the empty string
		 * if there is no context in the name.
		 *
		 * @return the context
		 * @exception java.lang.IllegalStateException if this object has been destroyed.
		 */
		public virtual String getContext()
		{
			// ".Jane.Doe.Course" gives ".Doe.Course", "Jane.Doe" gives "Doe", and ".Jane" gives
			// ".". When the name has a context, passing getShortUserName and this value to the
			// four-argument constructor rebuilds the same name.
			String context = "";
			checkState();
			int start = 0;

			// skip leading "."
			if (name.StartsWith("."))
			{
				start = 1;
			}

			int dot = name.IndexOf(".", start);

			if (dot < 0)
			{
				context = "";
			}
			else
			{
				context = name.Substring(dot + 1);
			}
			return (name.StartsWith(".") ? "." : "") + context;
		}

		/**
		 * Returns the tree in the Novell Directory Service that the user name
		 * is relative to e.g. "MyOrg". The tree is independent of context and
		 * name.
		 *
		 * @return the tree
		 * @exception java.lang.IllegalStateException if this object has been destroyed.
		 */
		public virtual String getTree()
		{
			checkState();
			return tree;
		}
	}
}
