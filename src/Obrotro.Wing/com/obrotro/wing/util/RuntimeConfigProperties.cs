namespace com.obrotro.wing.util
{
	/// <summary>
	/// Switches read when the program starts (tracing and the like), from
	/// runtimeconfig.properties beside the program.
	/// </summary>
	public sealed class RuntimeConfigProperties
	{
		private static readonly RuntimeConfigProperties instance = new RuntimeConfigProperties();

		private readonly PropertiesFile file = new PropertiesFile("runtimeconfig.properties");

		private RuntimeConfigProperties()
		{
		}

		public static RuntimeConfigProperties getInstance()
		{
			return instance;
		}

		/// <summary> "true"/"false" (any case) as set; the default when not set or anything else.</summary>
		public bool getBool(string name, bool defaultValue)
		{
			string value = file.get(name);
			if (value != null && value.Equals("true", System.StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			if (value != null && value.Equals("false", System.StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			return defaultValue;
		}
	}
}
