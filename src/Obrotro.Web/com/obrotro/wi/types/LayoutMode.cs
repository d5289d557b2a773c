namespace com.obrotro.wi.types
{
	/// <summary>
	/// How many settings the site shows: the simple or the advanced set. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class LayoutMode
	{
		public static readonly LayoutMode SIMPLE = new LayoutMode("Simple");
		public static readonly LayoutMode ADVANCED = new LayoutMode("Advanced");

		private static readonly LayoutMode[] VALUES = { SIMPLE, ADVANCED };

		private string name;

		private LayoutMode(string name)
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
		public static LayoutMode fromString(string value)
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
