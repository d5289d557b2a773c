namespace com.obrotro.wi.types
{
	/// <summary>
	/// How the gateway presents the site: directly, embedded in its portal, or indirectly. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class AGEAccessMode
	{
		public static readonly AGEAccessMode DIRECT = new AGEAccessMode("Direct");
		public static readonly AGEAccessMode EMBEDDED = new AGEAccessMode("Embedded");
		public static readonly AGEAccessMode INDIRECT = new AGEAccessMode("Indirect");

		private static readonly AGEAccessMode[] VALUES = { DIRECT, EMBEDDED, INDIRECT };

		private string name;

		private AGEAccessMode(string name)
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
		public static AGEAccessMode fromString(string value)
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
