using System;
using System.IO;

using Microsoft.Web.Administration;

namespace com.obrotro.wi.install.iis {
    public partial class IIS7Util {
        private const string SECTION_HANDLERS = "system.webServer/handlers";
        /// <summary>
        /// Server-level attribute of the AD FS authentication section naming the federation
        /// service.
        /// </summary>
        private const string ITEM_SERVICE_URL = "federationServiceURL";

        /// <summary>
        /// Maps files matching handlerPath (e.g. "*.ica") at a location of a site to the ASP.NET
        /// ISAPI: one 32-bit handler, and on 64-bit Windows a 64-bit one too, named
        /// handlerName + "-32" / "-64".
        /// </summary>
        /// <param name="site">IIS site id or name</param>
        /// <param name="path">path within the site, e.g. "/Obrotro/farm"</param>
        public static void addHandlerMapping(string site, string path, string handlerName, string handlerPath) {
            ServerManager serverManager = new ServerManager();
            try {
                Configuration config = serverManager.GetApplicationHostConfiguration();
                Site iisSite = getIISSite(serverManager, site);
                ConfigurationElementCollection handlers = config.GetSection(SECTION_HANDLERS, iisSite.Name + path).GetCollection();
                // A mapping already there (the site is being reinstalled) is kept as it is.
                if (!hasHandler(handlers, handlerName + "-32")) {
                    addASPNETHandler(handlerName, handlerPath, true, handlers, serverManager);
                }
                if (NTUtil.isX64Platform() && !hasHandler(handlers, handlerName + "-64")) {
                    addASPNETHandler(handlerName, handlerPath, false, handlers, serverManager);
                }
                serverManager.CommitChanges();
            } catch (IOException e) {
                throw new NTSiteLibException(NTSiteLibException.IIS_SETUP_FAILED, e.Message, "", "");
            } finally {
                disposeServerManager(serverManager);
            }
        }

        private static bool hasHandler(ConfigurationElementCollection handlers, string name) {
            foreach (ConfigurationElement handler in handlers) {
                if (String.Equals(name, handler["name"] as string, StringComparison.OrdinalIgnoreCase)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds an IIS site by its id ("1") or its name ("Default Web Site").
        /// </summary>
        private static Site getIISSite(ServerManager serverManager, string site) {
            foreach (Site s in serverManager.Sites) {
                if (s.Id.ToString().Equals(site) || s.Name.Equals(site, StringComparison.OrdinalIgnoreCase)) {
                    return s;
                }
            }
            throw new NTSiteLibException(NTSiteLibException.INVALID_IIS_LOCATION, site);
        }

        /// <summary>
        /// The federation service the AD FS web agent of this server uses, or null if none is set.
        /// </summary>
        private static string getADFSServiceURL(ServerManager serverManager) {
            object url = serverManager.GetApplicationHostConfiguration().GetSection(SECTION_ADFS_AUTHENTICATION)[ITEM_SERVICE_URL];
            return url == null ? null : url.ToString();
        }
    }
}
