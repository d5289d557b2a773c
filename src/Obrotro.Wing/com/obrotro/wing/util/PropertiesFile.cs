namespace com.obrotro.wing.util
{
	/// <summary>
	/// A properties file beside the program (in the application's base folder): name=value
	/// lines, "#" and "!" comments. A missing file has no properties.
	/// </summary>
	internal sealed class PropertiesFile
	{
		private readonly System.Collections.Generic.Dictionary<string, string> values = new System.Collections.Generic.Dictionary<string, string>();

		internal PropertiesFile(string fileName)
		{
			string path = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, fileName);
			if (!System.IO.File.Exists(path))
			{
				return;
			}
			foreach (string raw in System.IO.File.ReadAllLines(path, System.Text.Encoding.UTF8))
			{
				string line = raw.Trim();
				int eq = line.IndexOf('=');
				if (line.Length == 0 || line.StartsWith("#") || line.StartsWith("!") || eq <= 0)
				{
					continue;
				}
				values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
		}

		internal string get(string name)
		{
			string value;
			return values.TryGetValue(name, out value) ? value : null;
		}
	}
}
