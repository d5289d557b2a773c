namespace com.obrotro.wi.types
{
	/// <summary>
	/// The client that runs a remote session; the names are those of the LaunchClients setting. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class MPSClientType
	{
		public static readonly MPSClientType LOCAL_ICA = new MPSClientType("Ica-Local");
		public static readonly MPSClientType JAVA = new MPSClientType("Ica-Java");
		public static readonly MPSClientType EMBEDDED_RDP = new MPSClientType("Rdp-Embedded");

		private static readonly MPSClientType[] VALUES = { LOCAL_ICA, JAVA, EMBEDDED_RDP };

		private string name;

		private MPSClientType(string name)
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
		public static MPSClientType fromString(string value)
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
