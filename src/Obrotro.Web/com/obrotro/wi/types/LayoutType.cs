namespace com.obrotro.wi.types
{
	/// <summary>
	/// The page layout: chosen from the browser (auto), full or compact. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class LayoutType
	{
		public static readonly LayoutType AUTO = new LayoutType("Auto");
		public static readonly LayoutType NORMAL = new LayoutType("Normal");
		public static readonly LayoutType COMPACT = new LayoutType("Compact");

		private static readonly LayoutType[] VALUES = { AUTO, NORMAL, COMPACT };

		private string name;

		private LayoutType(string name)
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
		public static LayoutType fromString(string value)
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
