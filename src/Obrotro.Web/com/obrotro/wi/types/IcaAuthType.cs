namespace com.obrotro.wi.types
{
	/// <summary>
	/// How a launched session authenticates to the server. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class IcaAuthType
	{
		public static readonly IcaAuthType PASSTHROUGH = new IcaAuthType("Passthrough");
		public static readonly IcaAuthType SMARTCARD = new IcaAuthType("Smartcard");
		public static readonly IcaAuthType SMARTCARD_PASSTHROUGH = new IcaAuthType("SmartcardPassthrough");
		public static readonly IcaAuthType KERBEROS_PASSTHROUGH = new IcaAuthType("KerberosPassthrough");

		private string name;

		private IcaAuthType(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
