namespace com.obrotro.wing.util
{
	/// <summary>
	/// A small configuration file read from a stream (UTF-8): NAME=value lines, "#" and ";"
	/// comments, names matched ignoring case.
	/// </summary>
	public class CtxConfig
	{
		private readonly System.Collections.Generic.Dictionary<string, string> values =
			new System.Collections.Generic.Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

		public CtxConfig(java.io.InputStream stream)
		{
			java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.InputStreamReader(stream, "UTF8"));
			string line;
			while ((line = reader.readLine()) != null)
			{
				line = line.Trim();
				if (line.Length > 0 && line[0] == '\uFEFF')
				{
					line = line.Substring(1);
				}
				int eq = line.IndexOf('=');
				if (line.Length == 0 || line.StartsWith("#") || line.StartsWith(";") || eq <= 0)
				{
					continue;
				}
				values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
		}

		/// <summary> The value of the name; null when it is not there.</summary>
		public virtual string getString(string name)
		{
			string value;
			return values.TryGetValue(name, out value) ? value : null;
		}
	}
}
