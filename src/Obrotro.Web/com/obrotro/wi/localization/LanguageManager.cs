using System;
using System.IO;

using com.obrotro.wing;
using com.obrotro.wing.util;

using com.obrotro.wi;
using com.obrotro.wi.config;
using com.obrotro.wi.config.client;
using com.obrotro.wi.types;
using com.obrotro.wi.util;
using com.obrotro.wi.util.path;

namespace com.obrotro.wi.localization {
	/// <summary>
	/// This is the language manager base class that defines what the language registry has to do.
	/// </summary>
	public abstract class LanguageManager : ResourceManager {
		
		/// <summary>
		/// Will hold a list of LanguagePacks to get languages from.
		/// </summary>
		public LanguageRegistry langRegistry;
		
		/// <summary>
		/// Tracing control constant
		/// </summary>
		public static System.Boolean LANGUAGE_PACKS_TRACING_ENABLED;
		
		/// <summary>
		/// Will find the languages in the web root itself.
		/// </summary>
		public abstract void discoverLanguages();
		
		/// <summary>
		/// Returns the best piece of localization data [ie the best locale to use] out of an array of translation specifications
		/// o the basis of how well each one is expected to match in terms of detail.
		/// </summary>
		/// <param name="desiredLocales">An array of locales that are in order of preference</param>
		/// <returns>The best matching locale out of the list</returns>
		public virtual java.util.Locale getBestMatch(java.util.Locale[] desiredLocales) {
			java.util.Locale match = null;
			// Locales are tried in the caller's order of preference. The first one with any
			// acceptable match wins, even if a later locale would match more closely.
			if ((System.Object) desiredLocales != null) {
				for (int i = 0; i < desiredLocales.Length; i++) {
					match = getBestMatch(desiredLocales[i]);
					if ((System.Object) match != null)
						return match;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Returns the best piece of localization data [ie the best locale to use] out of an enumeration of translation specifications
		/// o the basis of how well each one is expected to match in terms of detail.
		/// </summary>
		/// <param name="desiredLocales">An enumeration of locales that are in order of preference</param>
		/// <returns>The best matching locale out of the list</returns>
		public virtual java.util.Locale getBestMatch(java.util.Enumeration desiredLocales) {
			java.util.Locale match = null;
			if ((System.Object) desiredLocales != null) {
				while (desiredLocales.hasMoreElements()) {
					match = getBestMatch((java.util.Locale) desiredLocales.nextElement());
					if ((System.Object) match != null)
						return match;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Returns the best piece of localization data [ie the best locale to use] for a single locale,
		/// trying the locale itself, then its language and country, then its language alone.
		/// </summary>
		/// <param name="locale">The desired locale</param>
		/// <returns>The best matching available locale, or null if none is available</returns>
		public virtual java.util.Locale getBestMatch(java.util.Locale locale) {
			// A null locale throws on the second step, because getLanguage is called on it.
			// Callers must pass non-null entries.
			java.util.Locale desiredLocale = locale;
			if (langRegistry.isLanguageAvailable(desiredLocale)) {
				return desiredLocale;
			} else {
				// Drops the variant first, then the country, so "de-AT-x" is tried as itself, then
				// as "de-AT", then as "de".
				desiredLocale = new java.util.Locale(locale.getLanguage(), locale.getCountry());
				if (langRegistry.isLanguageAvailable(desiredLocale)) {
					return desiredLocale;
				} else {
					desiredLocale = new java.util.Locale(locale.getLanguage(), "");
					if (langRegistry.isLanguageAvailable(desiredLocale)) {
						return desiredLocale;
					} else {
						return null;
					}
				}
			}
		}

		
		
		
		/// <summary>Retrieves the set of language packs.</summary>
		/// <returns>An array of the language packs registered in the web root.</returns>
		public virtual LanguagePack[] getLanguagePacks() {
			return langRegistry.getLanguagePacks();
		}
		
		/// <summary>Retrieve a language pack.</summary>
		/// <param name="locale">non-null locale specifier to match the language pack</param>
		/// <returns>The language pack that was found. May return null if not</returns>
		public virtual LanguagePack getLanguagePack(java.util.Locale locale) {
			return langRegistry.getLanguagePack(locale);
		}
		
		/// <summary>Trace a message</summary>
		/// <param name="message">The message to trace.</param>
		public override void  trace(System.String message) {
			// This flag is never set in the code shown, so it stays false and tracing is off
			// unless something else sets it.
			if (LANGUAGE_PACKS_TRACING_ENABLED) {
				Trace.trace(this, message);
			}
		}
		
		/*########## The following accessors are only here for RIS compatability which should not be ##########*/
		/// <summary>
		/// <p>The following method exists for RIS compatability only.  It is questionable if it shoud be even in LanguageManager,
		/// since it is not a method native to this language framework.</p>
		/// 
		/// <p>Obtains a configuration value that is expected to represent a tokenized path.</p>
		/// </summary><param name="key">Unique identifier for the web config entry.</param><returns>A string representing a path.</returns>
		public virtual System.String getPath(System.String key) {
			TokenizedPath path = langRegistry.getConfigurationValueAsTokenizedPath(key, (char) System.IO.Path.DirectorySeparatorChar);
			return path.toString((char) System.IO.Path.DirectorySeparatorChar);
		}
		
		/// <summary>
		/// <p>The following method exists for RIS compatability only.  The name is ambiguous at best, since it specifies
		/// "isLanguageAvailable" while using a function that would return "isLocaleAvailable," yet only si a front for method
		/// present in the LanguageManagerBase class.  It is redundant and shouldn't be used.</p>
		/// 
		/// <p>Checks if a language is available based on locale.</p>
		/// </summary>
		/// <param name="locale">The locale to check.</param>
		/// <returns>A boolean value indicating if a language is available or not.</returns>
		public virtual bool isLanguageAvailable(java.util.Locale locale) {
			return langRegistry.isLanguageAvailable(locale);
		}
	}
}
