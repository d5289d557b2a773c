namespace com.obrotro.wi.types
{
	/// <summary>
	/// How a user logs on to the site; the names are those of the WIAuthenticationMethods setting. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class WIAuthType
	{
		public static readonly WIAuthType EXPLICIT = new WIAuthType("Explicit");
		public static readonly WIAuthType ANONYMOUS = new WIAuthType("Anonymous");
		public static readonly WIAuthType SINGLE_SIGN_ON = new WIAuthType("SingleSignOn");
		public static readonly WIAuthType CERTIFICATE = new WIAuthType("Certificate");
		public static readonly WIAuthType CERTIFICATE_SINGLE_SIGN_ON = new WIAuthType("CertificateSingleSignOn");

		private static readonly WIAuthType[] VALUES = { EXPLICIT, ANONYMOUS, SINGLE_SIGN_ON, CERTIFICATE, CERTIFICATE_SINGLE_SIGN_ON };

		private string name;

		private WIAuthType(string name)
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
		public static WIAuthType fromString(string value)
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
