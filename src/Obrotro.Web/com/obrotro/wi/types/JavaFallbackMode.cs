namespace com.obrotro.wi.types
{
	/// <summary>
	/// What happens when no native client is found: nothing, fall back to the Java client, or ask. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class JavaFallbackMode
	{
		public static readonly JavaFallbackMode NONE = new JavaFallbackMode("None");
		public static readonly JavaFallbackMode AUTO = new JavaFallbackMode("Auto");
		public static readonly JavaFallbackMode MANUAL = new JavaFallbackMode("Manual");

		private static readonly JavaFallbackMode[] VALUES = { NONE, AUTO, MANUAL };

		private string name;

		private JavaFallbackMode(string name)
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
		public static JavaFallbackMode fromString(string value)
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
