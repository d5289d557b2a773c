using System;

using com.obrotro.wing.util;
using com.obrotro.wi.config;
using com.obrotro.wi.config.client;
using com.obrotro.wi.types;
using com.obrotro.wi.util;

namespace com.obrotro.wi.localization {
    /// <summary> This class encapsulates a client executable package. It provides accesssor methods 
    /// for the URL and version. In the case where there is no client package, the
    /// URL will return <code>null</code>.</summary>
    /// <seealso cref="localization.ClientManager">
    /// 
    /// </seealso>
    /// <seealso cref="config.UserInterfaceConfig">
    /// 
    /// </seealso>
    public class ClientPackage {
        /// <summary> the URL</summary>
        private readonly String url;

        /// <summary> the version </summary>
        private readonly VersionNumber version;
        private bool onServer;

        /// <summary> Constructor for a ClientPackage. Used for the case where there is no client package
        /// available.</summary>
        /// <param name="config">resource configuration details</param>
        public ClientPackage(com.obrotro.wi.config.ClientDeploymentConfiguration config, ClientPlatform platform) : this(null, null, config, platform) {
        }

        /// <summary> Constructor for a ClientPackage</summary>
        /// <param name="url">a URL to the client executable</param>
        /// <param name="discoveredVersion">the version of the client executable pointed to by the URL</param>
        /// <param name="config">resource configuration details</param>
        public ClientPackage(String url, VersionNumber discoveredVersion, com.obrotro.wi.config.ClientDeploymentConfiguration config, ClientPlatform platform) {
            if (config == null || platform == null) {
                throw new java.lang.IllegalArgumentException("Must not have null platform or config");
            }

            var configPackage = config.getClientPackageConfig(platform);

            // A URL in the configuration always overrides the discovered one. An empty discovered
            // URL is stored as null.
            if (configPackage != null && configPackage.getUrl() != null) {
                this.url = configPackage.getUrl();
            } else if (!Strings.isEmpty(url)) {
                this.url = url;
            } else {
                this.url = null;
            }

            // A version in the configuration likewise overrides the scanned version.
            if (configPackage != null && configPackage.getVersion() != null) {
                this.version = configPackage.getVersion();
            } else {
                this.version = discoveredVersion;
            }
            // This flag tests the url argument, not the stored field. A package whose URL comes
            // only from the configuration reports false, while an empty-string argument reports
            // true.
            this.onServer = (url != null);
        }

        /// <summary> getter for the URL</summary>
        /// <returns> the URL as a string, or null if none are available
        /// </returns>
        public virtual String getUrl() {
            return url;
        }

        /// <summary> getter for the on server flag
        /// 
        /// </summary>
        /// <returns> boolean istrue if client package is on the WIng server 
        /// </returns>
        public virtual bool isOnServer() {
            return onServer;
        }

        /// <summary> getter for the version</summary>
        /// <returns> the version, or null if not client is available </returns>
        public virtual VersionNumber getVersion() {
            return version;
        }
    }
}
