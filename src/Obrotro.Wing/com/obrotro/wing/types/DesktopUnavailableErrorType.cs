namespace com.obrotro.wing.types
{
	/// <summary>
	/// Why a desktop cannot be launched. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class DesktopUnavailableErrorType
	{
		public static readonly DesktopUnavailableErrorType WORKSTATION_IN_MAINTENANCE = new DesktopUnavailableErrorType("workstation-in-maintenance");
		public static readonly DesktopUnavailableErrorType NO_AVAILABLE_WORKSTATION = new DesktopUnavailableErrorType("no-available-workstation");
		public static readonly DesktopUnavailableErrorType CONNECTION_REFUSED = new DesktopUnavailableErrorType("connection-refused");

		private string name;

		private DesktopUnavailableErrorType(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}
}
