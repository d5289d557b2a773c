// Stand-in for the J# runtime (vjslib): java.util.Locale.
namespace java.util
{
	public sealed class Locale
	{
		/// <summary>
		/// ENGLISH is the only predefined constant; Java's Locale also has US, UK, FRENCH, GERMAN
		/// and others.
		/// </summary>
		public static readonly Locale ENGLISH = new Locale("en", "");
		private static Locale defaultLocale;

		private readonly string language;
		private readonly string country;
		private readonly string variant;

		public Locale(string language, string country) : this(language, country, "") { }

		public Locale(string language, string country, string variant)
		{
			if (language == null || country == null || variant == null)
				throw new java.lang.NullPointerException();
			this.language = language.ToLowerInvariant();
			this.country = country.ToUpperInvariant();
			this.variant = variant;
		}

		public string getLanguage() { return language; }
		public string getCountry() { return country; }
		public string getVariant() { return variant; }

		/// <summary>The machine's culture, unless set.</summary>
		public static Locale getDefault()
		{
			if (defaultLocale == null)
			{
				string[] parts = global::System.Globalization.CultureInfo.CurrentCulture.Name.Split('-');
				defaultLocale = parts[0].Length == 0 ? ENGLISH : new Locale(parts[0], parts.Length > 1 ? parts[parts.Length - 1] : "");
			}
			return defaultLocale;
		}

		public override bool Equals(object o)
		{
			Locale l = o as Locale;
			return l != null && l.language == language && l.country == country && l.variant == variant;
		}

		public override int GetHashCode() { return ToString().GetHashCode(); }

		/// <summary>language_COUNTRY_variant, with the empty parts left out as Java does.</summary>
		public override string ToString()
		{
			if (variant.Length > 0)
				return language + "_" + country + "_" + variant;
			return country.Length > 0 ? language + "_" + country : language;
		}
	}
}
