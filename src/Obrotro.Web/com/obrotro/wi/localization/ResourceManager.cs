/*
 * Finds localization resources either through an environment adaptor, which uses '/'-separated
 * rooted paths, or directly on the filesystem. Subclasses supply trace. envAdaptor and
 * bundleFactory must be set before the helpers run, because the helpers call the adaptor and log
 * through it. A ResourceContentsFilter narrows each listing: it judges adaptor entries by a
 * trailing '/' and filesystem entries by a FilenameFilter. The default locale is static, so all
 * instances share it.
 */
using System;
using java.util;
using java.io;

using com.obrotro.wing;
using com.obrotro.wing.util;
using com.obrotro.wi.util.path;
using com.obrotro.wi.util;


namespace com.obrotro.wi.localization {
public abstract class ResourceManager
{
    //-------------------------------
    // Inner Classes
    //-------------------------------

    public interface ResourceContentsFilter
    {
        bool accept(String path);
        FilenameFilter getFilenameFilter();
    }


    public class DirFilter : ResourceContentsFilter
    {
        public virtual bool accept(String path)
        {
            // For example, "Languages/" passes and "en.lmk" does not; null never passes.
            return (path == null) ? false : path.EndsWith("/");
        }

        public virtual FilenameFilter getFilenameFilter()
        {
            return FileNames.getDirOnlyFilter();
        }
    }


    public class FileFilter : ResourceContentsFilter
    {
        public virtual bool accept(String path)
        {
            return (path == null) ? false : !path.EndsWith("/");
        }

        public virtual FilenameFilter getFilenameFilter()
        {
            return FileNames.getFileOnlyFilter();
        }
    }


    //-------------------------------
    // Instance variables
    //-------------------------------

    public ResourceBundleFactory bundleFactory = null;
    public StaticEnvironmentAdaptor envAdaptor = null;


    //-------------------------------
    // Constants
    //-------------------------------

    public static Locale defaultLocale = new Locale("eb", "ZY", "TESTING");
    public static readonly ResourceContentsFilter DIRECTORY_FILTER = new DirFilter();
    public static readonly ResourceContentsFilter FILE_FILTER = new FileFilter();
    public const char ENVADAPTOR_SEPARATOR = '/';

    // Localization Message Keys

    public const String MSG_FOLDER_UNACCESSIBLE = "CannotAccessDirectory";


    //-------------------------------


    public abstract void trace(String message);


    public virtual Locale getDefaultLocale()
    {
        return defaultLocale;
    }


    public virtual void setDefaultLocale(Locale locale)
    {
        if (locale == null)
            throw new java.lang.IllegalArgumentException("Locale cannot be null");

        defaultLocale = locale;
    }


    /// <summary>
    /// Returns null, not an empty path, when the adaptor has no value for the key.
    /// </summary>
    public virtual TokenizedPath getConfigurationValueAsTokenizedPath(String confKey, char separatorChar)
    {
        TokenizedPath pathVal = null;
        String strValue = envAdaptor.getConfigurationValue(confKey);

        if (strValue != null)
            pathVal = new TokenizedPath(strValue, separatorChar);

        return pathVal;
    }


    public virtual InputStream getResourceStream(String root, TokenizedPath path)
    {
        // The path is made rooted, so a path of res, Languages becomes "/res/Languages".
        String fullPath = ENVADAPTOR_SEPARATOR + path.toString(ENVADAPTOR_SEPARATOR);
        trace("Getting input stream for resource of root " + root + " and path " + fullPath);
        return envAdaptor.getResourceStream(root, fullPath);
    }


    public virtual String[] getContentsFromEnvAdaptor(String root, TokenizedPath path, ResourceContentsFilter filter)
    {

        String[] contents = this.listResourcePathRelative(root, path);

        // A path that cannot be listed yields an empty array rather than null.
        if (contents == null)
            return new String[0];
        else
        {
            ArrayList goodContents = new ArrayList();

            for (int i = 0; i < contents.Length; i++)
                if (filter.accept(contents[i]))
                {
                    String fileName = contents[i];
                    // Entries that pass the filter are trimmed of '/' before they are returned.
                    goodContents.add(Strings.trim(fileName, "/"));
                }

            return (String[]) goodContents.toArray(new String[0]);
        }
    }


    public virtual String[] getContentsFromFilesystem (TokenizedPath path, ResourceContentsFilter filter)
    {
        File folder = new File(path.toString(File.separatorChar));

        String[] contents = null;

        try
        {
            // Any exception thrown by the listing is logged as an error, and the method then
            // returns an empty array.
            contents = folder.list(filter.getFilenameFilter());
        }
        catch (Exception e)
        {
            LocalizableString msg = new LocalizableString(bundleFactory, MSG_FOLDER_UNACCESSIBLE, path);
            envAdaptor.getDiagnosticLogger().log (MessageType.ERROR, msg);
            contents = null;
        }

        // File.list returns null when the folder is missing or is not a directory, so callers
        // always get an array.
        return (contents == null) ? new String[0] : contents;
    }


    String[] listResourcePathRelative(String root, TokenizedPath path)
    {
        String fullPath = ENVADAPTOR_SEPARATOR + path.toString(ENVADAPTOR_SEPARATOR);

        // The trailing separator is added only for a non-empty path. An empty path stays "/"
        // instead of becoming "//". For example, res/Languages becomes "/res/Languages/".
        if (fullPath.Length > 1)
            fullPath = fullPath + ENVADAPTOR_SEPARATOR;

        String[] pathContents = envAdaptor.listResourcePath(root, fullPath);

        if (pathContents != null)
        {
            // Each entry is taken to begin with the listed prefix. Cutting that many characters
            // leaves the relative name, so "/res/Languages/ResourceFiles/" with the prefix
            // "/res/Languages/" becomes "ResourceFiles/".
            int cutPosition = fullPath.Length;

            for (int i = 0; i < pathContents.Length; i++)
                pathContents[i] = pathContents[i].Substring(cutPosition);
        }

        return pathContents;
    }
}
}
