namespace com.obrotro.wi.types
{
	/// <summary>
	/// How the site authenticates the user to the farms. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class MPSAuthType
	{
		public static readonly MPSAuthType PASSWORD = new MPSAuthType("Password");
		public static readonly MPSAuthType KERBEROS_PASSTHROUGH = new MPSAuthType("KerberosPassthrough");

		private static readonly MPSAuthType[] VALUES = { PASSWORD, KERBEROS_PASSTHROUGH };

		private string name;

		private MPSAuthType(string name)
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
		public static MPSAuthType fromString(string value)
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
