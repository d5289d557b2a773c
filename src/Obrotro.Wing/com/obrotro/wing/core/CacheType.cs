namespace com.obrotro.wing.core
{
	/// <summary>
	/// How long a cached value lives: one operation, one screen, or the user's session. The
	/// instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class CacheType
	{
		public static readonly CacheType OPERATION = new CacheType("operation");
		public static readonly CacheType SCREEN = new CacheType("screen");
		public static readonly CacheType SESSION = new CacheType("session");

		private static readonly CacheType[] ALL = { OPERATION, SCREEN, SESSION };

		private string name;

		private CacheType(string name)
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
		public static CacheType fromString(string value)
		{
			for (int i = 0; i < ALL.Length; i++)
			{
				if (System.String.Equals(ALL[i].name, value, System.StringComparison.OrdinalIgnoreCase))
				{
					return ALL[i];
				}
			}
			return null;
		}
	}
}
