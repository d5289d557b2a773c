namespace com.obrotro.wing.util
{
	/// <summary>
	/// The engine's product properties, from wing.properties beside the program.
	/// </summary>
	public sealed class Properties
	{
		private static readonly PropertiesFile file = new PropertiesFile("wing.properties");

		private Properties()
		{
		}

		/// <summary> The property's value; null when it is not set.</summary>
		public static string getProperty(string name)
		{
			return file.get(name);
		}
	}
}
