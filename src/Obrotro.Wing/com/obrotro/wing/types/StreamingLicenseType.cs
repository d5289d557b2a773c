namespace com.obrotro.wing.types
{
	/// <summary>
	/// The licence a streamed application runs under: online or offline, and whether it
	/// is streamed as it runs. The name is the one the farm's XML service uses. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class StreamingLicenseType
	{
		public static readonly StreamingLicenseType ONLINE = new StreamingLicenseType("online");
		public static readonly StreamingLicenseType OFFLINE = new StreamingLicenseType("offline");
		public static readonly StreamingLicenseType ONLINE_STREAMING = new StreamingLicenseType("online-streaming");
		public static readonly StreamingLicenseType OFFLINE_STREAMING = new StreamingLicenseType("offline-streaming");

		private static readonly StreamingLicenseType[] ALL = { ONLINE, OFFLINE, ONLINE_STREAMING, OFFLINE_STREAMING };

		private string name;

		private StreamingLicenseType(string name)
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
		public static StreamingLicenseType fromString(string value)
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
