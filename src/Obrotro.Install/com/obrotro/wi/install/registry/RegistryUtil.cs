using System;
using java.util;
using Microsoft.Win32;

using com.obrotro.wi.install.iis;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.util;

namespace com.obrotro.wi.install.registry
{

/// <summary>
/// RegistryUtil is used to perform common manipulations of the registry during installation.
/// </summary>
public partial class RegistryUtil
{
    public const String WI_SITES_FRAGMENT = "Sites";

    public const String LM_WI_ROOT_SUBKEY = @"SOFTWARE\Obrotro\Web Interface";
    /// <summary>
    /// Every path built from this key ends in a backslash, so callers append value or key names
    /// without a separator. It uses the version this assembly was built for, unlike the lookups
    /// that take a VersionNumber.
    /// </summary>
    public static readonly String LM_WI_SUBKEY = LM_WI_ROOT_SUBKEY + @"\" + WI_VERSION_NUMBER + @"\";
    public static readonly String LM_SITES_SUBKEY = LM_WI_SUBKEY + WI_SITES_FRAGMENT;
    public const String LM_ASC_SUBKEY = @"SOFTWARE\Obrotro\ASC\WebInterface";

    private const String VALUE_COMMON_FILES_LOCATION = "Common Files Location";
    private static String commonFilesLocation;
    
    private const String VALUE_SITE_TOOL_PATH = "Site Tool Path";
    private const String VALUE_SITE_TOOL_CLASS = "Site Tool Class";
    private const String VALUE_EXTRA_PARAMETERS = "Extra Parameters";
    private const String VALUE_ASC_LAUNCH_PATH = "CmiLaunchPath";
    private const String VALUE_ASC_VERSION = "Version";

    private RegistryUtil()
    {
    }

    /// <summary>
    /// Returns the path to the Common Files folder.
    /// </summary>
    /// <returns>The path to the Common Files folder</returns>
    public static String getCommonFilesLocation()
    {
        // The location is read once and cached for the process. A registry change made after the
        // first call is not seen, and a null result is looked up again on the next call.
        if (commonFilesLocation == null)
        {
            commonFilesLocation = getCommonFilesLocation(Version.getVersionNumber());
        }
        return commonFilesLocation;
    }

    /// <summary>
    /// Returns the path to the Common Files folder of the specified version.
    /// </summary>
    /// <returns>The path to the Common Files folder</returns>
    public static String getCommonFilesLocation(VersionNumber version)
    {
        String commonFilesLocation = getWIValue(version, VALUE_COMMON_FILES_LOCATION);
        // Only one trailing backslash is removed. For example "C:\Common\" becomes "C:\Common", so
        // callers can append "\" plus a file name without doubling the separator.
        if (commonFilesLocation != null && commonFilesLocation.EndsWith("\\"))
        {
            commonFilesLocation = commonFilesLocation.Substring(0, commonFilesLocation.Length - 1);
        }
        return commonFilesLocation;
    }

    public static String getExtraParameters()
    {
        return getWIValue(VALUE_EXTRA_PARAMETERS);
    }

    /// <summary>
    /// A missing key or value and a failed read both return null. Callers cannot tell the two
    /// apart.
    /// </summary>
    public static String getASCLaunchPath()
    {
        String result = null;
        try
        {
            result = getValue(LM_ASC_SUBKEY, VALUE_ASC_LAUNCH_PATH);
        }
        catch (RegistryAccessException e)
        {
            // Ignore - we return null
        }
        return result;
    }

    public static String getSiteToolPath(VersionNumber version)
    {
        return getWIValue(version, VALUE_SITE_TOOL_PATH);
    }

    public static String getSiteToolClass(VersionNumber version)
    {
        return getWIValue(version, VALUE_SITE_TOOL_CLASS);
    }

    /// <summary>
    /// Gets the value with the specified key and name from the registry.  Returns null if the
    /// specified key and value don't exist.  Throws a RegistryAccessException if there is a
    /// problem reading from the registry.
    /// </summary>
    /// <param name="key">the key containing the desired value</param>
    /// <param name="name">the name of the desired value</param>
    /// <returns>The value string, or null if it doesn't exist</returns>
    public static String getValue(String key, String name)
    {
        String result = null;

        RegistryKey regKey = null;
        try
        {
            // OpenSubKey returns null for a missing key, so a missing key or value yields null
            // rather than an exception. Only real access failures reach the catch block.
            regKey = openKeyForRead(key);
            if (regKey != null)
            {
                Object value = regKey.GetValue(name);
                if (value != null)
                {
                    result = value.ToString();
                }
            }
        }
        catch (Exception e)
        {
            Logger.getLogger().log(typeof(RegistryUtil),
                                   "getValue: Could not get value '" + name +
                                   "' in registry key '" + key + "'; " +
                                   e.Message,
                                   MessageSeverity.WARNING);
            // The original exception and the key path travel inside the wrapper. The log line
            // above already carries the message.
            throw new RegistryAccessException(e, key);
        }
        finally
        {
            closeKey(regKey);
        }

        return result;
    }

    /// <summary>
    /// Sets the value with the specified key and name in the registry to the specified value.
    /// Throws a RegistryAccessException if there is a problem writing to the registry.
    /// </summary>
    /// <param name="key">the key containing the desired value</param>
    /// <param name="name">the name of the value to set</param>
    /// <param name="value">the value to set</param>
    public static void setValue(String key, String name, Object value)
    {
        RegistryKey regKey = null;
        try
        {
            // CreateSubKey creates the key path if it is missing, so a write to a key that does
            // not exist creates it rather than failing.
            regKey = openKeyForWrite(key);
            if (regKey != null)
            {
                regKey.SetValue(name, value);
            }
        }
        catch (Exception e)
        {
            Logger.getLogger().log(typeof(RegistryUtil),
                                   "setValue: Could not set value '" + name +
                                   "' in registry key '" + key + "'; " +
                                   e.Message,
                                   MessageSeverity.WARNING);
            throw new RegistryAccessException(e, key);
        }
        finally
        {
            closeKey(regKey);
        }
    }

    /// <summary>
    /// Deletes the value with the specified key and name in the registry.  Throws a
    /// RegistryAccessException if there is a problem writing to the registry.
    /// </summary>
    /// <param name="key">the key containing the desired value</param>
    /// <param name="name">the name of the value to delete</param>
    public static void deleteValue(String key, String name)
    {
        RegistryKey regKey = null;
        try
        {
            regKey = openKeyForWrite(key);
            if (regKey != null)
            {
                // DeleteValue with no second argument throws when the value does not exist, so
                // deleting an absent value surfaces as a RegistryAccessException.
                regKey.DeleteValue(name);
            }
        }
        catch (Exception e)
        {
            Logger.getLogger().log(typeof(RegistryUtil),
                                   "deleteValue: Could not delete value '" + name +
                                   "' in registry key '" + key + "'; " +
                                   e.Message,
                                   MessageSeverity.WARNING);
            throw new RegistryAccessException(e, key);
        }
        finally
        {
            closeKey(regKey);
        }
    }

    /// <summary>
    /// Deletes the sub-key with the specified key and name, including all of the sub-key's
    /// children.  Throws a RegistryAccessException if there is a problem writing to the registry.
    /// </summary>
    /// <param name="key">the key containing the desired sub-key</param>
    /// <param name="subKey">the name of the sub-key to delete</param>
    public static void deleteSubKeyTree(String key, String subKey)
    {
        RegistryKey regKey = null;
        try
        {
            regKey = openKeyForWrite(key);
            if (regKey != null)
            {
                // DeleteSubKeyTree throws if the sub-key is absent, so that case also comes back
                // as a RegistryAccessException.
                regKey.DeleteSubKeyTree(subKey);
            }
        }
        catch (Exception e)
        {
            Logger.getLogger().log(typeof(RegistryUtil),
                                   "deleteSubKeyTree: Could not delete key '" + subKey +
                                   "' (or one of its sub-keys) under registry key '" + key +
                                   "'; " + e.Message,
                                   MessageSeverity.WARNING);
            throw new RegistryAccessException(e, key);
        }
        finally
        {
            closeKey(regKey);
        }
    }

    /// <summary>
    /// Gets the number of subkeys in the specified key.  Throws a
    /// RegistryAccessException if there is a problem accessing the registry,
    /// or if the specified key does not exist.
    /// </summary>
    /// <param name="key">the key to count the subkeys of</param>
    /// <returns>the number of subkeys in the specified key</returns>
    public static int getSubKeyCount(String key)
    {
        RegistryKey regKey = null;
        int count = 0;

        try
        {
            // Despite the summary, a missing key opens as null and the method returns 0 rather
            // than throwing.
            regKey = openKeyForRead(key);
            if (regKey != null)
            {
                count = regKey.SubKeyCount;
            }
        }
        catch (Exception e)
        {
            Logger.getLogger().log(typeof(RegistryUtil),
                                   "getSubKeyCount: Could not count subkeys for key '" +
                                   key + "'; " + e.Message,
                                   MessageSeverity.WARNING);
            throw new RegistryAccessException(e, key);
        }
        finally
        {
            closeKey(regKey);
        }

        return count;
    }

    #region Private methods

    /// <summary>
    /// This reads from the current version's key. Any registry error is reported as null so that
    /// callers can treat it as "not set".
    /// </summary>
    private static String getWIValue(String name)
    {
        String result = null;
        try
        {
            result = getValue(LM_WI_SUBKEY, name);
        }
        catch (RegistryAccessException e)
        {
            // Ignore - we return null
        }
        return result;
    }

    private static String getWIValue(VersionNumber version, String name)
    {
        String result = null;
        try
        {
            // The key is built without a trailing separator, e.g. LM_WI_ROOT_SUBKEY + "\" + "4.5",
            // so it can name an installed version other than the current one.
            result = getValue(LM_WI_ROOT_SUBKEY + "\\" + version.ToString(), name);
        }
        catch (RegistryAccessException e)
        {
            // Ignore - we return null
        }
        return result;
    }

    /// <summary>
    /// Write failures are logged and swallowed, so the installation continues without the extra
    /// parameters.
    /// </summary>
    public static void writeExtraParameters(String extraParameters)
    {
        try
        {
            setValue(LM_WI_SUBKEY, VALUE_EXTRA_PARAMETERS, extraParameters);
        }
        catch (RegistryAccessException e)
        {
            Logger.getLogger().log(typeof(RegistryUtil),
                                   "Error while writing extra parameters value; continuing",
                                   MessageSeverity.WARNING);
        }
    }

    public static void deleteExtraParameters()
    {
        try
        {
            deleteValue(LM_WI_SUBKEY, VALUE_EXTRA_PARAMETERS);
        }
        catch (RegistryAccessException e)
        {
            Logger.getLogger().log(typeof(RegistryUtil),
                                   "Error while deleting extra parameters value; continuing",
                                   MessageSeverity.WARNING);
        }
    }

    /// <summary>
    /// Search all installed WI versions for an installed site with the same location
    /// </summary>
    /// <param name="loc">IIS location to match</param>
    /// <returns>The first site found in any install of WI that matches the specified location</returns>
    public static RegisteredSite getRegisteredSiteFromAnyVersion(IISLocation loc)
    {
        // Sites are scanned in the order of version keys, then site keys, then location keys. The
        // first match wins, and null is returned if none matches.
        RegisteredSite returnSite = null;
        Iterator iter = getAllRegisteredSites().iterator();
        while (iter.hasNext())
        {
            RegisteredSite site = (RegisteredSite)iter.next();
            if (site.getLocation().Equals(loc))
            {
                returnSite = site;
                break;
            }
        }
        return returnSite;
    }

    /// <summary>
    /// Gets a list of sites currently registered in the registry by calling
    /// getRegisteredSites with the current version.  If there are no sites registered,
    /// the list will be empty.  Any existing WI application chain is not
    /// taken into account when adding locations to the list, as this is simply
    /// concerned with existing web interface instances.
    /// </summary>
    /// <returns>A java.util.List of RegisteredSites found in the registry</returns>
    public static List getRegisteredSites()
    {
        return getRegisteredSites(Version.getVersionNumber());
    }

    /// <summary>
    /// Gets a list of sites currently registered in the registry for
    /// the specified version.  If there are no sites registered,
    /// the list will be empty.  Any existing WI application chain is not
    /// taken into account when adding locations to the list, as this is simply
    /// concerned with existing web interface instances.
    /// </summary>
    /// <returns>A java.util.List of RegisteredSites found in the registry</returns>
    public static List getRegisteredSites(VersionNumber version)
    {
        // Path to the instance (sites) key (per-machine, non-version-specific key as we are
        // enumerating all WI instances)
        String sitesKeyPath = LM_WI_ROOT_SUBKEY + "\\"  + version.ToString() + "\\" + WI_SITES_FRAGMENT;

        RegistryKey instanceRoot = null;

        // Create the object in which we are going to store the objects we find
        List sites = new ArrayList();

        try
        {
            // Open a key on the instance root key
            instanceRoot = openKeyForRead(sitesKeyPath);
            // As long as we still have this key (ie. it exists)
            if (instanceRoot != null)
            {
                // Use the .NET libraries to enumerate through each instance (IIS site ID) for this version
                String[] iisSiteKeyNames = instanceRoot.GetSubKeyNames();
                // Each site ID key is independent. A failure on one is skipped by the inner catch
                // and the others are still listed.
                for (int i = 0; i < iisSiteKeyNames.Length; i++)
                {
                    RegistryKey locationRoot = null;
                    try
                    {
                        // Open a key on each IIS site ID that is found
                        locationRoot = openKeyForRead(sitesKeyPath + "\\" + iisSiteKeyNames[i]);
                        // Again, while (and if) we found this key (ie. it exists)
                        if (locationRoot != null)
                        {
                            // Each registered web path under a site ID gives one RegisteredSite
                            // per (site ID, path) pair.
                            addRegisteredSites(sites, version, iisSiteKeyNames[i], sitesKeyPath + "\\" + iisSiteKeyNames[i], null);
                        }
                    }
                    catch (Exception e)
                    {
                        // Specified key doesn't exist? Continue
                        continue;
                    }
                    finally
                    {
                        // close the done-with WI site ID key
                        closeKey(locationRoot);
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Specified key doesn't exist? Continue
        }
        finally
        {
            // close the done-with WI instance root key
            closeKey(instanceRoot);
        }

        // Return the list of locations we found (the list will be empty if there are none)
        return sites;
    }

    /// <summary>
    /// Returns a list of all sites with a registered WI instance for any version.
    /// </summary>
    /// <returns>List of RegisteredSite objects</returns>
    public static List getAllRegisteredSites()
    {
        RegistryKey instanceRoot = null;
        ArrayList sites = new ArrayList();
        try
        {
            instanceRoot = openKeyForRead(LM_WI_ROOT_SUBKEY);
            if (instanceRoot != null)
            {
                String[] versionKeys = instanceRoot.GetSubKeyNames();
                for (int i = 0; i < versionKeys.Length; i++)
                {
                    // A version key name that VersionNumber cannot parse throws here. That ends
                    // the whole enumeration, and only the sites collected so far are returned.
                    sites.addAll(getRegisteredSites(new VersionNumber(versionKeys[i])));
                }
            }
        }
        catch (Exception e)
        {
            // sites list will be empty
        }
        finally
        {
            closeKey(instanceRoot);
        }
        return sites;
    }

    /// <summary>
    /// Returns whether a specified component is installed, including requests.
    /// </summary>
    /// <param name="name">the component to check for installation</param>
    /// <returns>true if the component is installed, otherwise false</returns>
    public static bool isIIS7ComponentInstalled(String name)
    {
        Logger.getLogger().log(typeof(RegistryUtil),
                               "Checking for IIS7 component: "+name,
                               MessageSeverity.INFO);
        bool installed = false;
        try
        {
            // A component counts as installed only when its registry value parses to exactly 1. A
            // missing value gives 0, and a non-numeric one throws and is logged.
            String value = getValue(IISUtil.LM_IIS_COMPONENTS_SUBKEY, name);
            int intValue = 0;

            if (value != null)
            {
                intValue = Int32.Parse(value);

            }
            if (intValue == 1)
            {
                installed = true;
            }
        }
        catch (Exception e)
        {
            Logger.getLogger().log(typeof(RegistryUtil),
                                   "Error opening key using .NET:" + e.Message,
                                   MessageSeverity.WARNING);
        }

        Logger.getLogger().log(typeof(RegistryUtil),
	       "According to .NET the key "+name+" is installed = " + installed,
	       MessageSeverity.INFO);

        // alway check for 64 Bit as well, in case .NET API fails to find it
        // (registry munging issues with Is64bit flag
        try
        {
            // The native 64-bit lookup runs only when the .NET lookup did not find the component.
            // A positive .NET result is never overridden.
            if (!installed)
            {
              installed = NativeRegUtil.Is64bitValuePresent(IISUtil.LM_IIS_COMPONENTS_SUBKEY, name);
            }
        }
        catch (Exception e)
        {
            Logger.getLogger().log(typeof(RegistryUtil),
                                   "Error opening key using Win32 API:" + e.Message,
                                   MessageSeverity.WARNING);
        }
        Logger.getLogger().log(typeof(RegistryUtil),
	       "The key "+name+" is installed = " + installed,
	       MessageSeverity.INFO);

        return installed;
    }

    private static RegistryKey openKeyForRead(String keyPath)
    {
        // Opened read-only, and null means the key does not exist.
        RegistryKey regKey = Registry.LocalMachine.OpenSubKey(keyPath);;
        return regKey;
    }

    private static RegistryKey openKeyForWrite(String keyPath)
    {
        // Unlike the read path, this creates any missing keys along the path.
        RegistryKey regKey =  Registry.LocalMachine.CreateSubKey(keyPath);
        return regKey;
    }

    /// <summary>
    /// Accepts null so that finally blocks can call it whether or not the open succeeded.
    /// </summary>
    private static void closeKey(RegistryKey key)
    {
        if (key != null)
        {
            try
            {
                key.Close();
            }
            catch (Exception e)
            {
                // not a lot we can do if closing the key fails
            }
        }
    }


    #endregion
}

} // end namespace
