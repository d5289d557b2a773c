// Stand-in for the J# runtime (vjslib): java.util.ResourceBundle and PropertyResourceBundle.
namespace java.util
{
	public abstract class ResourceBundle
	{
		protected ResourceBundle parent;

		protected abstract object handleGetObject(string key);
		public abstract Enumeration getKeys();

		protected virtual void setParent(ResourceBundle parent) { this.parent = parent; }

		/// <summary>Looks the key up here, then along the parent chain.</summary>
		public object getObject(string key)
		{
			for (ResourceBundle b = this; b != null; b = b.parent)
			{
				object o = b.handleGetObject(key);
				if (o != null)
					return o;
			}
			throw new MissingResourceException("Can't find resource for key " + key, GetType().FullName, key);
		}

		public string getString(string key) { return (string)getObject(key); }

		/// <summary>
		/// Loads baseName[_lang[_COUNTRY]].properties, each more specific file the child of the less
		/// specific one, from the loaded assemblies' resources or from files beside the program; the
		/// default locale is tried when the asked one has no files.
		/// </summary>
		public static ResourceBundle getBundle(string baseName, Locale locale)
		{
			// Only .properties files are looked for, never a bundle class of that name, and the
			// locale's variant is not tried; each call reads the files anew, where Java caches
			// loaded bundles.
			ResourceBundle b = Load(baseName, locale);
			if (b == null && !locale.Equals(Locale.getDefault()))
				b = Load(baseName, Locale.getDefault());
			if (b == null)
				b = Load(baseName, null);
			if (b == null)
				throw new MissingResourceException("Can't find bundle for base name " + baseName + ", locale " + locale, baseName + "_" + locale, "");
			return b;
		}

		private static ResourceBundle Load(string baseName, Locale locale)
		{
			global::System.Collections.Generic.List<string> names = new global::System.Collections.Generic.List<string>();
			names.Add(baseName);
			if (locale != null && locale.getLanguage().Length > 0)
			{
				names.Add(baseName + "_" + locale.getLanguage());
				if (locale.getCountry().Length > 0)
					names.Add(baseName + "_" + locale.getLanguage() + "_" + locale.getCountry());
			}
			ResourceBundle result = null;
			bool specific = false;
			for (int i = 0; i < names.Count; i++)
			{
				global::System.IO.Stream s = Find(names[i].Replace('.', '/') + ".properties");
				if (s == null)
					continue;
				using (s)
				{
					PropertyResourceBundle b = new PropertyResourceBundle(new java.io.DotNetInputStream(s));
					b.setParent(result);
					result = b;
					specific |= i > 0;
				}
			}
			return locale == null || specific ? result : null;
		}

		private static global::System.IO.Stream Find(string path)
		{
			string file = global::System.IO.Path.Combine(global::System.AppDomain.CurrentDomain.BaseDirectory, path);
			if (global::System.IO.File.Exists(file))
				return global::System.IO.File.OpenRead(file);
			// A manifest resource matches on the ending of its name alone, so the first loaded
			// assembly with any resource ending this way wins; Java resolves the exact path on the
			// class path.
			string suffix = "." + path.Replace('/', '.');
			foreach (global::System.Reflection.Assembly a in global::System.AppDomain.CurrentDomain.GetAssemblies())
			{
				if (a.IsDynamic)
					continue;
				foreach (string r in a.GetManifestResourceNames())
					if (r == path || r.EndsWith(suffix, global::System.StringComparison.Ordinal))
						return a.GetManifestResourceStream(r);
			}
			return null;
		}
	}

	public class PropertyResourceBundle : ResourceBundle
	{
		private readonly Properties lookup = new Properties();

		public PropertyResourceBundle(java.io.InputStream input)
		{
			lookup.load(input);
		}

		protected override object handleGetObject(string key) { return lookup.get(key); }
		public override Enumeration getKeys() { return lookup.keys(); }
	}

	/// <summary>The .properties format: key=value or key:value lines, # and ! comments, backslash escapes and continuations.</summary>
	internal static class PropertiesReader
	{
		internal static void Load(Properties p, java.io.Reader reader)
		{
			java.io.BufferedReader r = new java.io.BufferedReader(reader);
			string line;
			while ((line = r.readLine()) != null)
			{
				string l = line.TrimStart(' ', '\t', '\f');
				if (l.Length == 0 || l[0] == '#' || l[0] == '!')
					continue;
				while (EndsWithContinuation(l))
				{
					string next = r.readLine();
					l = l.Substring(0, l.Length - 1) + (next == null ? "" : next.TrimStart(' ', '\t', '\f'));
				}
				int i = 0;
				java.lang.StringBuffer key = new java.lang.StringBuffer();
				while (i < l.Length && "=: \t\f".IndexOf(l[i]) < 0)
					i = Unescape(l, i, key);
				while (i < l.Length && (l[i] == ' ' || l[i] == '\t' || l[i] == '\f'))
					i++;
				if (i < l.Length && (l[i] == '=' || l[i] == ':'))
					i++;
				while (i < l.Length && (l[i] == ' ' || l[i] == '\t' || l[i] == '\f'))
					i++;
				java.lang.StringBuffer value = new java.lang.StringBuffer();
				while (i < l.Length)
					i = Unescape(l, i, value);
				p.put(key.ToString(), value.ToString());
			}
		}

		private static bool EndsWithContinuation(string l)
		{
			int n = 0;
			for (int i = l.Length - 1; i >= 0 && l[i] == '\\'; i--)
				n++;
			return n % 2 == 1;
		}

		private static int Unescape(string l, int i, java.lang.StringBuffer sb)
		{
			char c = l[i++];
			if (c != '\\' || i >= l.Length)
			{
				sb.append(c);
				return i;
			}
			c = l[i++];
			switch (c)
			{
				case 't': sb.append('\t'); break;
				case 'n': sb.append('\n'); break;
				case 'r': sb.append('\r'); break;
				case 'f': sb.append('\f'); break;
				case 'u':
					if (i + 4 <= l.Length)
					{
						sb.append((char)global::System.Convert.ToInt32(l.Substring(i, 4), 16));
						i += 4;
					}
					break;
				default: sb.append(c); break;
			}
			return i;
		}
	}
}
