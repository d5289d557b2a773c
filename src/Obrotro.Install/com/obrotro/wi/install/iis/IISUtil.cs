using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using com.obrotro.wi.install;
using com.obrotro.wi.install.config;
using com.obrotro.wi.install.iis;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.registry;   

namespace com.obrotro.wi.install.iis
{
    /// <summary>
    ///  Class containing some IIS-related helper functions.
    /// </summary>
    public partial class IISUtil
    {

        /// <summary>
        /// Registry key under HKLM holding IIS setup info; the major version and the component
        /// flags are both read below it.
        /// </summary>
        public const System.String LM_IIS_SUBKEY = "SOFTWARE\\Microsoft\\InetStp";           
        /// <summary>
        /// The registry key containing info about IIS components.
        /// </summary>
        public static readonly System.String LM_IIS_COMPONENTS_SUBKEY = LM_IIS_SUBKEY + @"\Components";
        /// <summary>
        /// The "MajorVersion" value in the registry key containing IIS-related info.
        /// </summary>
        private const System.String VALUE_IIS_MAJOR_VERSION = "MajorVersion";
        /// <summary>
        /// The metabase registry key in the IIS_LM_COMPONENT_SUBKEY.
        /// </summary>
        private const System.String VALUE_IIS_METABASE = "Metabase";
        /// <summary>
        /// The ASP.NET registry key in the IIS_LM_COMPONENT_SUBKEY.
        /// </summary>
        private const System.String VALUE_IIS_ASPNET = "ASPNET";
        /// <summary>
        /// The ending of the name of the DLL which handles ASP.NET 1.x requests.
        /// </summary>
        private const System.String ASPNET_DLL = "\\aspnet_isapi.dll";
        /// <summary>
        /// The ending of the name of the DLL which handles ASP.NET 2.0 (32-bit or 64-bit) requests.
        /// </summary>
        private static readonly System.String V2_0_DLL = "aspnet_isapi.dll"; //$NON-NLS-1$
        /// <summary>
        /// The framework folder which holds the 32-bit DLL.
        /// </summary>
        private static readonly System.String X32_FRAMEWORK_DIR = "\\Framework\\"; //$NON-NLS-1$
        /// <summary>
        /// The framework folder which holds the 64-bit DLL.
        /// </summary>
        private static readonly System.String X64_FRAMEWORK_DIR = "\\Framework64\\"; //$NON-NLS-1$
        /// <summary>
        /// The path to <c>aspnet_regiis</c> for ASP.NET 2.0 (32-bit) or ASP.NET 2.0 (64-bit) in 
        /// 32-bit mode. Note that the 32-bit-specific <c>aspnet_regiis</c> executable is named <c>aspnet_regiis_32.exe</c>.
        /// However, we use the non-specific <c>aspnet_regiis.exe</c> here because:
        /// <list type="numbers">
        /// <item>If the NF is running on a 32-bit platform, then just <c>aspnet_regiis.exe</c> works.</item>
        /// <item>If the NF is running on a 64-bit platform, the call to <c>RegistryUtil.exec()</c> will
        /// cause a switch to 32-bit mode and <c>aspnet_regiis_32.exe</c> will be called.</item>
        /// </list>
        /// </summary>
        private const System.String V2_0_X32_REGIIS = @"%SYSTEMROOT%\Microsoft.NET\Framework\v2.0.50727\aspnet_regiis.exe";
        /// <summary>
        /// Web service extension name for ASP.NET 2.0 (32-bit).
        /// </summary>
        public const System.String V2_0_X32_ASP_NET_WSE = "ASP.NET v2.0.50727 (32-bit)"; //$NON-NLS-1$
        /// <summary>
        /// Web service extension name for ASP.NET 2.0 (64-bit) and ASP.NET 2.0 (32-bit) ISAPI's on 32-bit platform.
        /// </summary>        
        public const System.String V2_0_ASP_NET_WSE = "ASP.NET v2.0.50727"; //$NON-NLS-1$
        /// <summary>
        /// Command execution timeout for 'aspnet_regslots' command. This time 
        /// does not include download of framework, during which this command is executed. 
        /// It depends on the speed of net connection, therefore we can not estimate it.
        /// </summary>
        private const System.Int32 CMD_EXEC_TIMEOUT = 10 * 60 * 1000; // timeout in milliseconds, ten minutes currently
        /// <summary>
        /// Enables a 32 bit app to run on a 64 bit platform. Applicable only
        /// for IIS 6.
        /// </summary>
        private const System.String KEY_ENABLE_32BIT_APP = "Enable32bitAppOnWin64";
        /// <summary>
        /// The location of the IIS service where AD FS is configured, e.g. <c>/LM/W3SVC</c>.
        /// </summary>
        private const System.String IIS_ADFS_SERVICE_URL = "WebSSOFS";
        /// <summary>
        /// The return URL from ADFS, e.g. (<c>/HTML5/Login/portal/default.aspx</c>)
        /// </summary>        
        private const System.String IIS_ADFS_RETURN_URL = "WebSSORU";
        /// <summary>
        /// The 3rd party cookie path, e.g. (<c>/HTML5/Login/portal/</c>).
        /// </summary>        
        private const System.String IIS_ADFS_COOKIE_PATH = "WebSSOPath";
        /// <summary>
        /// The 3rd party cookie domain, e.g. <c>.obrotro.com</c>.
        /// </summary>        
        private const System.String IIS_ADFS_COOKIE_DOMAIN = "WebSSODomain";
        /// <summary>
        /// File name of the AD FS web agent ISAPI filter; setupADFS joins it to the system
        /// directory to form a wildcard script map.
        /// </summary>
        private const System.String ADFS_ISAPI_DLL = "ifsext.dll";
        /// <summary>
        /// List of dangerous HTTP headers that we can remove when applying a custom configuration.
        /// </summary>
        private static readonly System.String[] UNSAFE_CUSTOM_HTTP_HEADERS = 
            { "Server", //$NON-NLS-1$
              "X-AspNet-Version", //$NON-NLS-1$
              "X-Powered-By" //$NON-NLS-1$
        };
        
        /// <summary>
        /// Private constructor so we can't instantiate this class.
        /// </summary>
        private IISUtil()
        {
        }

        /// <summary>
        /// Attempts to find the IIS location at a given file system path.
        /// </summary>
        /// <param name="fsPath">The path to resolve to an IIS location.</param>
        /// <returns>The IISLocation corresponding to the path or null if it cannot be determined.</returns>
        public static IISLocation getIISAppLocationFromFSPath(ActionEnvironment actEnv, System.String fsPath)
        {
            // Each site whose folder matches fsPath may hold several locations; the first one that
            // is a web app wins, so the set's iteration order decides the result when more than
            // one matches.
            java.util.Set sites = IISObject.searchForSite(fsPath);
            java.util.Iterator it = sites.iterator();
            while (it.hasNext())
            {
                IISLocation loc = (IISLocation) it.next();
                try
                {
                    if (IISObject.get(loc).isWebApp())
                    {
                        return loc;
                    }
                }
                catch (SiteLibException sle)
                {
                    // A metabase error on one candidate is logged and skipped rather than thrown,
                    // so one bad location does not stop the search; null comes back only when no
                    // candidate is a web app.
                    Logger.getLogger().log(java.lang.Class.FromType(typeof(IISUtil)), "An error occurred while searching for " +//$NON-NLS-1$
                        "web apps at the filesystem path " + fsPath + ": " +//$NON-NLS-1$ //$NON-NLS-2$
                        actEnv.getLocalizedErrorMessage(sle) +
                        "; ignoring and continuing", MessageSeverity.WARNING);//$NON-NLS-1$

                    Logger.getLogger().logStackTrace(java.lang.Class.FromType(typeof(IISUtil)), sle, MessageSeverity.WARNING);
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the filesystem path of the specified location in the IIS metabase.  This function
        /// returns the nearest path in the heirarchy if the specific location requested doesn't have one.
        /// </summary>        
        /// <param name="loc">IISLocation identifying the location of interest</param>
        /// <returns>fs path</returns>
        public static System.String getWebappFSPath(IISLocation loc)
        {
            System.String fsPath = null;
            IISLocation thisLoc = loc;
            System.String suffix = ""; //$NON-NLS-1$
            // Walks up the metabase tree until a location with a Path property is found. Each
            // failed level prepends its leaf name to suffix, so a request for /W3SVC/1/ROOT/a/b
            // whose nearest Path is C:\web yields C:\web\a\b. If no ancestor has a Path, getParent
            // must end the loop by throwing or returning null.
            while (fsPath == null)
            {
                try
                {
                    IISObject iiso = IISObject.get(thisLoc);
                    fsPath = iiso.getStringPropertyValue("Path"); //$NON-NLS-1$
                    // trim trailing slash from base path
                    if (fsPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        // Removes one trailing separator so the suffix, which starts with its own
                        // separator, does not produce a doubled separator.
                        fsPath = fsPath.Substring(0, fsPath.Length - 1);
                    }
                    // paste on difference
                    fsPath = fsPath + suffix;

                }
                catch (SiteLibException sle)
                {
                    Logger.getLogger().log(
                        java.lang.Class.FromType(typeof(IISUtil)), "Cannot find a Path property at " + //$NON-NLS-1$
                        thisLoc + "; trying parent", MessageSeverity.INFO); //$NON-NLS-1$
                    // Prepending, not appending, keeps the segments in root-to-leaf order as the
                    // loop climbs.
                    suffix = (System.IO.Path.DirectorySeparatorChar + thisLoc.getLeafName()) + suffix; //$NON-NLS-1$
                    thisLoc = thisLoc.getParent();
                }
            }
            return fsPath;
        }

        /// <summary>
        /// Gets the filesystem path of the specified IIS site.
        /// </summary>
        /// <param name="site">site name, id number, or prefixed id number</param>
        /// <returns>fs path</returns>
        public static System.String getIISSiteFSRoot(System.String site)
        {
            IISObject iiso = IISObject.get(IISLocation.getIISSiteRoot(site));
            return iiso.getStringPropertyValue("Path"); //$NON-NLS-1$
        }

        /// <summary>
        /// Gets the site's description (aka comment).  
        /// Device on whether it's better to return the location relative to the IIS root 
        /// or some ID number, we just return it as a relative path now so it can be used on the front-end.
        /// In the case of failure, retrieving the "ServerComment" IIS property or in case the server comment 
        /// has not been defined, the site ID number will be returned instead.
        /// </summary>
        /// <param name="site">site name, id number, or prefixed id number</param>
        /// <returns>description or ID number of site</returns>
        public static System.String getIISSiteDescription(System.String site)
        {
            // The site argument is the fallback result, so a failed or missing ServerComment
            // returns the site identifier unchanged.
            System.String desc = site;
            try
            {
                IISWebServer webSrvObj = IISWebServer.getWebServerObj(site);
                desc = webSrvObj.getStringPropertyValue("ServerComment"); //$NON-NLS-1$
            }
            catch (SiteLibException sle)
            {
                Logger.getLogger().log(java.lang.Class.FromType(typeof(IISUtil)), "Could not get server comment for IIS site " + //$NON-NLS-1$
                    site + ": " + sle.getMessage(), MessageSeverity.WARNING); //$NON-NLS-1$
                Logger.getLogger().logStackTrace(java.lang.Class.FromType(typeof(IISUtil)), sle, MessageSeverity.WARNING);
            }
            return desc;
        }

        /// <summary>
        /// Guesses the URL of the given IIS URL component.  This ignores wildcard bindings, etc.
        /// </summary>
        /// <param name="loc">IISLocation of interest</param>
        /// <returns>URL</returns>
        public static System.String guessURL(IISLocation loc)
        {
            // Defaults used when no binding is chosen: plain http, this machine's hostname, and no
            // explicit port.
            System.String proto = "http://"; //$NON-NLS-1$
            System.String hostname = Util.getUtil().getHostname();
            System.String portStr = ""; //$NON-NLS-1$
            Binding chosenBinding = null;

            IISWebServer webServerObj = IISWebServer.getWebServerObj(loc.getSite());
            IISObject iisRootObj = IISObject.get(IISLocation.getIISSiteRoot(loc.getSite()));
            // AccessSSLFlags is read from the site root, not from loc, because the flag set there
            // applies to every path below it.
            System.Int32 accessSslFlags = iisRootObj.getIntegerPropertyValue("AccessSSLFlags");
            // look at connection type flags that are stored on the site (propagated to subaddresses)
            System.Boolean requireSSL = ((accessSslFlags & IISObject.MD_ACCESS_SSL) != 0);

            // HTTP bindings are considered only when SSL is not required; otherwise only an HTTPS
            // binding can set chosenBinding.
            if (!requireSSL)
            {
                // check SSL connection flags and pull out address of HTTP binding, if present
                System.Object[] vRawBindings = webServerObj.getArrayPropertyValue("ServerBindings");
                foreach (System.Object vRawBind in vRawBindings)
                {
                    Binding thisBinding = new Binding((System.String)vRawBind);
                    if (!thisBinding.getAddress().Equals("127.0.0.1") || !thisBinding.getHost().ToLower().Equals("localhost")) //$NON-NLS-1$ //$NON-NLS-2$
                    {
                        chosenBinding = thisBinding;
                        break;
                    }
                }
            }

            // see if there's an available HTTPS binding
            System.String sslStoreName = webServerObj.getStringPropertyValue("SSLStoreName"); //$NON-NLS-1$
            // HTTPS is tried even after an HTTP binding was picked, so a usable secure binding
            // overrides the HTTP choice.
            if (sslStoreName != null && !"".Equals(sslStoreName)) //$NON-NLS-1$
            {
                System.Object[] vRawBindings = webServerObj.getArrayPropertyValue("SecureBindings");
                foreach (System.Object vRawBind in vRawBindings)
                {
                    Binding thisBinding = new Binding((System.String)vRawBind);
                    if (!thisBinding.getAddress().Equals("127.0.0.1") || !thisBinding.getHost().ToLower().Equals("localhost")) //$NON-NLS-1$ //$NON-NLS-2$
                    {
                        try
                        {
                            // The certificate common name replaces the binding's host so the URL
                            // matches the name clients will validate against; a binding without a
                            // readable certificate is skipped and the next one is tried.
                            System.String commonName = WebServerCert.getWebServerCertCommonName(loc.getSite());

                            if (commonName != null)
                            {
                                proto = "https://"; //$NON-NLS-1$
                                chosenBinding = thisBinding;

                                chosenBinding.setHost(commonName);
                                break;
                            }
                        }
                        catch (System.Exception e)
                        {
                            Logger.getLogger().log(java.lang.Class.FromType(typeof(IISUtil)), "Error whilst fetching SSL cert details for location " //$NON-NLS-1$
                                + loc.ToString() + ": " + e.StackTrace, MessageSeverity.WARNING); //$NON-NLS-1$
                        }
                    }
                }
            }

            // now turn that binding into a URL
            if (chosenBinding != null)
            {
                // A port equal to the protocol default is left out, e.g. https on 443 gives no
                // ":443" while https on 8443 gives ":8443".
                System.String defaultPort = (!proto.Equals("https://") ? "80" : "443");
                if (!"".Equals(chosenBinding.getPort()) && !chosenBinding.getPort().Equals(defaultPort))
                {
                    portStr = ":" + chosenBinding.getPort(); //$NON-NLS-1$
                }
                // Host header wins over IP address; if both are empty (an all-unassigned binding),
                // the machine hostname from the defaults is kept.
                if (!"".Equals(chosenBinding.getHost()))
                {
                    hostname = chosenBinding.getHost();
                }
                else if (!"".Equals(chosenBinding.getAddress()))
                {
                    hostname = chosenBinding.getAddress();
                }
            }
            return (proto + hostname + portStr + loc.getURLPath());
        }

        /// <summary>
        /// Gets whether this is IIS7 or IIS7.5.
        /// </summary>
        /// <returns><c>true</c> iff this is IIS7+</returns>
        private static System.Boolean isIIS7OrLater()
        {
            // Decided from the Windows major version, not from the installed IIS: 6 and above is
            // Vista/Server 2008 or later, which ship IIS 7 or later.
            return (System.Environment.OSVersion.Version.Major >= 6);
        }
    
        /// <summary>
        /// Gets whether IIS is installed, contactable, and we have permissions to access the metabase.
        /// </summary>
        /// <returns><c>true</c> iff IIS is installed, contactable, and we have permissions to access the metabase</returns>
        public static System.Boolean isIISContactable()
        {                    
            return IISObject.getWebServiceObj().exists();
        }

        /// <summary>
        /// Gets the installed IIS version.
        /// </summary>
        /// <returns>IIS major version (e.g. 5, 6, 7) or zero if it cannot be determined</returns>
        public static System.Int32 getIISMajorVersion()
        {
            System.Int32 version = 0;
            try
            {
                // A missing value leaves version at 0; a non-numeric value throws from Parse and
                // is swallowed by the catch, also giving 0.
                System.String majorVerStr = RegistryUtil.getValue(LM_IIS_SUBKEY, VALUE_IIS_MAJOR_VERSION);
                if (majorVerStr != null)
                {
                    version = System.Int32.Parse(majorVerStr);
                }
            }
            catch (System.Exception e)
            {
                // ignore any errors - version = 0 presumably                
            }
            return version;
        }

        /// <summary>
        /// Gets whether IIS6 Metabase compatibility is installed.
        /// </summary>
        /// <returns><c>true</c> iff IIS6 Metabase compatibility is installed</returns>
        public static System.Boolean isIIS6CompatibilityInstalled()
        {            
            return RegistryUtil.isIIS7ComponentInstalled(VALUE_IIS_METABASE);
        }

        /// <summary>
        /// Gets whether ASP.NET component is installed under IIS7.
        /// </summary>
        /// <returns><c>true</c> iff ASP.NET is installed under IIS7
        /// </returns>
        public static System.Boolean isASPNETInstalledOnIIS7()
        {
            return RegistryUtil.isIIS7ComponentInstalled(VALUE_IIS_ASPNET);
        }

        /// <summary>
        /// Gets whether IIS is installed on this system.  
        /// </summary>
        /// <returns><c>true</c> iff <c>getIISMajorVersion() != 0</c></returns>
        public static System.Boolean isIISInstalled()
        {
            return getIISMajorVersion() != 0;
        }

        /// <summary>
        /// Gets whether ASP.NET is installed at all (any version).
        /// </summary>
        /// <returns><c>true</c> iff ASP.NET is installed, any version</returns>
        public static System.Boolean isAspDotNetInstalled()
        {
            return getAspDotNetISAPIPath() != null;
        }

        /// <summary>
        /// Gets whether 32-bit ASP.NET is installed at all (any version).
        /// </summary>
        /// <returns><c>true</c> iff 32-bit ASP.NET is installed</returns>
        public static System.Boolean is32BitAspDotNetInstalled()
        {            
            // The 32-bit and 64-bit DLL paths differ by their framework folder, so this and
            // is64BitAspDotNetInstalled tell the two apart.
            System.String aspDotNetISAPIPath = getAspDotNetISAPIPath();
            // 32-bit ISAPI for ASP.NET v2
            if (aspDotNetISAPIPath != null && isAspDotNetISAPIDll(aspDotNetISAPIPath, false))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets whether 64-bit ASP.NET is installed at all (any version).
        /// </summary>
        /// <returns><c>true</c> iff 64-bit ASP.NET is installed</returns>
        public static System.Boolean is64BitAspDotNetInstalled()
        {
            System.String aspDotNetISAPIPath = getAspDotNetISAPIPath();
            // 64-bit ISAPI for ASP.NET v2
            if (aspDotNetISAPIPath != null && isAspDotNetISAPIDll(aspDotNetISAPIPath, true))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets whether a path names the ASP.NET ISAPI DLL of the given bitness: the 32-bit DLL lies
        /// in the Framework folder, the 64-bit one in Framework64, and one in neither serves both.
        /// </summary>
        private static System.Boolean isAspDotNetISAPIDll(System.String path, System.Boolean x64)
        {
            return path.EndsWith(V2_0_DLL) &&
                path.IndexOf(x64 ? X32_FRAMEWORK_DIR : X64_FRAMEWORK_DIR, StringComparison.OrdinalIgnoreCase) < 0;
        }
        
        /// <summary>
        /// Gets the path to the ASP.NET ISAPI DLL registered with IIS.
        /// </summary>        
        /// <returns>path to the ASP.NET ISAPI dll, or null if it cannot be found</returns>
        public static System.String getAspDotNetISAPIPath()
        {
            try
            {
                // Before IIS 7 the ASP.NET ISAPI is found in InProcessIsapiApps; on IIS 7+ it is
                // found in the service-level ScriptMaps instead.
                if (!isIIS7OrLater())
                {                    
                    System.Object[] sVal =
                        IISObject.getWebServiceObj().getArrayPropertyValue(
                        "InProcessIsapiApps");
                    if (sVal != null)
                    {
                        for (System.Int32 j = 0; j < sVal.Length; j++)
                        {
                            System.String vn = (System.String)sVal[j];
                            if (vn.EndsWith(V2_0_DLL))
                            {
                                return vn;
                            }
                        }
                    }
                }
                else
                {
                    System.Object[] sVal =
                        IISObject.getWebServiceObj().getArrayPropertyValue(
                        "ScriptMaps");
                    if (sVal != null)
                    {
                        for (System.Int32 j = 0; j < sVal.Length; j++)
                        {
                            System.String vn = (System.String)sVal[j];
                            // A script map entry reads "extension,path,flags[,verbs]"; entries
                            // with fewer than three fields are ignored and field 1 is the handler
                            // path.
                            System.String[] parts = vn.Split(',');                            
                            if (parts.Length >= 3)
                            {
                                System.String part1 = parts[1];
                                // Which bitness to look for follows the platform and the
                                // Enable32bitAppOnWin64 setting, so the answer can change after
                                // setEnable32bitAppOnWin64 is called.
                                if (!NTUtil.isX64Platform() || getEnable32bitAppOnWin64())
                                {
                                    // If we're a 32-bit app running on a 32-bit platform or a 32-bit app running on 
                                    // a 64-bit platform with Enable32bitAppOnWin64 set, return the 32-bit filepath
                                    if (isAspDotNetISAPIDll(part1, false))
                                    {
                                        return parts[1];
                                    }
                                }
                                else
                                {
                                    // If we're a 64-bit app running on a 64-bit platform or a 32-bit app running 
                                    // on a 64-bit platform with Enable32bitAppOnWin64 unset, return the 64-bit filepath
                                    if (isAspDotNetISAPIDll(part1, true))
                                    {
                                        return parts[1];
                                    }
                                }
                            }
                        }
                    } 
                }
            }
            catch (SiteLibException sle)
            {
                Logger.getLogger().log(java.lang.Class.FromType(typeof(IISUtil)), "Error while attempting to detect ASP.NET: " + //$NON-NLS-1$
                    sle.getMessage(), MessageSeverity.WARNING);
                Logger.getLogger().logStackTrace(java.lang.Class.FromType(typeof(IISUtil)), sle, MessageSeverity.WARNING);
            }
            return null;
        }

        /// <summary>
        /// Associates a file extension with a particular handler (called a "script map").  This is
        /// how you set up something like NFUSE.ASP and NFUSE.ASPX to be handled by the .DLL-like
        /// ASP worker runtime, or by the ASP.NET runtime.  
        /// </summary>
        /// <param name="loc">location to set the script map</param>
        /// <param name="extension">file extension to set, with period (.aspx) </param>
        public static void setScriptMap(IISLocation loc, System.String extension)
        {
            if (isIIS7OrLater())
            {
                // On IIS 7+ a named handler mapping is added instead of editing ScriptMaps; the
                // name uses the extension without its leading period, e.g. ".aspx" gives
                // "ObrotroWebInterfaceMapping-aspx".
                IIS7Util.addHandlerMapping(
                    loc.getSite(),
                    loc.getPath(),
                    "ObrotroWebInterfaceMapping-" + extension.Substring(1),
                    "*" + extension);
            }
            else
            {
                System.String aspDotNetPath = getAspDotNetISAPIPath();
                IISObject iisdir = IISObject.get("IIsWebDirectory", loc);//$NON-NLS-1$            
                System.Object[] existingScriptMaps = iisdir.getArrayPropertyValue("ScriptMaps");//$NON-NLS-1$
                System.Collections.ArrayList newScriptMapsList = new System.Collections.ArrayList();                
                if (!IISUtil.isIIS7OrLater())
                {                    
                    // we need to preserve the order of script maps but differentiate elements that are identical except for permissions
                    IDictionary existingExtensions = new Dictionary<string, string>();
                    for (System.Int32 i = 0; i < existingScriptMaps.Length; i++)
                    {
                        String mapping = (System.String)existingScriptMaps[i];
                        // Only entries with at least two commas and a non-empty extension are
                        // kept; any other entry is dropped from the rewritten list.
                        System.Int32 firstComma = mapping.IndexOf(","); //$NON-NLS-1$
                        System.Int32 secondComma = mapping.IndexOf(",", firstComma + 1); //$NON-NLS-1$
                        if (firstComma > 0 && secondComma > firstComma)
                        {                        
                            System.String keyStr = mapping.Substring(0, firstComma);
                            System.String valStr = mapping.Substring(firstComma + 1, secondComma - (firstComma + 1));
                            // permStr keeps its leading comma, so joining it back onto the path
                            // rebuilds "path,flags,verbs" exactly.
                            System.String permStr = mapping.Substring(secondComma);
                            
                            if (valStr.EndsWith(ASPNET_DLL))
                            {
                                // if this is an existing manually-managed extension mapping, replace the path with the new path
                                existingExtensions[keyStr] = aspDotNetPath + permStr;
                            }
                            else
                            {
                                // if this is a different or wildcard extension mapping, just keep it
                                existingExtensions[keyStr] = valStr + permStr;
                            }
                        }
                    }
                    // allow all HTTP verbs
                    existingExtensions[extension] = aspDotNetPath + ",1,GET,HEAD,POST,DEBUG"; //$NON-NLS-1$
                    // convert dictionary to script maps array

                    System.Collections.IEnumerator keys = existingExtensions.Keys.GetEnumerator();                    
                    // Rebuilds "extension,path,flags,verbs" strings. Dictionary enumeration order
                    // is not guaranteed, so the stored order may differ from the original; a
                    // duplicate extension keeps only its last entry.
                    while (keys.MoveNext())
                    {
                        System.String k = (System.String)keys.Current;
                        newScriptMapsList.Add(k + "," + (System.String)existingExtensions[k]); //$NON-NLS-1$
                    }
                }
                else
                {
                    // IIS7 uses a handler mapping instead of script map config

                    // just add the new mapping onto the end and add the existing handlers afterward
                    newScriptMapsList.Add(extension + "," + aspDotNetPath + ",1");

                    // pull in existing handlers if any
                    for (System.Int32 j = 0; j < existingScriptMaps.Length; j++)
                    {
                        // New mapping goes first so it takes precedence over existing entries for
                        // the same extension.
                        newScriptMapsList.Add(existingScriptMaps[j]);
                    }
                }
                iisdir.setArrayPropertyValue("ScriptMaps", newScriptMapsList.ToArray());
            }
        }

        /// <summary>
        /// Enables a 32 bit app to run on a 64 bit platform. Only valid for an IIS 6 system.
        /// </summary>
        /// <param name="val">whether 32 bit apps are enabled</param>
        public static void setEnable32bitAppOnWin64(System.Boolean val)
        {
            // Written on the AppPools node, so it applies to every application pool, not to one
            // application.
            IISObject.getAppPoolsObj().setPropertyValue(KEY_ENABLE_32BIT_APP, val);
        }

        /// <summary>
        /// Gets the Web Service Extension restriction record for the specified record
        /// that was obtained from the IIS via the <c>WebSvcExtRestrictionList</c> property.
        /// (Which is basically the settings in the Web Service Extensions part of IIS.)
        /// </summary>
        /// <param name="wseName">the service to retrieve the extension for, e.g. "ASP.NET v2.0.45027 (32-bit)"</param>
        /// <param name="webSvcExtRestrictionList">the complete record returned from the IIS</param>
        /// <returns>restriction record or null if not found</returns>
        public static System.String getWSErestrictionRecord(System.String wseName, System.Object[] webSvcExtRestrictionList)
        {
            System.String serviceRecord = null;
            if (wseName != null && webSvcExtRestrictionList != null)
            {                
                System.String sep = ",";
                for (System.Int32 i = 0; i < webSvcExtRestrictionList.Length; i++)
                {
                    System.String wseRecord = (System.String)webSvcExtRestrictionList[i];
                    // Restriction records are comma-separated with the extension's display name at
                    // index 4; index 0 is read by isASPNET2x32enableRequired as the allow flag.
                    System.String[] parts = wseRecord.Split(new char[]{(sep[0])});
                    
                    if (parts.Length >= 5 &&
                        parts[4].Equals(wseName))
                    {
                        serviceRecord = (System.String)webSvcExtRestrictionList[i];
                        break;
                    }
                }
            }
            return serviceRecord;
        }

        /// <summary>
        /// Gets whether we need to pronounce ASP.NET 2.x 32-bit required. 
        /// </summary>
        /// <returns><c>true</c> iff we need to pronounce ASP.NET 2.x 32-bit required</returns>
        public static System.Boolean isASPNET2x32installRequired()
        {
            System.Boolean res = false;
            if (is32BitAspDotNetInstalled())
            {
                System.Object[] webSvcExtRestrictionList = getWebSvcExtRestrictionList();
                if (webSvcExtRestrictionList != null)
                {
                    // On a 32-bit OS the extension is listed without the "(32-bit)" suffix, so the
                    // name to look up depends on the platform.
                    System.String svcName = !NTUtil.isX64Platform() ? V2_0_ASP_NET_WSE : V2_0_X32_ASP_NET_WSE;                    
                    System.String serviceRecord = getWSErestrictionRecord(svcName, webSvcExtRestrictionList);
                    // Install is reported as required when the 32-bit ISAPI is absent or its web
                    // service extension is not registered; a null restriction list leaves it not
                    // required.
                    if (serviceRecord == null)
                    {
                        res = true;
                    }
                }
            }
            else
            {
                res = true;
            }
            return res;
        }
        
        /// <summary>
        /// Gets whether we need to pronounce ASP.NET 2.x 32-bit on 64-bit platform as enabled. 
        /// </summary>
        /// <returns><c>true</c> iff we need to pronounce ASP.NET 2.x 32-bit as enabled</returns>
        public static System.Boolean isASPNET2x32enableRequired()
        {
            System.Boolean res = false;
            System.Object[] webSvcExtRestrictionList = getWebSvcExtRestrictionList();
            if (webSvcExtRestrictionList != null)
            {
                System.String svcName = !NTUtil.isX64Platform() ? V2_0_ASP_NET_WSE : V2_0_X32_ASP_NET_WSE;
                System.String serviceRecord = getWSErestrictionRecord(svcName, webSvcExtRestrictionList);
                if (serviceRecord != null)
                {
                    System.String sep = ",";
                    System.String[] parts = serviceRecord.Split(new char[]{(sep[0])});
                    if (parts.Length >= 5 &&
                        parts[4].Equals(svcName) &&
                        parts[0].Equals("0"))
                    {
                        res = true;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Gets whether we need to pronounce IIS7 switch required. 
        /// </summary>
        /// <returns><c>true</c> iff we need to pronounce IIS7 switch required</returns>
        public static System.Boolean isIISmodeSwitchRequired()
        {            
            // True only on pre-IIS 7 on 64-bit Windows when 32-bit mode is off or ASP.NET 2.0
            // 32-bit still needs installing or enabling; the inner isIIS7OrLater check is already
            // implied by the first.
            if (!isIIS7OrLater() && 
                NTUtil.isX64Platform() && 
                (!getEnable32bitAppOnWin64() ||
                (!isIIS7OrLater() && 
                 (isASPNET2x32installRequired() || 
                  isASPNET2x32enableRequired()))))
            {
                return true;                
            }
            return false;
        }

        /// <summary>
        /// Configures the necessary IIS webapp with settings required for
        /// ADFS integration.
        /// </summary>
        /// <param name="siteLoc">The IIS application where ADFS will be configured.</param>
        /// <param name="adfsWebAgentConfig">The ADFS configuration.</param>
        /// <exception cref="SiteLibException">Thrown if an error occurs while communicating with IIS.</exception>
        public static void setupADFS(IISLocation siteLoc, ADFSWebAgentConfiguration adfsWebAgentConfig)
        {
            IISObject o = IISObject.get("IIsWebDirectory", siteLoc); //$NON-NLS-1$
            // The SSO cookie and return settings are written on the web directory itself, so only
            // that application and the paths below it get them.
            o.setPropertyValue(IIS_ADFS_COOKIE_DOMAIN, adfsWebAgentConfig.getCookieDomain());
            o.setPropertyValue(IIS_ADFS_COOKIE_PATH, adfsWebAgentConfig.getCookiePath());
            o.setPropertyValue(IIS_ADFS_RETURN_URL, adfsWebAgentConfig.getReturnUrl());
            // Enable Anonymous authentication
            o.setPropertyValue("AuthFlags", 1); //$NON-NLS-1$
            // Add ifsext.dll extension mapping
            System.String scriptMapping = "*," + Environment.SystemDirectory + @"\" + ADFS_ISAPI_DLL + "," + "0,All"; //$NON-NLS-1$ //$NON-NLS-2$ //$NON-NLS-3$
            // Appended, so existing script maps remain; calling this twice adds the wildcard
            // mapping twice.
            o.appendArrayPropertyValue("ScriptMaps", new System.Object[] { scriptMapping });            
        }

        /// <summary>
        /// Gets the configuration required for ADFS integration from the IIS application.
        /// </summary>
        /// <param name="siteLoc">The IIS application ADFS is configured.</param>
        /// <returns>An ADFS configuration instance.</returns>
        /// <exception cref="SiteLibException">Thrown if an error occurs while communicating with IIS.</exception>
        public static ADFSWebAgentConfiguration getADFSWebAgentConfig(IISLocation siteLoc)
        {
            ADFSWebAgentConfiguration cfg = new ADFSWebAgentConfiguration();
            IISObject o = IISObject.get("IIsWebDirectory", siteLoc); //$NON-NLS-1$
            cfg.setReturnUrl(o.getStringPropertyValue(IIS_ADFS_RETURN_URL));
            cfg.setCookiePath(o.getStringPropertyValue(IIS_ADFS_COOKIE_PATH));
            cfg.setServiceUrl(getADFSServiceURL());            
            return cfg;
        }

        /// <summary>
        /// Gets the location of the IIS service where AD FS is configured. This is in the form of a LM/W3SVC/x IIS metabase location URL.
        /// </summary>
        /// <returns>The location of the IIS service in the form LM/W3SVC/x</returns>
        public static System.String getADFSServiceURL()
        {
            return IISObject.getWebServiceObj().getStringPropertyValue(IIS_ADFS_SERVICE_URL);
        }

        /// <summary>
        /// Checks for unsafe HTTP headers (those in UNSAFE_CUSTOM_HTTP_HEADERS) and deletes them.
        /// </summary>
        /// <param name="iisLoc">iis location</param>
        public static void removeUnsafeHttpHeaders(IISLocation iisLoc)
        {
            // use exception handling to catch nonexistent properties.
            if (!IISUtil.isIIS7OrLater())
            {
                IISObject o = IISObject.get(iisLoc);
                System.Object[] headers = null;
                try
                {
                    // A missing property throws; that case is treated as "no custom headers" and
                    // nothing is written.
                    headers = o.getArrayPropertyValue("HttpCustomHeaders");
                }
                catch (SiteLibException sle)
                {
                }
                if (headers != null)
                {
                    System.Object[] safeHeaders = getSafeHeaders(headers);
                    o.setArrayPropertyValue("HttpCustomHeaders", safeHeaders);
                }
            }
        }

        /// <summary>
        /// Returns an array with the unsafe headers are removed.
        /// </summary>
        /// <param name="headers">an array of HTTP headers in the format "X-AspNet-Version:2.0.50727.42"</param>
        /// <returns>safe headers</returns>
        private static System.Object[] getSafeHeaders(System.Object[] headers)
        {
            System.Collections.Generic.List<System.String> headerList = new System.Collections.Generic.List<System.String>(10);
            for (System.Int32 i = 0; i < headers.Length; i++)
            {
                System.String header = (System.String)headers[i];
                System.Boolean safe = true;
                foreach (System.String unsafeHeader in UNSAFE_CUSTOM_HTTP_HEADERS)
                {                    
                    // Match is a case-sensitive prefix, so "Server:" and any header beginning with
                    // "Server" (e.g. "ServerTiming") are dropped, but "server:" is kept.
                    if (header.StartsWith(unsafeHeader))
                    {
                        Logger.getLogger().log(java.lang.Class.FromType(typeof(IISUtil)), "Found unsafe header \"" + header + "\"", MessageSeverity.INFO); //$NON-NLS-1$ //$NON-NLS-2$
                        safe = false;
                        break;
                    }
                }
                if (safe)
                {
                    headerList.Add(header);
                }
            }
            return headerList.ToArray();
        }

        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
