namespace com.obrotro.wi.types
{
	/// <summary>
	/// When users may change their password. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class AllowChangePassword
	{
		public static readonly AllowChangePassword NEVER = new AllowChangePassword("Never");
		public static readonly AllowChangePassword ALWAYS = new AllowChangePassword("Always");
		public static readonly AllowChangePassword EXPIRED_ONLY = new AllowChangePassword("Expired-Only");

		private static readonly AllowChangePassword[] VALUES = { NEVER, ALWAYS, EXPIRED_ONLY };

		private string name;

		private AllowChangePassword(string name)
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
		public static AllowChangePassword fromString(string value)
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
