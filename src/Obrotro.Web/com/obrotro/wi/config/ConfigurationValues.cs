using System;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// The settings of WebInterface.conf, name=value, with the readings the configuration
	/// objects share: On/Off flags, numbers, comma-separated lists and "Name:value" parts.
	/// Names are matched ignoring case.
	/// </summary>
	public class ConfigurationValues
	{
		private java.util.Map values = new java.util.HashMap();

		public ConfigurationValues(java.util.Map properties)
		{
			java.util.Iterator it = properties.keySet().iterator();
			while (it.hasNext())
			{
				String name = (String)it.next();
				values.put(name.ToLowerInvariant(), properties.get(name));
			}
		}

		/// <summary> The setting's value, trimmed; null when it is not set or is empty.</summary>
		public virtual String getString(String name)
		{
			String value = (String)values.get(name.ToLowerInvariant());
			if (value == null)
			{
				return null;
			}
			value = value.Trim();
			return value.Length == 0 ? null : value;
		}

		public virtual String getString(String name, String defaultValue)
		{
			String value = getString(name);
			return value == null ? defaultValue : value;
		}

		/// <summary> On, True or Yes give true; Off, False or No false; anything else the default.</summary>
		public virtual bool getBoolean(String name, bool defaultValue)
		{
			String value = getString(name);
			if (value == null)
			{
				return defaultValue;
			}
			if (value.Equals("On", StringComparison.OrdinalIgnoreCase) || value.Equals("True", StringComparison.OrdinalIgnoreCase) || value.Equals("Yes", StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			if (value.Equals("Off", StringComparison.OrdinalIgnoreCase) || value.Equals("False", StringComparison.OrdinalIgnoreCase) || value.Equals("No", StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			return defaultValue;
		}

		/// <summary> The setting as a whole number; the default when not set or not a number.</summary>
		public virtual int getInt(String name, int defaultValue)
		{
			String value = getString(name);
			int result;
			return (value != null && int.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out result)) ? result : defaultValue;
		}

		/// <summary> The comma-separated items of the setting, trimmed, empty ones left out.</summary>
		public virtual java.util.List getList(String name)
		{
			return splitList(getString(name));
		}

		public static java.util.List splitList(String value)
		{
			java.util.List list = new java.util.ArrayList();
			if (value != null)
			{
				foreach (String item in value.Split(','))
				{
					String s = item.Trim();
					if (s.Length > 0)
					{
						list.add(s);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// The "Name:value" items of a comma-separated value, by name in lower case; the items
		/// without a ":" are kept in order under "" (joined by commas).
		/// </summary>
		public static java.util.Map splitParts(String value)
		{
			java.util.Map parts = new java.util.HashMap();
			String plain = null;
			java.util.Iterator it = splitList(value).iterator();
			while (it.hasNext())
			{
				String item = (String)it.next();
				int colon = item.IndexOf(':');
				if (colon > 0)
				{
					parts.put(item.Substring(0, colon).Trim().ToLowerInvariant(), item.Substring(colon + 1).Trim());
				}
				else
				{
					plain = (plain == null) ? item : plain + "," + item;
				}
			}
			if (plain != null)
			{
				parts.put("", plain);
			}
			return parts;
		}

		/// <summary> The names of the settings that start with the prefix (in lower case).</summary>
		public virtual java.util.List getNamesStartingWith(String prefix)
		{
			java.util.List names = new java.util.ArrayList();
			java.util.Iterator it = values.keySet().iterator();
			String p = prefix.ToLowerInvariant();
			while (it.hasNext())
			{
				String name = (String)it.next();
				if (name.StartsWith(p))
				{
					names.add(name);
				}
			}
			java.util.Collections.sort(names);
			return names;
		}

		/// <summary> A hash of all the settings, which changes whenever one does.</summary>
		public virtual String getHash()
		{
			java.util.List names = getNamesStartingWith("");
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			java.util.Iterator it = names.iterator();
			while (it.hasNext())
			{
				String name = (String)it.next();
				sb.Append(name).Append('=').Append(values.get(name)).Append('\n');
			}
			return com.obrotro.wing.util.Strings.toSHA1Hex(sb.ToString());
		}
	}
}
