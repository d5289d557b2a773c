namespace com.obrotro.wing.types
{
	/// <summary>
	/// The connection speed a launch is tuned for. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class BandwidthProfile
	{
		public static readonly BandwidthProfile HIGH = new BandwidthProfile("high");
		public static readonly BandwidthProfile MED_HIGH = new BandwidthProfile("medium-high");
		public static readonly BandwidthProfile MEDIUM = new BandwidthProfile("medium");
		public static readonly BandwidthProfile LOW = new BandwidthProfile("low");

		private static readonly BandwidthProfile[] ALL = { HIGH, MED_HIGH, MEDIUM, LOW };

		private string name;

		private BandwidthProfile(string name)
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
		public static BandwidthProfile fromString(string value)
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
