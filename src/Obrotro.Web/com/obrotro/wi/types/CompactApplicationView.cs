namespace com.obrotro.wi.types
{
	/// <summary>
	/// The view styles of the resource list in the compact layout. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class CompactApplicationView
	{
		public static readonly CompactApplicationView ICONS = new CompactApplicationView("Icons");
		public static readonly CompactApplicationView LIST = new CompactApplicationView("List");
		public static readonly CompactApplicationView DESKTOPS_LIST = new CompactApplicationView("DesktopsList");
		public static readonly CompactApplicationView DESKTOPS_GROUPS = new CompactApplicationView("DesktopsGroups");

		private static readonly CompactApplicationView[] VALUES = { ICONS, LIST, DESKTOPS_LIST, DESKTOPS_GROUPS };

		private string name;

		private CompactApplicationView(string name)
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
		public static CompactApplicationView fromString(string value)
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
