using System;
using java.util;
using Microsoft.Win32;

using com.obrotro.wi.install.iis;
using com.obrotro.wi.util;

namespace com.obrotro.wi.install.registry
{

public partial class RegistryUtil
{
    /// <summary>
    /// The version whose key this build's sites and settings are kept under.
    /// </summary>
    public const String WI_VERSION_NUMBER = com.obrotro.wi.Version.VERSION;

    /// <summary>
    /// Returns the site of this version registered at the given location, or null if there is
    /// none.
    /// </summary>
    public static RegisteredSite getRegisteredSite(IISLocation loc)
    {
        try
        {
            return new RegisteredSite(loc);
        }
        catch (java.lang.IllegalArgumentException e)
        {
            return null;
        }
    }

    /// <summary>
    /// Adds a RegisteredSite for every key below a site ID's key that is a registered site. The
    /// key of a site is named by its whole web path ("/Obrotro/farm"); where the registry splits
    /// such names at '/' (Mono's does), the path is spread over nested keys and is put back
    /// together here.
    /// </summary>
    private static void addRegisteredSites(List sites, VersionNumber version, String siteId, String keyPath, String path)
    {
        RegistryKey key = openKeyForRead(keyPath);
        if (key == null)
        {
            return;
        }
        try
        {
            if (path != null)
            {
                try
                {
                    sites.add(new RegisteredSite(version, IISLocation.getIISLocation(siteId, path)));
                }
                catch (java.lang.IllegalArgumentException e)
                {
                    // only a part of a web path, not a site itself
                }
            }
            String[] names = key.GetSubKeyNames();
            for (int i = 0; i < names.Length; i++)
            {
                addRegisteredSites(sites, version, siteId, keyPath + "\\" + names[i], path == null ? names[i] : path + "/" + names[i]);
            }
        }
        finally
        {
            closeKey(key);
        }
    }

    /// <summary>
    /// Removes the whole key of the given version (its settings and registered sites). A version
    /// that has no key is left alone.
    /// </summary>
    public static void deleteWISubKey(VersionNumber version)
    {
        RegistryKey versionKey = openKeyForRead(LM_WI_ROOT_SUBKEY + "\\" + version.ToString());
        if (versionKey != null)
        {
            closeKey(versionKey);
            deleteSubKeyTree(LM_WI_ROOT_SUBKEY, version.ToString());
        }
    }

    /// <summary>
    /// Returns the version of the installed Administration Console, or null if none is
    /// registered.
    /// </summary>
    public static VersionNumber getASCInstalledVersion()
    {
        String version = null;
        try
        {
            version = getValue(LM_ASC_SUBKEY, VALUE_ASC_VERSION);
        }
        catch (RegistryAccessException e)
        {
            // Ignore - we return null
        }
        return version == null ? null : new VersionNumber(version);
    }
}

} // end namespace
