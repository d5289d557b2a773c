namespace com.obrotro.wing.types
{
	/// <summary>
	/// Where Windows key combinations go: to the local desktop, to the session, or to the
	/// session only when it is full screen. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class KeyPassthroughOption
	{
		public static readonly KeyPassthroughOption LOCAL = new KeyPassthroughOption("Local");
		public static readonly KeyPassthroughOption REMOTE = new KeyPassthroughOption("Remote");
		public static readonly KeyPassthroughOption FULL_SCREEN_ONLY = new KeyPassthroughOption("FullScreenOnly");

		private static readonly KeyPassthroughOption[] ALL = { LOCAL, REMOTE, FULL_SCREEN_ONLY };

		private string name;

		private KeyPassthroughOption(string name)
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
		public static KeyPassthroughOption fromString(string value)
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
