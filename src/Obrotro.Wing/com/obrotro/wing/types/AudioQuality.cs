namespace com.obrotro.wing.types
{
	/// <summary>
	/// Sound in a session. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class AudioQuality
	{
		public static readonly AudioQuality OFF = new AudioQuality("off");
		public static readonly AudioQuality LOW = new AudioQuality("low");
		public static readonly AudioQuality MEDIUM = new AudioQuality("medium");
		public static readonly AudioQuality HIGH = new AudioQuality("high");

		private static readonly AudioQuality[] ALL = { OFF, LOW, MEDIUM, HIGH };

		private string name;

		private AudioQuality(string name)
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
		public static AudioQuality fromString(string value)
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
