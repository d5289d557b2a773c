namespace com.obrotro.wi.types
{
	/// <summary>
	/// Whether the client install caption is shown, shown quietly or not at all. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class InstallCaptionState
	{
		public static readonly InstallCaptionState AUTO = new InstallCaptionState("Auto");
		public static readonly InstallCaptionState QUIET = new InstallCaptionState("Quiet");
		public static readonly InstallCaptionState OFF = new InstallCaptionState("Off");

		private static readonly InstallCaptionState[] VALUES = { AUTO, QUIET, OFF };

		private string name;

		private InstallCaptionState(string name)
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
		public static InstallCaptionState fromString(string value)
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
