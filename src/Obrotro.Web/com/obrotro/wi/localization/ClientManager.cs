using System;
using System.Collections.Generic;

using com.obrotro.wing;
using com.obrotro.wing.util;

using com.obrotro.wi;
using com.obrotro.wi.config;
using com.obrotro.wi.config.client;
using com.obrotro.wi.types;
using com.obrotro.wi.util;
using com.obrotro.wi.util.path;

using Map = java.util.Map;
using HashMap = java.util.HashMap;
using List = java.util.List;
using ArrayList = java.util.ArrayList;
using Iterator = java.util.Iterator;
using Locale = java.util.Locale;
using InputStream = java.io.InputStream;
using FileInputStream = java.io.FileInputStream;

namespace com.obrotro.wi.localization {
    /// <summary>
    /// The ClientManager class extracts clients packages from the web root (of private resources) and the
    /// the clients backup folder
    /// </summary>
    // SUPPRESS CHECKSTYLE
    public class ClientManager : ResourceManager {
        public static String RESBUNDLE = "localization.strings.clients.ClientManagerBundle";
        private const String DIR_COMMON_CLIENTS = "Clients_common";

        private const String DIR_PRIVATE_CLIENTS_KEY = "RESOURCE-ROOT:MPSClients";

        private static String CLIENTS_RESOURCE_ROOT = "RESOURCE-ROOT:";
        /// <summary>
        /// Private clients live at "web root/WebLogon/Common/Clients" under the resource root. The
        /// tokenized path is built from that sub-path together with DIR_COMMON_CLIENTS.
        /// </summary>
        private static TokenizedPath CLIENTS_SUB_PATH = new TokenizedPath(new TokenizedPath(DIR_COMMON_CLIENTS, '/'), "web root/WebLogon/Common/Clients");

        //configuration
        private static String KEY_COMMON_CLIENTS = DIR_COMMON_CLIENTS;

        private static String MSG_DETECT_VERSION = "ClientManager.DetectVersionError";

        /// <summary>
        /// Maps a platform to the text that comes right before its version number inside the
        /// package. A platform with no entry, or with a property that is not set, is never scanned
        /// for a version.
        /// </summary>
        private static readonly Map versionDetectedMatchPrefixes = new HashMap();

        static ClientManager() {
            // used for autodetecting client package version number
            versionDetectedMatchPrefixes.put(ClientPlatform.WIN32, Properties.getProperty("wica.win32.version.prefix"));
            versionDetectedMatchPrefixes.put(ClientPlatform.WIN64, Properties.getProperty("wica.win64.version.prefix"));
            versionDetectedMatchPrefixes.put(ClientPlatform.WINCE, Properties.getProperty("wica.wince.version.prefix"));
            versionDetectedMatchPrefixes.put(ClientPlatform.MAC, Properties.getProperty("wica.mac.version.prefix"));
        }

        public static bool CLIENTS_TRACING_ENABLED = true;

        /// <summary>
        /// the clients backup location in the filesystem
        /// </summary>
        public TokenizedPath clientsBackupLocation;

        /// <summary>
        /// the collection of ClientKey,ClientPackage pairs
        /// </summary>
        public Map clients = new HashMap();

        private com.obrotro.wi.config.ClientDeploymentConfiguration clientConfig = null;

        /// <summary>
        /// Creates a ClientManager
        /// </summary>
        public ClientManager(com.obrotro.wing.StaticEnvironmentAdaptor envAdaptor, com.obrotro.wi.config.ClientDeploymentConfiguration clientConfig) {
            if (envAdaptor == null) {
                throw new java.lang.IllegalArgumentException("Cannot have null adaptor");
            }

            if (clientConfig == null) {
                throw new java.lang.IllegalArgumentException("Cannot have null config");
            }

            this.envAdaptor = envAdaptor;
            this.clientConfig = clientConfig;

            this.bundleFactory = envAdaptor.getResourceBundleFactory(RESBUNDLE);

            // When this value is null there is no backup folder, and only the private location is
            // searched.
            clientsBackupLocation = getConfigurationValueAsTokenizedPath(KEY_COMMON_CLIENTS, (char)System.IO.Path.DirectorySeparatorChar);

            // Private packages are registered first. registerClient keeps the first package for
            // each key, so a private package wins over the backup copy for the same platform and
            // locale.
            this.findClients(com.obrotro.wi.types.ResourceLocation.PRIVATE);
            this.findClients(com.obrotro.wi.types.ResourceLocation.CENTRAL);            
        }

        public override void trace(String message) {
            if (ClientManager.CLIENTS_TRACING_ENABLED) {
                Trace.trace(this, message);
            }
        }

        /// <summary> Get a client package corresponding to the platform and locale</summary>
        /// <param name="platform">the client platform for which package to retrieve</param>
        /// <param name="preferredLocale">the locale for the wica client that is sought; may be null</param>
        /// <returns> A client package or <code>null</code> if none is found</returns>
        public virtual ClientPackage getClientPackage(ClientPlatform platform, Locale preferredLocale) {
            if (platform == null) {
                throw new java.lang.IllegalArgumentException("Can't find a client with a null platform");
            }

            var clientPackageConfig = clientConfig.getClientPackageConfig(platform);

            ClientPackage clientPack = null;
            // MUI packages are stored under a null locale, so the locale argument is ignored and
            // may be null.
            if (clientPackageConfig != null && clientPackageConfig.isMui()) {
                // Mui; locale is not needed

                clientPack = this.getClientPackageData(platform, null);
                // When nothing is found, a package with no URL is returned rather than null. It
                // still carries any URL or version set in the configuration.
                return clientPack == null ? new ClientPackage(this.clientConfig, platform) : clientPack;
            } 
            else {
                // Non-Mui

                if (preferredLocale == null) {
                    throw new java.lang.IllegalArgumentException("Can't find a non-mui client with a null locale");
                }

                clientPack = this.getClientPackageData(platform, preferredLocale);

                if (clientPack == null) {
                    // try to match a subset of the locale specifier, eg 'en-GB'
                    var localeSubset = new Locale(preferredLocale.getLanguage(), preferredLocale.getCountry());
                    clientPack = this.getClientPackageData(platform, localeSubset);
                }

                if (clientPack == null) {
                    // try to match a less specific subset of the specifier, eg 'en'                
                    var localeSubset = new Locale(preferredLocale.getLanguage(), "");
                    clientPack = this.getClientPackageData(platform, localeSubset);
                }

                if (clientPack == null) {
                    // try to fall back to system locale
                    clientPack = this.getClientPackageData(platform, ResourceManager.defaultLocale);
                }

                if (clientPack == null) {
                    // try to fall back to english locale
                    clientPack = this.getClientPackageData(platform, Locale.ENGLISH);
                }

                return clientPack == null ? new ClientPackage(this.clientConfig, platform) : clientPack;
            }
        }

        /// <summary>
        /// Returns the client package data for a given platform and locale
        /// </summary>
        /// <param name="platform">the client platform</param>
        /// <param name="locale">the locale to use for the client package</param>
        /// <returns>the client package or null if it has not been generated</returns>
        private ClientPackage getClientPackageData(ClientPlatform platform, Locale locale) {
            var key = new ClientManager.ClientKey(this, platform, locale);
            return (ClientPackage)clients.get(key);
        }

        private void findClients(com.obrotro.wi.types.ResourceLocation location) {
            // Without a backup folder there is nothing to scan at CENTRAL.
            if (clientsBackupLocation == null && location == ResourceLocation.CENTRAL) {
                return;
            }

            Map /*ClientPlatform*/ configs = clientConfig.getClientPackageConfigs();

            if (configs == null) {
                trace("Error - no config for given platform");
                return;
            }

            Map /*platform -> directories*/ downLevelMuiPlatformsToDirectories = new HashMap();

            Map /*locale -> 'platform -> directories'*/ localizedPlatformsToDirectories = new HashMap();

            List /*platforms-dirnames that support MUI*/ muiPlatformDirectoryNames = new ArrayList();

            for (Iterator configIterator = configs.keySet().iterator(); configIterator.hasNext();) {
                ClientPlatform configPlatform = (ClientPlatform)configIterator.next();

                ClientPackageConfig configPackage = (ClientPackageConfig)configs.get(configPlatform);

                if (configPackage.isMui() && configPackage.getDirectory() != null) {
                    muiPlatformDirectoryNames.add(configPackage.getDirectory());
                }
            }

            TokenizedPath root = new TokenizedPath('/');
            trace("Finding clients in location " + location.ToString() + " and path " + root.ToString());

            // find the client directories
            String[] clientDirs = this.getClientDirContents(location, root, DIRECTORY_FILTER);

            for (int n = 0; n < clientDirs.Length; n++) {
                String dir = clientDirs[n];

                trace("Found client directory " + dir);

                Locale locale = null;
                // A top-level directory is a locale folder unless it is named as a MUI platform
                // directory. A MUI directory name is never parsed as a locale.
                if (!muiPlatformDirectoryNames.contains(dir)) {
                    locale = Locales.fromString(dir);
                } else {
                    trace("Found mui client platform " + dir);
                }

                // Covers both MUI directories and any directory whose name is not a valid locale.
                // Either way, its files are listed without a locale.
                if (locale == null) {
                    // platform with no notion of localized version
                    downLevelMuiPlatformsToDirectories.put(dir, this.findFilesInDirectory(location, dir, null));
                    continue;
                }
                // locale specific platform

                var localizedDirPath = new TokenizedPath(root, dir);

                trace("Finding clients in location " + location.ToString() + " and localized path " + localizedDirPath.ToString());
                String[] platformDirs = this.getClientDirContents(location, localizedDirPath, DIRECTORY_FILTER);
                Map /*platform -> directories*/ platformDirectories = new HashMap();
                for (int j = 0; j < platformDirs.Length; j++) {
                    String platformDir = platformDirs[j];

                    trace("Found client platform " + platformDir + " for the locale " + locale.ToString());

                    // Each entry is stored under the platform directory name, so a package can be
                    // looked up by its configured directory.
                    List /*package names within directory*/ platformDirDirectories = this.findFilesInDirectory(location, platformDir, locale);

                    platformDirectories.put(platformDir, platformDirDirectories);
                }
                localizedPlatformsToDirectories.put(locale, platformDirectories);
            }

            // now look for packages, stitch directory/filename combos together for each platform
            for (Iterator i = configs.keySet().iterator(); i.hasNext();) {
                ClientPlatform platform = (ClientPlatform)i.next();

                ClientPackageConfig packageConfig = (ClientPackageConfig)configs.get(platform);

                String directory = packageConfig.getDirectory();
                String filename = packageConfig.getFilename();

                if (packageConfig.isMui()) {
                    // mui platform has directory(and filename) that map
                    // directly to downLevelMuiDirectoriesToFilenames
                    var muiPlatformsToDirectories = downLevelMuiPlatformsToDirectories;
                    // A MUI package is found only if its configured directory is a top-level
                    // folder that holds the configured filename.
                    this.tryRegisterClient(location, muiPlatformsToDirectories, platform, directory, filename, null /*'locale-independent'*/);
                } else {
                    // localized platform has directory(and filename) that
                    // maps to a list of candidate wingz, in order of preferred locale
                    for (Iterator i2 = localizedPlatformsToDirectories.keySet().iterator(); i2.hasNext();) {
                        Locale locale = (Locale)i2.next();
                        var platformsToDirectories = (Map)localizedPlatformsToDirectories.get(locale);

                        this.tryRegisterClient(location, platformsToDirectories, platform, directory, filename, locale);
                    }
                }
            }
        }

        private void tryRegisterClient(com.obrotro.wi.types.ResourceLocation location, Map /* directories -> files */ directories, ClientPlatform platform, String directory, String filename, Locale locale) {
            // more efficient to use Collection.contains than iterate
            // over all the entries of variable first and each package
            // we are afforded that extra space
            if (directories != null) {
                List /* of package names */ directoryFiles = (List)directories.get(directory);
                if (directoryFiles != null) {
                    // An exact, case-sensitive name match is needed. A null filename matches only
                    // if the list contains null.
                    if (directoryFiles.contains(filename)) {
                        this.registerClient(platform, location, filename, directory, locale);
                    }
                }
            }
        }

        /// <summary> Register a client</summary>
        /// <param name="platform">the client platform</param>
        /// <param name="location">the resource location</param>
        /// <param name="filename">the filename of the package (eg wfica.cab)</param>
        /// <param name="locale">the locale</param>
        private void registerClient(ClientPlatform platform, com.obrotro.wi.types.ResourceLocation location, String filename, String directory, Locale locale) {
            trace("registerClient called with location " + location.ToString() + ", package name " + filename + ", platform " + platform + " and locale " + (locale != null ? locale.ToString() : "(null)"));
            var key = new ClientManager.ClientKey(this, platform, locale);
            // The first registration for a key wins, and later locations never replace it. That
            // first-wins rule is why the constructor's order matters.
            if (!clients.containsKey(key)) {
                trace("Client not already registered -- registering now ");

                VersionNumber version = null;
                if (platform != null && filename != null) {
                    version = this.getVersion(platform, location, filename, directory, locale);
                }

                var url = this.generateClientUrl(location, locale, directory, filename);
                var package = new ClientPackage(url, version, this.clientConfig, platform);
                clients.put(key, package);
            }
        }

        private String generateClientUrl(com.obrotro.wi.types.ResourceLocation location, Locale locale, String directory, String filename) {
            if (location != null) {
                // Links are relative and start with "../". For example, CENTRAL with locale en,
                // directory "Win32" and file "a.msi" gives "../Clients_common/en/Win32/a.msi".
                String clientDir = "../";
                if (location == ResourceLocation.CENTRAL) {
                    clientDir = clientDir + ClientManager.DIR_COMMON_CLIENTS;
                } else {
                    var webConfigLocation = envAdaptor.getConfigurationValue(ClientManager.DIR_PRIVATE_CLIENTS_KEY);
                    if (webConfigLocation != null) {
                        // A leading slash in the configured folder is removed, so the link does
                        // not end up with a double separator. An empty configured value throws
                        // here.
                        if (webConfigLocation[0] == '/' || webConfigLocation[0] == '\\') {
                            webConfigLocation = webConfigLocation.Substring(1);
                        }
                        clientDir = clientDir + webConfigLocation;
                    } else {
                        // a private client package needs a configured location
                        throw new java.lang.IllegalStateException("Missing web configuration value: " + ClientManager.DIR_PRIVATE_CLIENTS_KEY);
                    }
                }

                if (locale != null) {
                    clientDir = clientDir + "/" + Locales.toString(locale);
                }

                clientDir = clientDir + "/" + directory;

                if (filename != null) {
                    clientDir = clientDir + "/" + filename;
                }

                return clientDir;
            } else {
                return null;
            }
        }

        /// <summary> Trys to extract the file version from a client package file
        /// if the version is not already configured.
        /// 
        /// Version format should be "n.n.n" or "n.n.n.n", 
        /// else it won't be detected</summary>
        /// <param name="platform">the client platform</param>
        /// <param name="packageName">the client package filename</param>
        /// <returns>the client version, or null if none configured or detected</returns>
        private VersionNumber getVersion(ClientPlatform platform, com.obrotro.wi.types.ResourceLocation location, String packageName, String directory, Locale locale) {
            String version = null;
            String prefix = (String)versionDetectedMatchPrefixes.get(platform);

            if (prefix != null) {
                bool isZip = false;
                InputStream stream = null;
                try {
                    trace("Looking for version of client package file: \"" + packageName + "\"");

                    stream = this.getStreamFromClientsPath(location, packageName, directory, locale);

                    long time = java.lang.System.currentTimeMillis();

                    // Only .msi, .exe and .zip files are scanned, and the suffix check ignores
                    // case. Any other type gets no detected version.
                    if (packageName.ToLower().EndsWith(".msi") || packageName.ToLower().EndsWith(".exe")) {
                        version = new BinaryDataScanner().extractVersion(stream, prefix);
                    } else if (packageName.ToLower().EndsWith(".zip")) {
                        isZip = true;
                        version = new BinaryDataScanner().extractZipVersion(stream, prefix);
                    }

                    trace("Detected client file version: " + version + " (" + (java.lang.System.currentTimeMillis() - time) + "ms)");

                }
                catch (java.io.IOException) {}
                finally {
                    IOUtilities.close(stream);
                }

                // A zip that yields no version is not logged, while a failed .msi, .exe or other
                // scan is logged as an error.
                if (version == null && !isZip) {
                    LocalizableString msg = new LocalizableString(bundleFactory, ClientManager.MSG_DETECT_VERSION, packageName);
                    envAdaptor.getDiagnosticLogger().log(MessageType.ERROR, msg);
                }
            }
            VersionNumber versionNumber = null;
            if (version != null) {
                versionNumber = new VersionNumber(version);
            }

            return versionNumber;
        }

        private InputStream getStreamFromClientsPath(com.obrotro.wi.types.ResourceLocation location, String packageName, String platform, Locale locale) {
            TokenizedPath subDir = new TokenizedPath(new TokenizedPath(platform, '/'), packageName);

            if (locale != null)  {
                // This path uses locale.ToString(), but generateClientUrl uses Locales.toString.
                // The two must give the same folder name for the link and the scanned file to
                // agree.
                subDir = new TokenizedPath(new TokenizedPath(locale.ToString(), '/'), subDir);
            }

            InputStream stream = null;
            if (location == ResourceLocation.PRIVATE) {
                stream = this.getResourceStream(ClientManager.CLIENTS_RESOURCE_ROOT, new TokenizedPath(CLIENTS_SUB_PATH, subDir));
            } else if (clientsBackupLocation != null) {
                // The backup folder is read straight from the filesystem, using the platform's own
                // directory separator.
                stream = new FileInputStream(new TokenizedPath(clientsBackupLocation, subDir).toString((char)System.IO.Path.DirectorySeparatorChar));
            } else {
                throw new java.io.IOException();
            }

            return stream;
        }

        private List findFilesInDirectory(com.obrotro.wi.types.ResourceLocation location, String platform, Locale locale) {
            TokenizedPath path;
            if (locale != null) {
                path = new TokenizedPath(new TokenizedPath(locale.ToString(), '/'), platform);
            } else {
                path = new TokenizedPath(platform, '/');
            }

            trace("Finding client packages in location " + location.ToString() + " and package path " + path.ToString());

            ArrayList names = new ArrayList();

            String[] fileNames = this.getClientDirContents(location, path, FILE_FILTER);

            for (int i = 0; i < fileNames.Length; i++) {
                names.add(fileNames[i]);
            }

            return names;
        }

        /// <summary>
        /// List the contents of a given directory
        /// </summary>
        /// <param name="location">the location of the clients</param>
        /// <param name="dir">the directory to list</param>
        /// <returns>the contents of a directory; Empty array if there are no contents</returns>
        private String[] getClientDirContents(com.obrotro.wi.types.ResourceLocation location, TokenizedPath dir, ResourceManager.ResourceContentsFilter filter) {
            if (location == ResourceLocation.PRIVATE) {
                var path = new TokenizedPath(ClientManager.CLIENTS_SUB_PATH, dir);
                return this.getContentsFromEnvAdaptor(CLIENTS_RESOURCE_ROOT, path, filter);
            } else if (clientsBackupLocation != null) {
                var fullPath = new TokenizedPath(clientsBackupLocation, dir);
                return this.getContentsFromFilesystem(fullPath, filter);
            }
            // Returns an empty array rather than null, so callers can loop over the result without
            // a null check.
            return new String[0];
        }

        /// <summary> This is an inner class that acts as a Map key and holds the client platform and
        /// client locale; this key maps to a client package. 
        /// The platform may be considered unique even without form, however this is
        /// subject to a reliance on teh value of a constant, and refactoring of this class
        /// in the future may chance this assumption.</summary>
        private class ClientKey {
            ClientManager enclosingInstance;

            private readonly ClientPlatform platform;
            private readonly Locale locale;

            public ClientKey(ClientManager enclosingInstance, ClientPlatform platform, Locale locale) {
                this.enclosingInstance = enclosingInstance;

                if (enclosingInstance == null) {
                    throw new NullReferenceException();
                }

                this.platform = platform;
                this.locale = locale;
            }

            public virtual ClientPlatform getPlatform() {
                return platform;
            }

            public virtual Locale getLocale() {
                return locale;
            }

            /// <summary>
            /// A null platform or null locale hashes as 0, matching Equals, which treats two nulls
            /// as equal. This lets MUI keys with a null locale work.
            /// </summary>
            public override int GetHashCode() {
                int prime = 31;
                int result = 1;
                result = prime * result + ((locale != null) ? locale.GetHashCode() : 0);
                result = prime * result + ((platform == null) ? 0 : platform.GetHashCode());
                return result;
            }

            public override bool Equals(System.Object obj) {
                if (this == obj) {
                    return true;
                } else if (obj == null) {
                    return false;
                } else if (!(obj is ClientKey)) {
                    return false;
                } else {
                    ClientKey other = (ClientKey)obj;
                    if (locale == null) {
                        if (other.locale != null) {
                            return false;
                        }
                    } else if (!locale.Equals(other.locale)) {
                        return false;
                    }

                    if (platform == null) {
                        if (other.platform != null) {
                            return false;
                        }
                    } else if (!platform.Equals(other.platform)) {
                        return false;
                    }

                    return true;
                }
            }
        }
    }

}
