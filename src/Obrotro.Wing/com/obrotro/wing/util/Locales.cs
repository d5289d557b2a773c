namespace com.obrotro.wing.util
{
	/// <summary>
	/// Locales written as "language[_COUNTRY[_variant]]" (or with another separator, such as the
	/// "-" of browser language tags).
	/// </summary>
	public sealed class Locales
	{
		private Locales()
		{
		}

		public static java.util.Locale fromString(string s)
		{
			return fromString(s, '_');
		}

		/// <summary>
		/// The locale the string names; null for null, "", or a language that is not two or three
		/// letters.
		/// </summary>
		public static java.util.Locale fromString(string s, char separator)
		{
			if (s == null)
			{
				return null;
			}
			string[] parts = s.Trim().Split(new char[] { separator }, 3);
			string language = parts[0];
			if (language.Length < 2 || language.Length > 3)
			{
				return null;
			}
			foreach (char c in language)
			{
				if (!char.IsLetter(c))
				{
					return null;
				}
			}
			string country = parts.Length > 1 ? parts[1] : "";
			string variant = parts.Length > 2 ? parts[2] : "";
			return new java.util.Locale(language.ToLowerInvariant(), country.ToUpperInvariant(), variant);
		}

		public static string toString(java.util.Locale locale)
		{
			return toString(locale, '_');
		}

		/// <summary> "language", "language_COUNTRY" or "language_COUNTRY_variant"; null for null.</summary>
		public static string toString(java.util.Locale locale, char separator)
		{
			if (locale == null)
			{
				return null;
			}
			string s = locale.getLanguage();
			if (locale.getCountry().Length > 0 || locale.getVariant().Length > 0)
			{
				s += separator + locale.getCountry();
			}
			if (locale.getVariant().Length > 0)
			{
				s += separator + locale.getVariant();
			}
			return s;
		}
	}
}
