namespace com.obrotro.wi.types
{
	/// <summary>
	/// The view styles of the resource list in the full layout. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class ApplicationView
	{
		public static readonly ApplicationView ICONS = new ApplicationView("Icons");
		public static readonly ApplicationView DETAILS = new ApplicationView("Details");
		public static readonly ApplicationView LIST = new ApplicationView("List");
		public static readonly ApplicationView TREE = new ApplicationView("Tree");
		public static readonly ApplicationView GROUPS = new ApplicationView("Groups");
		public static readonly ApplicationView DESKTOPS_LIST = new ApplicationView("DesktopsList");
		public static readonly ApplicationView DESKTOPS_GROUPS = new ApplicationView("DesktopsGroups");

		private static readonly ApplicationView[] VALUES = { ICONS, DETAILS, LIST, TREE, GROUPS, DESKTOPS_LIST, DESKTOPS_GROUPS };

		private string name;

		private ApplicationView(string name)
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
		public static ApplicationView fromString(string value)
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
