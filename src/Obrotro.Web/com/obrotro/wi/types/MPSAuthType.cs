namespace com.obrotro.wi.types
{
	/// <summary>
	/// How the site authenticates the user to the farms. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class MPSAuthType
	{
		public static readonly MPSAuthType PASSWORD = new MPSAuthType("Password");
		public static readonly MPSAuthType KERBEROS_PASSTHROUGH = new MPSAuthType("KerberosPassthrough");

		private string name;

		private MPSAuthType(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
