namespace com.obrotro.wi.types
{
	/// <summary>
	/// The user-name forms an explicit logon accepts. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class CredentialFormat
	{
		public static readonly CredentialFormat ALL = new CredentialFormat("All");
		public static readonly CredentialFormat UPN = new CredentialFormat("UPN");
		public static readonly CredentialFormat DOMAIN_USERNAME = new CredentialFormat("DomainUsername");

		private static readonly CredentialFormat[] VALUES = { ALL, UPN, DOMAIN_USERNAME };

		private string name;

		private CredentialFormat(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// The inverse of ToString, ignoring case; null or an unknown name gives null.
		/// </summary>
		public static CredentialFormat fromString(string value)
		{
			for (int i = 0; i < VALUES.Length; i++)
			{
				if (System.String.Equals(VALUES[i].name, value, System.StringComparison.OrdinalIgnoreCase))
				{
					return VALUES[i];
				}
			}
			return null;
		}
	}
}
