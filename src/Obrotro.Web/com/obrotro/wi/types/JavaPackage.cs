namespace com.obrotro.wi.types
{
	/// <summary>
	/// The optional packages of the Java client. The instances are unique, so they can be compared by reference.
	/// </summary>
	public sealed class JavaPackage
	{
		public static readonly JavaPackage AUDIO = new JavaPackage("Audio");
		public static readonly JavaPackage CLIENT_DRIVE_MAPPING = new JavaPackage("ClientDriveMapping");
		public static readonly JavaPackage CLIPBOARD = new JavaPackage("Clipboard");
		public static readonly JavaPackage CONFIG_UI = new JavaPackage("ConfigUI");
		public static readonly JavaPackage PRINTER_MAPPING = new JavaPackage("PrinterMapping");
		public static readonly JavaPackage SECURE_ICA = new JavaPackage("SecureICA");
		public static readonly JavaPackage SSL = new JavaPackage("SSL");
		public static readonly JavaPackage ZERO_LATENCY = new JavaPackage("ZeroLatency");

		private static readonly JavaPackage[] VALUES = { AUDIO, CLIENT_DRIVE_MAPPING, CLIPBOARD, CONFIG_UI, PRINTER_MAPPING, SECURE_ICA, SSL, ZERO_LATENCY };

		private string name;

		private JavaPackage(string name)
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
		public static JavaPackage fromString(string value)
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
