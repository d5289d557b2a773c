namespace com.obrotro.wi.types
{
	/// <summary>
	/// How the gateway authenticated the user before handing over to the site. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class AGAuthenticationMethod
	{
		public static readonly AGAuthenticationMethod EXPLICIT = new AGAuthenticationMethod("Explicit");
		public static readonly AGAuthenticationMethod SMART_CARD = new AGAuthenticationMethod("SmartCard");
		public static readonly AGAuthenticationMethod SMART_CARD_KERBEROS = new AGAuthenticationMethod("SmartCardKerberos");

		private static readonly AGAuthenticationMethod[] VALUES = { EXPLICIT, SMART_CARD, SMART_CARD_KERBEROS };

		private string name;

		private AGAuthenticationMethod(string name)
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
		public static AGAuthenticationMethod fromString(string value)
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
