using System;
using Locale = java.util.Locale;
using StringTokenizer = java.util.StringTokenizer;
namespace com.obrotro.wi.install.localization
{		
	/// <summary>
	/// Turns underscore-separated specs into Locales, accepting one to three parts.
	/// </summary>
	public sealed class ValidatedLocaleFactory
	{
		private ValidatedLocaleFactory()
		{
		}
		
		/// <summary> This method obtains a locale based on the String argument - e.g., "en_US". 
		/// If it can not be made sense of a <code>InvalidLocaleSpecificationException</code>() will be thrown.
		/// </summary>
		/// <param name="localeSpec">String representation of a locale.
		/// </param>
		/// <throws>  InvalidLocaleSpecificactionException </throws>
		/// <returns> Locale represented by param localeSpec.
		/// </returns>
		public static Locale getLocale(System.String localeSpec)
		{
            // Repeated or leading underscores produce no empty tokens, so "en__US" parses as en
            // and US.
            StringTokenizer tokens = new StringTokenizer(localeSpec, "_");
        
			// An empty string or one made only of underscores has no tokens and is rejected.
			if (!tokens.hasMoreTokens())
				throw new InvalidLocaleSpecificationException();

            System.String lang = tokens.nextToken();
			
            if (tokens.hasMoreTokens())
			{
				System.String country = tokens.nextToken();

				if (tokens.hasMoreTokens())
				{
					System.String variant = tokens.nextToken();

					// A fourth part such as "a_b_c_d" is rejected rather than being folded into
					// the variant.
					if (tokens.hasMoreTokens())
						throw new InvalidLocaleSpecificationException();
					
					return new Locale(lang, country, variant);
				}
				
				return new Locale(lang, country);
			}
			
			// No check that the language part is a real ISO code; any single token is accepted.
			return new Locale(lang, "");
		}
	}
}
