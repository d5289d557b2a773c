namespace com.obrotro.wi.types
{
	/// <summary>
	/// Which sessions a reconnect picks up. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class ReconnectOption
	{
		public static readonly ReconnectOption NONE = new ReconnectOption("None");
		public static readonly ReconnectOption DISCONNECTED = new ReconnectOption("Disconnected");
		public static readonly ReconnectOption DISCONNECTED_AND_ACTIVE = new ReconnectOption("DisconnectedAndActive");

		private static readonly ReconnectOption[] VALUES = { NONE, DISCONNECTED, DISCONNECTED_AND_ACTIVE };

		private string name;

		private ReconnectOption(string name)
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
		public static ReconnectOption fromString(string value)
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
