namespace com.obrotro.wi.types
{
	/// <summary>
	/// Whether the site is branded for applications or for desktops. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class UserInterfaceBranding
	{
		public static readonly UserInterfaceBranding APPLICATIONS = new UserInterfaceBranding("Applications");
		public static readonly UserInterfaceBranding DESKTOPS = new UserInterfaceBranding("Desktops");

		private static readonly UserInterfaceBranding[] VALUES = { APPLICATIONS, DESKTOPS };

		private string name;

		private UserInterfaceBranding(string name)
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
		public static UserInterfaceBranding fromString(string value)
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
