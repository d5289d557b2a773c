namespace com.obrotro.wing.util
{
	/// <summary>
	/// Gives the resource bundle of one set of messages for a locale.
	/// </summary>
	public abstract class ResourceBundleFactory
	{
		/// <summary>
		/// Whether the subclass keeps the bundles it loads.
		/// </summary>
		protected bool cacheBundles;

		protected ResourceBundleFactory() : this(false)
		{
		}

		protected ResourceBundleFactory(bool cacheBundles)
		{
			this.cacheBundles = cacheBundles;
		}

		/// <exception cref="java.util.MissingResourceException">if there is no bundle</exception>
		public abstract java.util.ResourceBundle getResourceBundle(java.util.Locale locale);

		/// <summary>
		/// A hash (SHA-1, as hex) of the locale's bundle, its keys in order with their strings, so
		/// that anything built from the bundle can be told apart when the bundle changes.
		/// </summary>
		public virtual string getResourceBundleCryptoHash(java.util.Locale locale)
		{
			java.util.ResourceBundle bundle = getResourceBundle(locale);
			System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>();
			for (java.util.Enumeration e = bundle.getKeys(); e.hasMoreElements(); )
			{
				keys.Add((string) e.nextElement());
			}
			keys.Sort(System.StringComparer.Ordinal);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (string key in keys)
			{
				sb.Append(key).Append('=').Append(bundle.getObject(key)).Append('\n');
			}
			return Strings.toSHA1Hex(sb.ToString());
		}

		public new virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}
