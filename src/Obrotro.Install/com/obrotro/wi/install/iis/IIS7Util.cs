/*
 * Applies and reads IIS settings for the installer through Microsoft.Web.Administration's
 * ServerManager. Each public method opens its own ServerManager, works on the server-level
 * applicationHost configuration, and disposes it in a finally block through disposeServerManager,
 * so no manager is shared between calls. setupADFS writes the adfsAuthentication section and
 * getADFSWebAgentConfig reads it, both at the location formed from an IISLocation's site name and
 * path, so both depend on the constants declared below. Edits reach disk only when CommitChanges
 * runs.
 */
using System;
using System.Collections;
using System.IO;

using Microsoft.Win32;
using Microsoft.Web.Administration;

using com.obrotro.wi.install.config;
using com.obrotro.wi.install.logging;

namespace com.obrotro.wi.install.iis {
    public partial class IIS7Util {
        /// <summary>
        /// Section path and attribute names used both by setupADFS to write and by
        /// getADFSWebAgentConfig to read; renaming one affects both sides, and values already
        /// written under an old name would no longer be read.
        /// </summary>
        private const string SECTION_ADFS_AUTHENTICATION = "system.webServer/security/authentication/adfsAuthentication";
        private const string ITEM_RETURN_URL = "returnURL";
        private const string ITEM_COOKIE_PATH = "cookiePath";
        private const string ITEM_COOKIE_DOMAIN = "cookieDomain"; 
        
        /// <summary>
        /// Private constructor, so the class is used only through its static methods.
        /// </summary>
        private IIS7Util() {
        }
        
        public static string getADFSServiceURL() {
            return getADFSServiceURL(new ServerManager());
        }
        
        /// <summary>
        /// Enables ADFS authentication at one site location and requires the site to have an https
        /// binding. The binding check runs before any section is edited, so a site without https
        /// throws NO_SSL_BINDING with nothing changed. Edits stay in memory until CommitChanges, so
        /// an exception before it leaves applicationHost.config as it was. Only IOException is
        /// rewrapped as IIS_SETUP_FAILED; other exceptions pass through unchanged.
        /// </summary>
        public static void setupADFS(IISLocation siteLoc, ADFSWebAgentConfiguration adfsWebAgentConfig) {
            ServerManager serverManager = new ServerManager();

            try {
                Configuration config = serverManager.GetApplicationHostConfiguration();
                getADFSServiceURL(serverManager);                        
                Site adfsSite = getIISSite(serverManager, siteLoc.getSite());
                BindingCollection bindings = adfsSite.Bindings;             
                // Stops at the first binding whose protocol is https, compared ignoring case; only
                // the presence of such a binding matters.
                IEnumerator enumerator = bindings.GetEnumerator();                              
                bool foundHttps = false;

                while (enumerator.MoveNext()) {
                    Microsoft.Web.Administration.Binding binding = enumerator.Current as Microsoft.Web.Administration.Binding;                                            
                    if (String.Equals(binding.Protocol, "https", StringComparison.OrdinalIgnoreCase)) { 
                        foundHttps = true;  
                        break;              
                    }                       
                }                                                               
                
                if (foundHttps) {           
                    // The location path is the site name followed by getPath(); for example, site
                    // "Default Web Site" with path "/WI" gives "Default Web Site/WI".
                    ConfigurationSection sec = config.GetSection("system.webServer/security/access", adfsSite.Name + siteLoc.getPath());
                    sec["sslFlags"] = "Ssl";         
                } else {                    
                    throw new NTSiteLibException(NTSiteLibException.NO_SSL_BINDING);
                }

                ConfigurationSection adfsAuthenticationSection = config.GetSection(SECTION_ADFS_AUTHENTICATION,
                    adfsSite.Name + siteLoc.getPath());

                // Writes to the same location path as sslFlags above, so SSL and ADFS apply to the
                // same part of the site.
                adfsAuthenticationSection["enabled"] = "true";
                adfsAuthenticationSection[ITEM_RETURN_URL] = adfsWebAgentConfig.getReturnUrl();
                adfsAuthenticationSection[ITEM_COOKIE_PATH] = adfsWebAgentConfig.getCookiePath();
                adfsAuthenticationSection[ITEM_COOKIE_DOMAIN] = adfsWebAgentConfig.getCookieDomain();

                serverManager.CommitChanges();
            } catch (IOException e) {
                throw new NTSiteLibException(NTSiteLibException.IIS_SETUP_FAILED, e.Message, "", "");
            } finally {
                disposeServerManager(serverManager);
            }
        }
        
        /// <summary>
        /// Reads back what setupADFS writes at the same location, adds the service URL from
        /// getADFSServiceURL, and commits nothing. An IOException becomes IIS_SETUP_FAILED.
        /// </summary>
        public static ADFSWebAgentConfiguration getADFSWebAgentConfig(IISLocation siteLoc) {
            ADFSWebAgentConfiguration config = new ADFSWebAgentConfiguration();
            ServerManager serverManager = new ServerManager();

            try {
                Configuration appHostConfig = serverManager.GetApplicationHostConfiguration();
                Site adfsSite = getIISSite(serverManager, siteLoc.getSite());
                ConfigurationSection adfsAuthenticationSection = appHostConfig.GetSection(
                    SECTION_ADFS_AUTHENTICATION, adfsSite.Name + siteLoc.getPath());
                config.setReturnUrl(adfsAuthenticationSection[ITEM_RETURN_URL].ToString());
                config.setCookiePath(adfsAuthenticationSection[ITEM_COOKIE_PATH].ToString());
                config.setCookieDomain(adfsAuthenticationSection[ITEM_COOKIE_DOMAIN].ToString());
                config.setServiceUrl(getADFSServiceURL(serverManager));
            } catch(IOException e) {
                throw new NTSiteLibException(NTSiteLibException.IIS_SETUP_FAILED, e.Message, "", "");
            } finally {
                disposeServerManager(serverManager);
            }

            return config;
        }
           
        /// <summary>
        /// Builds an IsapiModule handler mapping for one bitness. With handlerName "ASPNET" and
        /// is32bit true, the name becomes "ASPNET-32", the scriptProcessor is looked up for 32 bit,
        /// and the preCondition ends in "bitness32".
        /// </summary>
        private static void addASPNETHandler(string handlerName, string handlerPath, bool is32bit,
            ConfigurationElementCollection handlersCollection, ServerManager serverManager) {
            ConfigurationElement handlerElement = handlersCollection.CreateElement();
            handlerElement.SetAttributeValue("name", handlerName + (is32bit ? "-32" : "-64"));
            handlerElement.SetAttributeValue("path", handlerPath); 
            handlerElement.SetAttributeValue("verb", "GET,HEAD,POST,DEBUG");
            handlerElement.SetAttributeValue("modules", "IsapiModule");
            handlerElement.SetAttributeValue("scriptProcessor",
                    getIIS7AspDotNetISAPIPath(is32bit, serverManager));
            handlerElement.SetAttributeValue("preCondition",
                    "classicMode,runtimeVersionv2.0," + (is32bit ? "bitness32" : "bitness64"));
            // Inserted at index 0, ahead of every existing entry, because IIS uses the first
            // matching handler in order.
            handlersCollection.AddAt(0, handlerElement);
        }

        /// <summary>
        /// Takes the ISAPI path from an existing server-level "*.aspx" handler instead of building
        /// it. It returns the scriptProcessor of the first such entry whose preCondition contains
        /// "bitness32" when find32bit is true, or "bitness64" when it is false. Entries missing
        /// either attribute are skipped, and the result is null when nothing matches.
        /// </summary>
        private static string getIIS7AspDotNetISAPIPath(bool find32bit, ServerManager manager) {
            Configuration appHostConfig = manager.GetApplicationHostConfiguration();
            ConfigurationSection handlersSection = appHostConfig.GetSection("system.webServer/handlers");
            ConfigurationElementCollection handlersCollection = handlersSection.GetCollection();

            IEnumerator enumerator = handlersCollection.GetEnumerator();
            while (enumerator.MoveNext()) {
                ConfigurationElement configElement = enumerator.Current as ConfigurationElement;
                if (String.Equals("*.aspx", configElement["path"])) {
                    if (configElement["scriptProcessor"] != null &&
                        configElement["preCondition"] != null) {
                        string scriptprocessor = configElement["scriptProcessor"].ToString();
                        String precondition = configElement["preCondition"].ToString();
                        if (precondition.Contains("bitness32")) {
                            if (find32bit) {
                                return scriptprocessor;
                            }
                        }

                        if (precondition.Contains("bitness64") && !find32bit) {
                            return scriptprocessor;
                        }
                    }
                }
            }
            return null;
        }

        private static void disposeServerManager(ServerManager manager) {
            if (manager != null && manager is IDisposable) {
                IDisposable disposableServerManager = (IDisposable)manager;
                disposableServerManager.Dispose();
            }
        }
        
        /// <summary>
        /// Sets enable32BitAppOnWin64 on the named pool and commits it, and does nothing when
        /// NTUtil.isX64Platform is false. A missing pool is logged and thrown, but the catch below
        /// also catches that exception and rethrows it as IIS_SETUP_FAILED with its message. A null
        /// ApplicationPools collection leaves everything unchanged.
        /// </summary>
        public static void setAppPoolAs32bit(string appPoolName) {
            if (NTUtil.isX64Platform()) {
                ServerManager serverManager = new ServerManager();

                try {
                    if (serverManager != null) {
                        ApplicationPoolCollection appPools = serverManager.ApplicationPools;
                        if (appPools != null) {
                            ApplicationPool appPool = serverManager.ApplicationPools[appPoolName];
                            if (appPool != null) {
                                appPool.SetAttributeValue("enable32BitAppOnWin64", "true");
                                serverManager.CommitChanges();
                                Logger.getLogger().log(typeof(IIS7Util), "Set the AppPool " + appPoolName +
                                    " as 32bit.", MessageSeverity.INFO);
                            } else {
                                Logger.getLogger().log(typeof(IIS7Util), "No AppPool called " + appPoolName,
                                    MessageSeverity.WARNING);
                                throw new NTSiteLibException(NTSiteLibException.IIS_SETUP_FAILED,
                                    "Switching app pool to 32 bit failed: No AppPool with the name " + appPoolName, "", "");
                            }
                        }
                    }
                } catch (Exception e) {
                    throw new NTSiteLibException(NTSiteLibException.IIS_SETUP_FAILED, e.Message, "", "");
                } finally {
                    disposeServerManager(serverManager);
                }
            }
        }
    }
}
