using System;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.util;
using java.util;
using java.io;
namespace com.obrotro.wi.install.languagePack
{
	/// <summary>
	/// Finds packs under the configured locations and maps locale strings such as "pt_BR" to packs;
	/// the map is rebuilt whenever a location is added.
	/// </summary>
	public class LanguagePackManager
	{
		/// <summary>
		/// Allows two levels of nesting below each configured location before giving up.
		/// </summary>
		private const int DEFAULT_SEARCH_DEPTH = 2;
		
		private java.util.List languagePackLocations = null;
		private java.util.SortedMap availableLangPacks = null;
		
		public LanguagePackManager()
		{
			languagePackLocations = new java.util.ArrayList();
			availableLangPacks = null;
		}
		
		/// <summary>
		/// Get the best LanguagePack for a locale
		/// </summary>
		/// <param name="locale">
		/// The locale to look up
		/// </param>
		/// <returns> 
		/// A LanguagePack, or null if not found.  NOTE:
		/// This routine may return a partial match, i.e looking up "pt_BR" will return "pt" if "pt"
		/// is available and "pt_BR" isn't.
		/// </returns>
		public virtual LanguagePack getLanguagePack(java.util.Locale locale)
		{			
			if (availableLangPacks == null)
			{
				this.searchForLangPacks();
			}
			// Tried from most to least specific. For pt_BR with no variant the first key is
			// "pt_BR_", which never matches a folder name, so "pt_BR" and then "pt" decide the
			// match.
			System.String[] bestLocales = new System.String[]{locale.getLanguage() + "_" + locale.getCountry() + "_" + locale.getVariant(), locale.getLanguage() + "_" + locale.getCountry(), locale.getLanguage()};
			for (int j = 0; j < bestLocales.Length; j++)
			{
				// Keys are the folder or archive name without extension, so the lookup is exact
				// and case-sensitive.
				LanguagePack lp = (LanguagePack) availableLangPacks.get(bestLocales[j]);
				if (lp != null)
				{
					Logger.getLogger().log(java.lang.Class.FromType(typeof(LanguagePackManager)), locale.ToString() + " - " + bestLocales[j], MessageSeverity.INFO);
					return lp;
				}
			}
			Logger.getLogger().log(java.lang.Class.FromType(typeof(LanguagePackManager)), locale.ToString()+ " - null", MessageSeverity.INFO);
			return null;
		}

		/// <summary>
		/// returns a SortedMap of available LanguagePack's installed into the language pack directory, keyed by
		/// locale
		/// </summary>
		public virtual java.util.SortedMap getAvailableLangPacks()
		{
			if (availableLangPacks == null)  
			{
				this.searchForLangPacks();
			}			
			return availableLangPacks;
		}
		
		/// <summary>Adds a location to act as a language pack repository and searches again.
		/// </summary>
		/// <param name="location">The location to add.
		/// </param>
		public virtual void addLanguagePackLocation(System.String location)
		{
			languagePackLocations.add(location);
			this.searchForLangPacks();
		}
		
		public virtual void addLanguagePackLocations(java.util.List locations)
		{
			languagePackLocations.addAll(locations);
			this.searchForLangPacks();
		}
		
		private void searchForLangPacks()
		{
			availableLangPacks = new java.util.TreeMap();
			// Every configured location is rescanned from scratch and the previous map is
			// discarded.
			availableLangPacks.putAll(getAvailableLanguagePacks(null, (System.String[]) languagePackLocations.toArray(new System.String[0])));
		}
		
		private static java.util.SortedMap getAvailableLanguagePacks(java.io.File parentLocation, System.String[] locations)
		{
			return getAvailableLanguagePacks(parentLocation, locations, DEFAULT_SEARCH_DEPTH);
		}

		/// <summary>
		/// A location that is not itself a pack is searched one level deeper while depth allows;
		/// with depth 2, packs two folders below a configured location are still found.
		/// </summary>
		private static java.util.SortedMap getAvailableLanguagePacks(java.io.File parentLocation, System.String[] locations, int depth)
		{
			java.util.SortedMap availableLanguagePacks = new java.util.TreeMap();
			for (int i = 0; i < locations.Length; i++)
			{
				java.io.File location;
				if (parentLocation == null)
				{
					location = new java.io.File(locations[i]);
				}
				else
				{
					// Subfile names from list() are relative, so they are resolved against the
					// parent folder.
					location = new java.io.File(parentLocation, locations[i]);
				}
				
				Logger.getLogger().log(java.lang.Class.FromType(typeof(LanguagePackManager)), "Searching for language packs in " + location.getAbsolutePath(), MessageSeverity.INFO);
				try
				{
					System.String nextLanguage = location.getName();
					Logger.getLogger().log(java.lang.Class.FromType(typeof(LanguagePackManager)), "nextLanguage " + nextLanguage, MessageSeverity.INFO);
					LanguagePack newLP;					
					if (location.isDirectory())
					{						
						newLP = new DirectoryLanguagePack(location, nextLanguage);
					}
					else
					{
						// only strip extension if theres actually one there.
						if (nextLanguage.LastIndexOf('.') != - 1)
						{
							// "de_DE.zip" becomes "de_DE"; a name without a dot is kept whole and
							// is then rejected by the zip extension check.
							nextLanguage = nextLanguage.Substring(0, nextLanguage.LastIndexOf('.'));
						}
						// all others are treated as zipped packs
						newLP = new ZippedLanguagePack(location, nextLanguage);
					}
					// When two packs share a name, the one found later replaces the earlier.
					availableLanguagePacks.put(nextLanguage, newLP);
				}
				catch (NotALanguagePackException e)
				{
					// Try one directory level deeper
					
					if (location.isDirectory() && depth > 0)
					{
			    		System.String[] subfiles = location.list();
						if (subfiles !=  null)
						{
							java.util.SortedMap recommended = getAvailableLanguagePacks(location, subfiles, depth - 1);
							// A nested result may replace a pack with the same name found earlier
							// at this level.
							availableLanguagePacks.putAll(recommended);
						}
					}
				}
			}
			return availableLanguagePacks;
		}
	}
}
