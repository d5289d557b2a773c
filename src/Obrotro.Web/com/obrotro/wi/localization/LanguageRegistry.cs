using System;
using java.util;
using java.io;

using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wi.util.path;
using com.obrotro.wi.util;
using com.obrotro.wi.types;

namespace com.obrotro.wi.localization {
/// <summary>
/// Holds the accepted packs keyed by locale; a pack is only built when its marker's major and minor
/// version equal this registry's version.
/// </summary>
public class LanguageRegistry : ResourceManager
{
    //-------------------------------
    // Inner classes
    //-------------------------------

    public class LanguagePackException : WIException
    {
        public LanguagePackException(String messageKey) :
            base(messageKey)
        {
        }

        public LanguagePackException(String messageKey, Object[] args) :
            base(messageKey, args)
        {
        }
    }


    //-------------------------------
    // Private instance variables
    //-------------------------------

    VersionNumber version = null;


    //-------------------------------
    // Public instance variables
    //-------------------------------

    public HashMap langPacks = new HashMap();
    /// <summary>
    /// Null when the backup configuration key has no value; listing then returns an empty array and
    /// opening a stream throws IOException.
    /// </summary>
    public TokenizedPath langBackupLocation = null;


    //-------------------------------
    // Constants
    //-------------------------------

    public static String MARKER_EXTENSION = ".lmk";
    static String KEY_FRIENDLY_NAME = "FRIENDLY_NAME";
    static String KEY_VERSION = "VERSION";
    public static TokenizedPath RESOURCE_FILES_SUB_PATH = new TokenizedPath("res" + File.separatorChar + "Languages" + File.separatorChar
                                                                                    + "ResourceFiles", File.separatorChar);


    //-------------------------------
    // Message Keys
    //-------------------------------

    public static String MSG_INVALID_MARKER = "InvalidMarkerFile";
    static String MSG_MISSING_VERSION = "LanguagePackMissingVersion";
    static String MSG_INVALID_VERSION = "LanguagePackInvalidVersion";


    //-------------------------------
    // Config/Registry key constants
    //-------------------------------

    public static bool LANGUAGE_PACKS_TRACING_ENABLED = RuntimeConfigProperties.getInstance().getBool("languagepacks.trace.enabled", false);


    //-------------------------------


    public override void trace(String message)
    {
        if (LANGUAGE_PACKS_TRACING_ENABLED)
            Trace.trace(this, message);
    }


    /// <summary>
    /// The adaptor must be assigned before the backup path is read, because the configuration
    /// lookup goes through it.
    /// </summary>
    public LanguageRegistry(StaticEnvironmentAdaptor envAdaptor, String backupLocationKey, VersionNumber version) : base()
    {
        if (envAdaptor == null)
            throw new java.lang.IllegalArgumentException("Cannot have null adaptor");

        if (version == null)
            throw new java.lang.IllegalArgumentException("Cannot have null version number");

        this.envAdaptor = envAdaptor;
        this.version = version;

        langBackupLocation = getConfigurationValueAsTokenizedPath(backupLocationKey, File.separatorChar);
    }


    public virtual LanguagePack getLanguagePack(Locale locale)
    {
        LanguagePack lp = (LanguagePack) langPacks.get(locale);
        return lp;
    }


    public virtual bool isLanguageAvailable(Locale locale)
    {
        return langPacks.containsKey(locale);
    }


    /// <summary>
    /// Returns a sorted copy ordered by LanguagePack.compareTo, so callers cannot change the map
    /// through the array.
    /// </summary>
    public virtual LanguagePack[] getLanguagePacks()
    {
        ArrayList c = new ArrayList(langPacks.values());
        java.util.Collections.sort(c);
        return(LanguagePack[]) c.toArray(new LanguagePack[0]);
    }


    //
    // buildLanguagePack: Build a language pack object given a marker file name and
    // file stream
    //
    // fileName: Name of .lmk file from which to build language pack
    // s: Stream from which language pack will be read
    // location: Location of language pack
    //
    // Returns: A valid LanguagePack object or null if creation of a valid LanguagePack
    //          object was not possible.
    //
    LanguagePack buildLanguagePack(String fileName, InputStream stream, ResourceLocation location)
    {
        // The locale comes from the file name minus the marker extension, e.g. "fr_CA.lmk" gives
        // "fr_CA". The name is assumed to end with the extension; a shorter name makes Substring
        // throw.
        if (location == null)
            throw new java.lang.IllegalArgumentException("Cannot have null location");

        //
        // Get locale name from file name and instance a java.util.Locale object
        //

        String localeName = fileName.Substring(0, fileName.Length - MARKER_EXTENSION.Length);
        Locale locale = Locales.fromString(localeName);

        if (locale == null)
            throw new java.lang.IllegalArgumentException("Could not create valid locale from file name");

        //
        // Get config values from marker file contents.
        //

        CtxConfig config = new CtxConfig(stream);

        // A marker without a friendly name or a version is rejected with the file name as message
        // argument, never loaded partially.
        String friendlyName = config.getString(KEY_FRIENDLY_NAME.ToUpper());

        // Check for null data

        if (friendlyName == null)
            throw new LanguagePackException(MSG_INVALID_MARKER, new Object[] { fileName });

        // The version is parsed with two components, so only major and minor are compared; e.g.
        // product 4.2 accepts a pack of 4.2 and rejects 4.3 or 5.2.
        String langVersionStr = config.getString(KEY_VERSION.ToUpper());

        // Check for null version

        if (langVersionStr == null)
            throw new LanguagePackException(MSG_MISSING_VERSION, new Object[] { fileName });

        // Create a new version number
        VersionNumber langVersion = new VersionNumber(langVersionStr,
                                                      2);

        // Check for version compatibility.  The major and minor components
        // must match those of the language pack
        if (version.getComponent(0) != langVersion.getComponent(0) ||
            version.getComponent(1) != langVersion.getComponent(1))
            throw new LanguagePackException(MSG_INVALID_VERSION, new Object[] { fileName, langVersion.ToString() });

        //
        // Create language pack object
        //

        LanguagePack langPack = new LanguagePack(locale, friendlyName, location);
        // The returned pack is not added to the registry here; the caller decides whether to store
        // it.
        return langPack;
    }


    //
    // findLanguagePacks: Adds the language packs whose marker files are at the location. A pack
    // for a locale already found (the private location is searched first) is kept; a marker file
    // that cannot be used is logged and skipped.
    //
    // location: Location to search
    //
    public virtual void findLanguagePacks(ResourceLocation location)
    {
        String[] files = getFilesFromResourcePath(location, RESOURCE_FILES_SUB_PATH);
        trace("Finding language packs in location " + location.ToString() + ": " + files.Length + " files");

        for (int i = 0; i < files.Length; i++)
        {
            String fileName = files[i];
            if (!fileName.EndsWith(MARKER_EXTENSION, StringComparison.OrdinalIgnoreCase))
                continue;

            InputStream stream = null;
            try
            {
                stream = getStreamFromResourcePath(location, "ResourceFiles", fileName);
                if (stream == null)
                    continue;

                LanguagePack langPack = buildLanguagePack(fileName, stream, location);
                if (!langPacks.containsKey(langPack.getLocale()))
                {
                    langPacks.put(langPack.getLocale(), langPack);
                    trace("Found language pack " + langPack.ToString());
                }
            }
            catch (LanguagePackException e)
            {
                envAdaptor.getDiagnosticLogger().log(MessageType.WARNING, new LocalizableString(bundleFactory, e.getMessageKey(), e.getMessageArguments()));
            }
            catch (java.lang.IllegalArgumentException e)
            {
                envAdaptor.getDiagnosticLogger().log(MessageType.WARNING, new LocalizableString(bundleFactory, MSG_INVALID_MARKER, new Object[] { fileName }));
            }
            catch (IOException e)
            {
                envAdaptor.getDiagnosticLogger().log(MessageType.WARNING, new LocalizableString(bundleFactory, MSG_FOLDER_UNACCESSIBLE, fileName));
            }
            finally
            {
                if (stream != null)
                    stream.close();
            }
        }
    }


    //
    // getFilesFromResourcePath:
    //
    // location: Location from which to retrive resources
    // path: Path under which to list files
    //
    String[] getFilesFromResourcePath(ResourceLocation location, TokenizedPath path)
    {
        // Built-in resources are listed from the "ResourceFiles" root; any other location falls
        // back to the backup folder, and only files are returned.
        if (location == ResourceLocation.PRIVATE)
            return getContentsFromEnvAdaptor("ResourceFiles", path, ResourceManager.FILE_FILTER);
        else if (langBackupLocation != null)
            return getContentsFromFilesystem(langBackupLocation, ResourceManager.FILE_FILTER);
        else
            return new String[0];
    }


    //
    // getStreamFromResourcePath
    //
    // location: Location from which to retrive resource
    // root: Root under which path is relative
    // fileName: Name of file
    //
    InputStream getStreamFromResourcePath(ResourceLocation location, String root, String fileName)
    {
        // Built-in resources resolve under res/Languages/ResourceFiles beneath the given root,
        // while backup files are opened directly from the backup folder.
        if (location == ResourceLocation.PRIVATE)
            return getResourceStream(root, new TokenizedPath(RESOURCE_FILES_SUB_PATH, fileName));
        else if (langBackupLocation != null)
        {
            TokenizedPath filePath = new TokenizedPath(langBackupLocation, fileName);
            return new FileInputStream(filePath.toString(File.separatorChar));
        }
        else
            throw new IOException();
    }
}
}
