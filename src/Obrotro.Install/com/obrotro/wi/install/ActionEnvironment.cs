using System;
using System.Text;
using java.io;
using java.util;
using com.obrotro.wi.install.cli;
using com.obrotro.wi.install.languagePack;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.progress;
using com.obrotro.wi.install.site;
using com.obrotro.wi.install.warn;
using com.obrotro.wi.util;

namespace com.obrotro.wi.install
{
    /// <summary>
    /// <para>Encapsulates the "action" environment under which Dazzle's operation(s)
    /// are initiated.  An instance of ActionEnvironment is passed through the
    /// call graph to individual functions which pertain to a given operation.</para>
    ///
    /// <para>Every call to Dazzle with the "-" flag (meaning "start interactive action")
    /// will be executed under one and only one action environment; individual calls
    /// within that action environment do not typically create a new environment.
    /// This means that options which are specified on the command line with the 
    /// "-" flag will stay in effect until the end of that call to Dazzle; they will 
    /// not carry over to the next call to Dazzle.</para>
    ///
    /// <para>This class is meant to be abstract; it is isolated from all knowledge of
    /// interactive or native drivers, from the UI, and from operating system.  The only
    /// dependencies are on the site definition factory (for building site definitions
    /// from strings) and the command-line option factory (for building Option instances
    /// from command-line argument strings.)  These factories are assumed to be
    /// appropriate to a given platform, and are thus are passed as parameters to this
    /// class's constructor.  Subclasses of this class are responsible for providing a
    /// context for a given operating system, UI, and installer type.</para>
    /// </summary>
    public abstract class ActionEnvironment
    {
        /// <summary>
        /// Build an empty object skeleton that does not represent an active operation.
        /// </summary>
        ///
        /// <param name="optionFactory">
        /// command line option factory instance (for parsing argument strings)
        /// </param>
        /// <param name="siteDefFactory">
        /// site definition factory instance (for building site definitions)
        /// </param>
        /// <param name="siteProcClass">
        /// interface that site processors (if any) will work against
        /// </param>
        public ActionEnvironment(OptionFactory optionFactory,
                                 SiteDefinitionFactory siteDefFactory,
                                 java.lang.Class siteProcClass)
        {
            language = getPlatformDefaultLanguage();
            this.optionFactory = optionFactory;
            this.siteDefFactory = siteDefFactory;
            this.siteProcClass = siteProcClass;
        }


        /// <summary>
        /// Copy-construct an object from another action context.
        /// This allows the creation of one action context for a given operation,
        /// which then branches off a copy (or copies) which are specialized for
        /// a given platform, UI, installer type, etc.
        /// </summary>
        ///
        /// <param name="actEnv">
        /// existing action environment to clone
        /// </param>
        public ActionEnvironment(ActionEnvironment actEnv)
        {
            // The platform default is set first so that a subclass override of
            // getPlatformDefaultLanguage still runs during the copy; it is then overwritten by the
            // source's language two lines below.
            language = getPlatformDefaultLanguage();
            optionFactory = actEnv.optionFactory;
            siteDefFactory = actEnv.siteDefFactory;
            siteProcClass = actEnv.siteProcClass;
            interactive = actEnv.interactive;
            language = actEnv.language;
            languageSetOnCLI = actEnv.languageSetOnCLI;
            // The location list is copied element by element, so adding locations to the copy does
            // not change the source's list.
            languagePackLocations.addAll(actEnv.languagePackLocations);
            // A null map means no search has run yet; it stays null here so the copy searches
            // lazily on first use instead of sharing the source's map.
            if (actEnv.availableLangPacks != null)
            {
                // A fresh TreeMap is used so later searches in either environment replace only
                // their own map.
                availableLangPacks = new TreeMap();
                availableLangPacks.putAll(actEnv.availableLangPacks);
            }
            clientCDSrcPath = actEnv.clientCDSrcPath;
        }


        /// <summary>
        /// Get the platform's default language.  Subclasses (which extend the context
        /// to a given OS, UI, and installer type) are responsible for implementing the 
        /// actual choice of default language, depending on what it means to be the "platform's
        /// default language" for that platform.
        /// </summary>
        ///
        /// <returns>
        /// the default language for this platform
        /// </returns>
        public virtual String getPlatformDefaultLanguage()
        {
            return Locale.getDefault().getLanguage();
        }


        /// <summary>
        /// Get the option factory used to parse strings into action descriptor instances.
        /// This is one of the foundational objects for this context (along with the site
        /// definition factory.)
        /// </summary>
        ///
        /// <returns>
        /// this action environment's option factory
        /// </returns>
        public virtual OptionFactory getOptionFactory()
        {
            return optionFactory;
        }


        /// <summary>
        /// Get the site definition factory which can build site definitions from command-line
        /// strings, file paths, or environment variables.  This is one of the foundational
        /// objects for this context (along with the option factory.)
        /// </summary>
        ///
        /// <returns>
        /// this action environment's site definition factory
        /// </returns>
        public virtual SiteDefinitionFactory getSiteDefFactory()
        {
            return siteDefFactory;
        }


        /// <summary>
        /// Add options to the current operation.  Currently, multiple occurrences of the
        /// same option set are overwritten by the option set most recently processed.
        /// </summary>
        ///
        /// <param name="options">
        /// the input options to use for this processing run
        /// </param>
        public virtual void setOptions(Options options)
        {
            this.options = options;
        }


        /// <summary>
        /// Get the current set of options added for this operation
        /// </summary>
        ///
        /// <returns>
        /// the current options value. If no option has been set, an empty Options
        /// instance is returned; the option <b>values</b> of the options will be
        /// uninitialized, but they will be of the <b>kind(s)</b> expected by this
        /// operation.
        /// </returns>
        public virtual Options getOptions()
        {
            return options;
        }


        /// <summary>
        /// Add another site processor to the current operation.  Note that multiple
        /// occurrences of a given site processor do not guarantee that the site processor
        /// will only run once; only the first occurrence of a specific site processor in
        /// the list guarantees that site's uniqueness in the sequence.
        /// </summary>
        ///
        /// <param name="siteProcessor">
        /// a site processor to add to the operation
        /// </param>
        public virtual void addSiteProcessor(SiteProcessor siteProcessor)
        {
            siteProcList.add(siteProcessor);
        }


        /// <summary>
        /// Get an enumeration of all site processors which have been added to this environment
        /// </summary>
        ///
        /// <returns>
        /// all added site processors
        /// </returns>
        public virtual Iterator getSiteProcessors()
        {
            return siteProcList.iterator();
        }


        /// <summary>
        /// Get the class (or interface) representing the type of the site processors
        /// which are allowed to be added to this context.  (Note that not all contexts
        /// support site processing; for example, the Java native context does not.)
        /// </summary>
        ///
        /// <returns>
        /// class on which site processors can be run with this action environment
        /// </returns>
        public virtual java.lang.Class getSiteProcClass()
        {
            return siteProcClass;
        }


        /// <summary>
        /// Sets whether this operation should assume the user will interactively
        /// modify it at runtime (special case for initialization functions which attempt
        /// to skirt user intervention while modifying site files.)
        /// </summary>
        ///
        /// <param name="interactive">
        /// true if this operation is interactive; false if it is not
        /// </param>
        public virtual void setInteractive(bool interactive)
        {
            this.interactive = interactive;
        }


        /// <summary>
        /// Returns whether this operation is interactive or not.
        /// </summary>
        ///
        /// <returns>
        /// true if this operation is interactive; false if it is not
        /// </returns>
        public virtual bool isInteractive()
        {
            return interactive;
        }


        /// <summary>
        /// Set the language for this operation (as a string suitable for a locale.)
        /// </summary>
        ///
        /// <param name="language">
        /// a valid language, as a string, or null.  If null, the platform's default
        /// language (as defined by getPlatformDefaultLanguage()) will be used.
        /// </param>
        public virtual void setLanguage(String language)
        {
            this.language = (language != null) ? language : getPlatformDefaultLanguage();
        }


        /// <summary>
        /// Returns this operation's current language
        /// </summary>
        ///
        /// <returns>
        /// the language that will be used for this operation, or the platform's
        /// default language if none has been set.
        /// </returns>
        public virtual String getLanguage()
        {
            return language;
        }


        /// <summary>
        /// Sets a flag indicating whether the language was specified on the command line.
        /// This may matter for subclasses with complex OS- and UI-specific behavior.
        /// </summary>
        ///
        /// <param name="languageOnCLI">
        /// true if specified on CL; false if not (default)
        /// </param>
        public virtual void setLanguageOnCLI(bool languageOnCLI)
        {
            languageSetOnCLI = languageOnCLI;
        }


        /// <summary>
        /// Returns whether the language was specified on the command line or not.
        /// </summary>
        ///
        /// <returns>
        /// true if the language was specified on the CL; false if not
        /// </returns>
        public virtual bool languageOnCLI()
        {
            return languageSetOnCLI;
        }


        /// <summary>
        /// Add a location to search for language packs.
        /// </summary>
        ///
        /// <param name="location">
        /// the path or URL to search for language packs.
        /// </param>
        public virtual void addLanguagePackLocation(String location)
        {
            languagePackLocations.add(location);
            searchForLangPacks();
        }


        /// <summary>
        /// Add a series of locations to search for language packs.
        /// </summary>
        ///
        /// <param name="locations">
        /// a list of paths or URLs to search for language packs.
        /// </param>
        public virtual void addLanguagePackLocations(List locations)
        {
            languagePackLocations.addAll(locations);
            searchForLangPacks();
        }


        /// <summary>
        /// Search for language packs in all location entries.
        /// </summary>
        public virtual void searchForLangPacks()
        {
            // The map is rebuilt on every call, so each added location triggers a full rescan of
            // all locations known so far.
            availableLangPacks = new TreeMap();

            // The whole list is passed on every call, including locations already passed before;
            // the manager receives duplicates each time.
            langPackMgr.addLanguagePackLocations(languagePackLocations);
            availableLangPacks.putAll(langPackMgr.getAvailableLangPacks());
        }


        /// <summary>
        /// Get all found language packs.
        /// </summary>
        ///
        /// <returns>
        /// a sorted map of language pack names to complete pathnames
        /// </returns>
        public virtual SortedMap getAvailableLangPacks()
        {
            // The search is lazy, so the first caller pays for it; later calls return the cached
            // map until a location is added.
            if (availableLangPacks == null)
            {
                searchForLangPacks();
            }
            return availableLangPacks;
        }


        /// <summary>
        /// Given a set of language packs and an input language string, construct a
        /// list of languages which are candidates for localization, with that language's
        /// constituent parts (for example, "ru_RU.KOI8-R" -> "ru_RU", "ru", "en",
        /// depending on what packs are present.)  Multiple specifications for
        /// language pack names pointing to the same pack are allowed because language
        /// packs can physically reside in more than one place (the Documents &amp; Settings
        /// directory, or a user-specified one.)
        /// </summary>
        ///
        /// <param name="language">
        /// input language
        /// </param>
        /// <returns>
        /// an enumeration of candidate language pack names
        /// </returns>
        public virtual Iterator getCandidateLangPackNames(String language)
        {
            // Names are ordered from most to least specific. For example, "ru_RU.KOI8-R" gives
            // "ru_RU.KOI8-R", "ru_RU", "ru", then the default locale's language, then "en".
            List names = new ArrayList();
            names.add(language);
            // The scan runs right to left so that longer prefixes are added before shorter ones,
            // which keeps the best fit first.
            for (int idx = language.Length - 1;
                 idx >= 0; idx--)
            {
                char c = language[idx];
                if (c == '_' || c == '.' || c == '@')
                {
                    // Each separator produces one prefix. A name without '_', '.' or '@' adds no
                    // prefix here. A duplicate name is harmless because the lookup only collects
                    // packs that exist.
                    names.add(language.Substring(0, idx));
                }
            }
            // The JVM default locale is used here, not getPlatformDefaultLanguage, so a subclass
            // override does not change this fallback step.
            names.add(Locale.getDefault().getLanguage());
            names.add(LANG_ENGLISH);
            return names.iterator();
        }


        /// <summary>
        /// Given a language string, construct a list of candidate language packs,
        /// given the packs found during language pack resource discovery.
        /// </summary>
        /// 
        /// <param name="language">
        /// an input language string
        /// </param>
        /// <returns>
        /// a list of candidate packs in descending order of best fit to the language
        /// name.
        /// </returns>
        public virtual List getCandidateLanguagePackList(String language)
        {
            if (availableLangPacks == null)
            {
                searchForLangPacks();
            }
            List candidateLangPacks = new ArrayList();
            Iterator candidateLangPackNames = getCandidateLangPackNames(language);
            while (candidateLangPackNames.hasNext())
            {
                String candidateLangPackName =
                    (String) candidateLangPackNames.next();

                Object candidateLangPack =
                    availableLangPacks.get(candidateLangPackName);
                // Names with no matching pack are skipped. A pack reached through several names
                // appears once for each name.
                if (candidateLangPack != null)
                {
                    candidateLangPacks.add(candidateLangPack);
                }
            }
            // An empty list is never returned, so callers can take next() on the iterator without
            // checking hasNext().
            if (candidateLangPacks.size() == 0)
            {
                throw new SiteLibException(SiteLibException.NO_LANGUAGE_PACKS_FOUND);
            }
            return candidateLangPacks;
        }


        /// <summary>
        /// Given a language string, determine what language pack(s) are applicable
        /// to this language, given available language pack resources.
        /// </summary>
        ///
        /// <param name="language">
        /// an input language
        /// </param>
        /// <returns>
        /// an enumeration of the existing language packs for this language
        /// </returns>
        public virtual Iterator getCandidateLanguagePacks(String language)
        {
            return getCandidateLanguagePackList(language).iterator();
        }


        /// <summary>
        /// Get a language pack given a language
        /// </summary>
        ///
        /// <param name="language">
        /// the language for which to determine a language pack
        /// </param>
        /// <returns>
        /// the best fitting language pack for that language.
        /// </returns>
        public virtual LanguagePack getLanguagePack(String language)
        {
            // The first candidate is the best fit; getCandidateLanguagePackList throws before this
            // point if there are none.
            return (LanguagePack)getCandidateLanguagePacks(language).next();
        }


        /// <summary>
        /// Get the language pack for the currently selected language.
        /// </summary>
        ///
        /// <returns>
        /// the best fitting language pack for the selected language.
        /// </returns>
        public virtual LanguagePack getSelectedLanguagePack()
        {
            return getLanguagePack(language);
        }


        /// <summary>
        /// Get a language pack file contained inthe language pack "install"
        /// directory given an input language.
        /// </summary>
        ///
        /// <param name="language">
        /// an input language
        /// </param>
        /// <param name="path">
        /// a relative path within the language pack "install" directory
        /// </param>
        /// <returns>
        /// a language pack file; an exception is thrown if no candidate pack has it.
        /// </returns>
        public virtual LanguagePackFile getLanguagePackInstallFile(String language,
                                                                   String path)
        {
            // get the fallback chain language pack (the first language
            // pack in the candidate language packs that actually contains
            // a version of that file for a given language package family.)
            Iterator LanguagePacks = getCandidateLanguagePacks(language);
            while (LanguagePacks.hasNext())
            {
                LanguagePack LanguagePack =
                    (LanguagePack) LanguagePacks.next();

                // The pack's own language, not the requested one, selects the subdirectory, so a
                // fallback pack looks in its own folder.
                String packLanguage = LanguagePack.getLanguage();
                LanguagePackFile languageFile =
                    LanguagePack.getFile(
                        "install" + File.separator + packLanguage +
                        File.separator + path);
                if (languageFile != null)
                {
                    return languageFile;
                }
                Logger.getLogger().log(this, "Cannot find file " + path +
                                       " in language pack name " + packLanguage + "; falling back",
                                       MessageSeverity.INFO);
            }
            // This is reached only after every candidate pack has been tried and none contains the
            // file.
            throw new SiteLibException(SiteLibException.LOCALIZED_FILE_NOT_FOUND,
                                       language, path);
        }


        /// <summary>
        /// Get an install file in the selected language pack.
        /// 
        /// This calls getLanguagePackInstallFile with
        /// a selected language, so in cases where a file cannot be found
        /// in the language pack for that language, it falls back to
        /// less localized fallbacks.
        /// </summary>
        ///
        /// <param name="path">
        /// a relative path within the language pack "install" directory
        /// </param>
        /// <returns>
        /// a language pack file; an exception is thrown if not found.
        /// </returns>
        public virtual LanguagePackFile getSelectedLanguagePackInstallFile(String path)
        {
            return getLanguagePackInstallFile(language, path);
        }


        /// <summary>
        /// Localize an input key, by searching all language packs by an operation's
        /// language, and finding the first that is capable of performing that localization.
        /// </summary>
        ///
        /// <param name="key">
        /// localization key
        /// </param>
        /// <returns>
        /// a language for that localization key
        /// </returns>
        public virtual String getLocalizedString(String key)
        {
            // The outer catch covers the case where no packs exist at all; the inner catch lets a
            // pack with an unreadable properties file be skipped so the next candidate is tried.
            try
            {
                Iterator LanguagePacks =
                    getCandidateLanguagePacks(getLanguage());
                while (LanguagePacks.hasNext())
                {
                    LanguagePack LanguagePack = (LanguagePack)LanguagePacks.next();
                    try
                    {
                        String localizedString =
                            getLocalizedString(key, LanguagePack);
                        if (localizedString != null)
                        {
                            return localizedString;
                        }
                        Logger.getLogger().log(this,
                                               "Cannot find " + key + " in candidate language pack " +
                                               LanguagePack.getLanguage() + "; falling back",
                                               MessageSeverity.INFO);
                    }
                    catch (SiteLibException sle)
                    {
                        Logger.getLogger().log(this,
                                               "Cannot get localized strings from language pack " +
                                               LanguagePack.getLanguage() + ": " + sle.getMessage() + "; falling back",
                                               MessageSeverity.INFO);
                    }
                }
            }
            catch (SiteLibException sle)
            {
                Logger.getLogger().log(this,
                                       "Cannot find any language packs; not localizing " + key,
                                       MessageSeverity.WARNING);
            }
            // Null means no candidate could localize the key; the overload that takes arguments
            // turns this into a "key: args" text.
            return null;
        }


        /// <summary>
        /// Localize an input key with arguments, by searching all language packs by 
        /// an operation's  language, and finding the first that is capable of performing 
        /// that localization.  The arguments localized string is then used as
        /// a formatting string for the input args.  Thus, the output value is the
        /// localization of a key, given that certain elements of this key can be
        /// described as replaceable dummy items.  This is primarily how conversations
        /// with the user are expected to take place.
        /// </summary>
        ///
        /// <param name="key">
        /// localization key
        /// </param>
        /// <param name="params">
        /// input arguments (assumes MessageFormat-like syntax in a localized
        /// string value - see articles on MessageFormat for syntax.)
        /// </param>
        /// <returns>
        /// a language string for the identified localization key with the input
        /// arguments (or an appropriate error message) substituted in place of
        /// the formatting characters.
        /// </returns>
        public virtual String getLocalizedString(String key,
                                                 String[] @params)
        {
            String resString = getLocalizedString(key);
            if (resString == null)
            {
                // Fallback when nothing is localized, for example key "X" with params {"a","b"}
                // gives "X: a, b". A null params array gives "X: ".
                StringBuilder buf = new StringBuilder();
                buf.Append(key);
                buf.Append(": ");
                for (int idx = 0; @params != null && idx < @params.Length; idx++)
                {
                    buf.Append(@params[idx]);
                    if (idx < @params.Length - 1)
                    {
                        buf.Append(", ");
                    }
                }
                return buf.ToString();
            }
            // MessageFormat is skipped when there are no arguments, so quotes and braces in an
            // argument-free string are returned unchanged rather than being interpreted.
            if (@params == null || @params.Length == 0)
            {
                return resString;
            }
            return java.text.MessageFormat.format(resString, (Object[])@params);
        }


        /// <summary>
        /// Set the client CD path for this operation
        /// </summary>
        ///
        /// <param name="clientCDSrcPath">
        /// path to client CD (null to clear)
        /// </param>
        public virtual void setClientCDSrcPath(String clientCDSrcPath)
        {
            this.clientCDSrcPath = clientCDSrcPath;
        }


        /// <summary>
        /// Get the client CD path to be used for this operation, or null if none.
        /// </summary>
        ///
        /// <returns>
        /// client CD src path (if any)
        /// </returns>
        public virtual String getClientCDSrcPath()
        {
            return clientCDSrcPath;
        }


        /// <summary>
        /// Localize a SiteLibException for this action environment
        /// </summary>
        ///
        /// <param name="sle">
        /// input SiteLibException to localize
        /// </param>
        /// <returns>
        /// localized form of that exception message
        /// </returns>
        public virtual String getLocalizedErrorMessage(SiteLibException sle)
        {
            // The exception message is used as the localization key, and its params fill the
            // placeholders.
            return getLocalizedString(sle.getMessage(), sle.getParams());
        }


        /// <summary>
        /// Returns whether this operation has a progress indicator associated with it.
        /// </summary>
        public virtual bool hasProgress()
        {
            return progress != null;
        }


        /// <summary>
        /// Returns the progress indicator associated with this operation.
        /// </summary>
        public virtual ProgressPoints getProgress()
        {
            return progress;
        }


        /// <summary>
        /// Sets the progress indicator associated with this operation.
        /// </summary>
        public virtual void setProgress(ProgressPoints progress)
        {
            this.progress = progress;
        }


        /// <summary>
        /// Localizes an input key, given an input language pack.
        /// </summary>
        ///
        /// <param name="key">
        /// localization key
        /// </param>
        /// <param name="pack">
        /// a valid language pack
        /// </param>
        /// <returns>
        /// localization value of the input key, or null if that key is not
        /// found in that pack.
        /// </returns>
        private String getLocalizedString(String key,
                                          LanguagePack pack)
        {
            // is there a resource bundle for sitelib for this language already?
            ResourceBundle resources =
                (ResourceBundle)siteLibResources.get(pack.getLanguage());

            // if not, construct one
            if (resources == null)
            {
                LanguagePackFile languageFile =
                    pack.getFile("install" + File.separator +
                                 pack.getLanguage() + File.separator +
                                 "properties" + File.separator + "sitelib.properties");
                if (languageFile != null)
                {
                    BufferedReader reader = null;
                    PrintWriter writer = null;
                    try
                    {
                        reader = new BufferedReader(StreamRWFactory.getInputStreamReader(languageFile.getInputStream(),
                                                                                         SITELIB_PROPERTIES_ENCODING));
                        // The file is rewritten into memory with escaped line endings joined, and
                        // only then handed to PropertyResourceBundle.
                        ByteArrayOutputStream byteStream = new ByteArrayOutputStream();
                        writer = new PrintWriter(StreamRWFactory.getOutputStreamWriter(byteStream, SITELIB_PROPERTIES_ENCODING), true);
                        StringBuilder _builder = new StringBuilder();
                        // reader.ready() can report false before the real end of the stream; the
                        // loop relies on a file-backed reader staying ready until the end.
                        while (reader.ready())
                        {
                            String packLine = reader.readLine();
                            // A line that ends in an unescaped-pair backslash continues on the
                            // next line. The trailing backslash is dropped and the text is held
                            // until a line that does not continue.
                            if (isEOLEscaped(packLine))
                            {
                                _builder.Append(
                                    packLine.Substring(0, packLine.Length - 1));
                            }
                            else
                            {
                                _builder.Append(packLine);
                                writer.println(_builder.ToString());
                                _builder = new StringBuilder();
                            }
                        }
                        /*
                         * Throw in an empty line, just in case the previous one
                         * is escaped, even though this should be avoidable in the
                         * code.
                         */
                        writer.println(_builder.ToString());
                        // The bundle is built only after the loop, so a failure while reading
                        // leaves nothing cached and a later call retries.
                        resources =
                            new PropertyResourceBundle(new ByteArrayInputStream(
                                                   byteStream.toByteArray()));
                        siteLibResources.put(pack.getLanguage(), resources);
                    }
                    catch (IOException ioe)
                    {
                        Logger.getLogger().log(this,
                                               "Unable to load SiteLib resources for language " +
                                               language + ": " + ioe.getMessage() + "; continuing",
                                               MessageSeverity.WARNING);
                        // The failure is logged and then rethrown, so getLocalizedString(key)
                        // falls back to the next candidate pack.
                        throw new SiteLibException(SiteLibException.IO_ERROR,
                                                   ioe.getMessage());
                    }
                    catch (LanguagePackException lpe)
                    {
                        throw new SiteLibException(SiteLibException.IO_ERROR,
                                                   lpe.getMessage());
                    }
                    finally
                    {
                        try
                        {
                            if (reader != null)
                            {
                                reader.close();
                            }
                            if (writer != null)
                            {
                                writer.close();
                            }
                        }
                        catch (IOException ioe)
                        {
                        }
                    }
                }
            }
            // Null here means the pack has no sitelib.properties, which is treated the same as a
            // missing key.
            if (resources == null)
            {
                return null;
            }
            try
            {
                return resources.getString(key);
            }
            catch (MissingResourceException mre)
            {
                Logger.getLogger().log(this,
                                       "Cannot find key " + key +
                                       " in SiteLib resources for language " + language +
                                       "; continuing", MessageSeverity.WARNING);
                return null;
            }
        }


        /// <summary>
        /// Returns whether the final char in an input string is an escaped EOL character.
        /// An EOL character is escaped if it has an odd number of '\' in front of it.
        /// </summary>
        ///
        /// <param name="line">
        /// input text string
        /// </param>
        /// <returns>
        /// true if the given line ends with an escaped EOL character; false otherwise
        /// </returns>
        private bool isEOLEscaped(String line)
        {
            // The loop toggles on each backslash so that pairs cancel. For example, "a\" gives
            // true and "a\\" gives false. An empty line gives false.
            bool isEscaped = false;
            for (int idx = 0; idx < line.Length; idx++)
            {
                if (isEscaped)
                {
                    isEscaped = false;
                }
                else if (line[idx] == '\\')
                {
                    isEscaped = true;
                }
            }
            return isEscaped;
        }





        /// <summary>
        /// English language (final fallback language)
        /// </summary>
        public const String LANG_ENGLISH = "en";

        /// <summary>
        /// Russian language
        /// </summary>
        public const String LANG_RUSSIAN = "ru";

        /// <summary>
        /// the current language
        /// </summary>
        private String language;

        /// <summary>
        /// java option factory (can clone)
        /// </summary>
        private OptionFactory optionFactory;

        /// <summary>
        /// site definition factory (can clone)
        /// </summary>
        private SiteDefinitionFactory siteDefFactory;

        /// <summary>
        /// standard options to use for this operation
        /// </summary>
        private Options options = new Options(new ArrayList());

        /// <summary>
        /// the site processor list
        /// </summary>
        private List siteProcList = new ArrayList();

        /// <summary>
        /// the downcast class for site processors in this operation
        /// </summary>
        private java.lang.Class siteProcClass;

        /// <summary>
        /// interactive flag (true by default)
        /// </summary>
        private bool interactive = true;

        /// <summary>
        /// was the language specified on the command line?
        /// </summary>
        private bool languageSetOnCLI = false;

        /// <summary>
        /// locations to look for language packs
        /// </summary>
        private List languagePackLocations = new ArrayList();

        /// <summary>
        /// available language packs and their file locations
        /// </summary>
        private SortedMap availableLangPacks = null;

        /// <summary>
        /// client CD path
        /// </summary>
        private String clientCDSrcPath = null;

        /// <summary>
        /// progress indicator
        /// </summary>
        private ProgressPoints progress;

        /// <summary>
        /// sitelib.properties defined for each language.
        /// </summary>
        private Map siteLibResources = new HashMap();

        /// <summary>
        /// Each environment has its own manager, which is not copied by the copy constructor; it
        /// accumulates every location it has been given.
        /// </summary>
        private LanguagePackManager langPackMgr = new LanguagePackManager();

        /// <summary>
        /// Expected encoding for a sitelib.properties 
        /// </summary>
        private const String SITELIB_PROPERTIES_ENCODING = "ISO-8859-1";
    }
}
