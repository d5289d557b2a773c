namespace com.obrotro.wing.util
{
	/// <summary>
	/// A message to be shown in the reader's language: a key in a resource bundle and the
	/// arguments for its {0}-style placeholders, or plain text. Arguments that are themselves
	/// LocalizableStrings are shown in the same language.
	/// </summary>
	public class LocalizableString
	{
		private ResourceBundleFactory factory;
		private string key;
		private object[] args;

		/// <summary>
		/// Plain text, the same in every language.
		/// </summary>
		public LocalizableString(string text)
		{
			this.key = text;
			this.args = new object[0];
		}

		public LocalizableString(ResourceBundleFactory factory, string key) : this(factory, key, new object[0])
		{
		}

		/// <param name="arg">the one argument, or an object[] of them</param>
		public LocalizableString(ResourceBundleFactory factory, string key, object arg)
		{
			this.factory = factory;
			this.key = key;
			this.args = arg is object[] ? (object[]) arg : new object[] { arg };
		}

		public LocalizableString(ResourceBundleFactory factory, string key, object arg1, object arg2) : this(factory, key, new object[] { arg1, arg2 })
		{
		}

		/// <summary>
		/// The message in the locale's language.
		/// </summary>
		/// <exception cref="java.util.MissingResourceException">if the bundle or key is missing</exception>
		public virtual string toString(java.util.Locale locale)
		{
			if (factory == null)
			{
				return key;
			}
			java.util.ResourceBundle bundle;
			try
			{
				bundle = factory.getResourceBundle(locale);
			}
			catch (java.io.IOException e)
			{
				throw new java.util.MissingResourceException(e.getMessage(), null, key);
			}
			string pattern = bundle.getString(key);
			object[] shown = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				shown[i] = args[i] is LocalizableString ? ((LocalizableString) args[i]).toString(locale) : args[i];
			}
			return java.text.MessageFormat.format(pattern, shown);
		}

		/// <summary>
		/// The message in the default locale's language; the key and arguments when it cannot be
		/// looked up.
		/// </summary>
		public override string ToString()
		{
			try
			{
				return toString(java.util.Locale.getDefault());
			}
			catch (System.Exception)
			{
				return key + (args.Length == 0 ? "" : " " + string.Join(", ", System.Array.ConvertAll(args, a => a == null ? "null" : a.ToString())));
			}
		}
	}
}
