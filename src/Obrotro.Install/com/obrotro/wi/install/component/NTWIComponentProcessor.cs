using System;
using System.Collections.Generic;
using System.Text;

using com.obrotro.wi.install.cli;
using com.obrotro.wi.install.component;
using com.obrotro.wi.install.config;
using com.obrotro.wi.install.@file;
using com.obrotro.wi.install.iis;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.registry;
using com.obrotro.wi.install.site;

namespace com.obrotro.wi.install.component
{

    // **
    //  * Provides function for installing the Web Interface on a Windows NT
    //  * operating system (excluding 64-bit NT platform).
    //  
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/obrotro/wi/install/component/NTComponentProcessor;")]
    public class NTWIComponentProcessor : WIComponentProcessor, NTComponentProcessor
    {

        // **
        //     * Filename of the web interface custom default document template
        //     *  
        public const string DEFAULT_DOC_FILENAME_DEFAULT = "WebInterface.htm.default";

        // **
        //     * Filename of the web interface custom default document
        //     *  
        public const string DEFAULT_DOC_FILENAME = "WebInterface.htm";

        // **
        //     * Name of event source
        //     *  
        public const string EVENT_SOURCE_NAME = "Obrotro Web Interface";

        // **
        //     * Calls parent constructor, sets util handling to NTComponentUtil type
        //     *  
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public NTWIComponentProcessor(string siteDefType, SiteDefinition siteDef)
            : base(siteDefType, siteDef)
        {
            // Installs the NT-specific component util; the methods below cast cUtil back to
            // NTComponentUtil, so replacing it with another type breaks them with an
            // InvalidCastException.
            cUtil = new NTComponentUtil(this);
        }

        // **
        //     * Returns event source
        //     *  
        public virtual string getEventSourceName()
        {
            // Must match the name passed to createEventSource in EventSourceUtil, otherwise events
            // are written to a source that was never registered.
            return EVENT_SOURCE_NAME;
        }

        // **
        //     * Put backup fields.
        //     */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual void putBackupFields(SiteDefinition siteDef, System.String backupLocation)
        {
            // The current location comes from the "<prefix>Current" field; a null location goes
            // straight into the registry lookup and the ADFS backup below.
            IISLocation currLoc = (IISLocation)siteDef.get(getFieldPrefix() + "Current");
            RegisteredSite site = RegistryUtil.getRegisteredSite(currLoc);
            // Records an existing default-site status only when no value is set yet, so an
            // explicit WIDefaultSite choice already in siteDef is never overwritten.
            if (site != null && site.isDefaultSite() && siteDef.get("WIDefaultSite") == null)
            {
                siteDef.put("WIDefaultSite", java.lang.Boolean.TRUE);
            }

            bool usesADFS = false;
            NTComponentUtil ntCUtil = (NTComponentUtil)cUtil;
            System.String currFSPath = ntCUtil.getCurrentFSPath();

            // A missing bootstrap.conf is not an error: the auth point fields are left untouched
            // and no ADFS backup is taken.
            System.IO.FileInfo bootstrapFile = new System.IO.FileInfo(System.IO.Path.Combine(ntCUtil.getBootstrapConfLocation(currFSPath), "bootstrap.conf"));
            if (bootstrapFile.Exists)
            {
                BootstrapConfiguration bootstrapConf = new BootstrapConfiguration(bootstrapFile.FullName);

                // Need to update AuthPoint in siteDef from bootstrap.conf values, so conf_backup.xml is correct.
                System.String authPointType = bootstrapConf.getPropertyValue("AuthenticationPoint");
                // These values are copied as read; a property missing from the file is stored as
                // null in siteDef.
                System.String agPromptPassword = bootstrapConf.getPropertyValue("AGPromptPassword");
                System.String agWebAuthServiceURL = bootstrapConf.getPropertyValue("AGAuthServiceURL");

                AuthPoint authPoint = new AuthPoint();
                authPoint.setAuthPointType(authPointType);
                authPoint.setAGPromptPassword(agPromptPassword);

                siteDef.put("AuthenticationPoint", authPoint);
                siteDef.put("AGEWebServiceURL", agWebAuthServiceURL);

                // A missing AuthenticationPoint counts as not ADFS; the check is case-insensitive,
                // so "adfs" and "ADFS" both match.
                if (authPointType != null)
                {
                    usesADFS = authPointType.Equals("ADFS", StringComparison.OrdinalIgnoreCase);
                }
            }

            if (usesADFS)
            {
                // Runs only after the auth point has been refreshed from bootstrap.conf, so the
                // decision uses the file's value rather than a stale siteDef entry.
                this.putADFSBackupFields(siteDef, currLoc);
            }
        }

        // **
        //     * Put ADFS backup Fields
        //     *  
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        private void putADFSBackupFields(SiteDefinition siteDef, IISLocation siteLoc)
        {
            try
            {
                ADFSWebAgentConfiguration wac = null;
                // IIS 7 and later store the agent settings through IIS7Util; older versions go
                // through IISUtil.
                if (IISUtil.getIISMajorVersion() >= 7)
                {
                    wac = IIS7Util.getADFSWebAgentConfig(siteLoc);
                }
                else
                {
                    wac = IISUtil.getADFSWebAgentConfig(siteLoc);
                }

                if (wac != null)
                {

                    // On a move the cookie path and return URL describe the old location, so they
                    // are cleared before the settings are carried to the new site.
                    if (this.isMove(siteDef))
                    {
                        wac.setCookiePath(null);
                        wac.setReturnUrl(null);
                    }

                    siteDef.put("ADFSWebAgentConfig", wac);
                }
                else
                {
                    // A missing agent configuration on an ADFS site fails the backup instead of
                    // saving a backup without it.
                    Logger.getLogger().log(this, "putADFSBackupFields: AD FS web agent configuration was null", MessageSeverity.ERROR);
                    throw new NTSiteLibException((NTSiteLibException.CONF_BACKUP_FAILED), "AD FS web agent configuration");
                }
            }
            catch (SiteLibException e)
            {

                // Any SiteLibException, including the one thrown just above for a null
                // configuration, is turned into CONF_BACKUP_FAILED, so callers see a single error
                // code.
                Logger.getLogger().log(this, "putADFSBackupFields: Error while retrieving AD FS web agent configuration", MessageSeverity.ERROR);
                throw new NTSiteLibException((NTSiteLibException.CONF_BACKUP_FAILED), "AD FS web agent configuration");
            }
        }

        // **
        //     * Returns boolean value indicating if current and destination site
        //     * location is different.
        //     *  
        private bool isMove(SiteDefinition siteDef)
        {
            bool retVal = false;
            IISLocation currLoc = (IISLocation)siteDef.get(getFieldPrefix() + "Current");
            IISLocation destLoc = (IISLocation)siteDef.get(getFieldPrefix() + "Dest");
            // Both locations must be present; if either is missing the operation is treated as not
            // a move.
            retVal = (currLoc != null && destLoc != null && !currLoc.Equals(destLoc)) ? true : false;

            return retVal;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual void putDummyBackupFields(SiteDefinition siteDef)
        {

        }

        // **
        //     * Performs the following:
        //     * - Creates the web application and Web Interface specific virtual directories
        //     * - Add script mappings specifc to Web Interface
        //     * - Add error pages specific to Web Interface
        //     * - Sets authentication flags and disallowed paths
        //     * - Sets up the default document
        //     *
        //     * @param actEnv ActionEnvironment object to use
        //     * @param loc IISLocation object to make a web app out of
        //     * @param path Path to local web interface config files
        //     * @param install install operation
        //     * @throws SiteLibException
        //     *  
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual void setupSiteInIIS(com.obrotro.wi.install.ActionEnvironment actEnv, IISLocation loc, System.String path, bool install)
        {
            NTComponentUtil ntCUtil = (NTComponentUtil)cUtil;
            // When install is false, only the default-document handling at the end runs.
            if (install)
            {
                // create web application
                ntCUtil.makeWebApp(actEnv, loc, path, true);

                // create required virtual directories for web interface
                Logger.getLogger().log(this, "Create Virtual directories", MessageSeverity.INFO);
                ntCUtil.makeCommonVirtualDir(loc, "Clients", "Clients_common");
                ntCUtil.makeCommonVirtualDir(loc, "clientDetection" + System.IO.Path.DirectorySeparatorChar + "help", "wizardhelp_common");
                ntCUtil.makeCommonVirtualDir(loc, "clientDetection" + System.IO.Path.DirectorySeparatorChar + "media", "wizardmedia_common");
                ntCUtil.makeMobileRedirect(loc);

                // add script mappings
                Logger.getLogger().log(this, "Add in script mappings", MessageSeverity.INFO);
                // Maps the .ica and .rad extensions to a script handler so requests for them are
                // processed by the site instead of being served as static files.
                IISUtil.setScriptMap(loc, ".ica");
                IISUtil.setScriptMap(loc, ".rad");

                // add error pages
                java.util.List errorPageStrings = setupErrorPagesInIIS(loc, path);

                // add any http error handlers
                IISObject webDirectory = IISObject.get("IIsWebDirectory", loc);
                // The error page strings come from setupErrorPagesInIIS in its
                // "code,subcode,type,content" format.
                ntCUtil.addHTTPErrorHandlers(webDirectory, errorPageStrings.toArray());

                AuthPoint authPoint = (AuthPoint)siteDef.get("AuthenticationPoint");
                ADFSWebAgentConfiguration adfswac = (ADFSWebAgentConfiguration)siteDef.get("ADFSWebAgentConfig");

                // ADFS is set up when either a backed-up agent configuration exists or the auth
                // point says ADFS; adfswac can be null in the second case.
                if (adfswac != null || AuthPoint.IsADFS(siteDef))
                {

                    // Must setup ADFS before setting authentication flags to avoid losing flag after reboot.
                    try
                    {
                        if (IISUtil.getIISMajorVersion() < 7)
                        {
                            IISUtil.setupADFS(loc, adfswac);
                        }
                        else
                        {
                            IIS7Util.setupADFS(loc, adfswac);
                        }
                    }
                    catch (SiteLibException e)
                    {
                        // The underlying error is replaced by IIS_NO_ADFS, so its original message
                        // is lost.
                        throw new SiteLibException(NTSiteLibException.IIS_NO_ADFS);
                    }
                }

                // set certificate.aspx authentication flags to SSL required
                IISObject certLogonWebFile = IISObject.get("IIsWebFile", new IISLocation(loc, @"auth/certificate.aspx"));
                ntCUtil.setCertificateLoginSSLFlags(certLogonWebFile);
                // Runs after setCertificateLoginSSLFlags; the per-file AuthFlags value 0 is what
                // this page keeps.
                certLogonWebFile.setPropertyValue("AuthFlags", 0);

                // set integrated.aspx authentication flags to Windows Integrated authentication
                IISObject winAuthWebFile = IISObject.get("IIsWebFile", new IISLocation(loc, @"auth/integrated.aspx"));
                winAuthWebFile.setPropertyValue("AuthFlags", 4);

                // set agesso.aspx authentication flags
                IISObject ageSSOWebFile = IISObject.get("IIsWebFile", new IISLocation(loc, @"auth/agesso.aspx"));
                ageSSOWebFile.setPropertyValue("AuthFlags", 1);

                // set agepassword.aspx authentication flags
                IISObject agePwdWebFile = IISObject.get("IIsWebFile", new IISLocation(loc, @"auth/agepassword.aspx"));
                agePwdWebFile.setPropertyValue("AuthFlags", 1);

                // set federated.aspx authentication flags
                IISObject fedWebfile = IISObject.get("IIsWebFile", new IISLocation(loc, @"auth/federated.aspx"));
                // A null auth point falls to the else branch; a non-null auth point whose type is
                // null throws a NullReferenceException here.
                if ((authPoint != null) && authPoint.getAuthPointType().Equals("WebServer", StringComparison.OrdinalIgnoreCase))
                {
                    fedWebfile.setPropertyValue("AuthFlags", 4);
                }
                else
                {
                    fedWebfile.setPropertyValue("AuthFlags", 1);
                }

                // set disallowed access to these paths.
                setupDisallowedAccessPathsInIIS(ntCUtil, loc);
            }

            // setup default doc stuff
            setupDefaultLocationInIIS(loc);
        }

        // **
        //     * Setup default location in iis
        //     * @param loc IISLocation object
        //     * @throws SiteLibException
        //     *  
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual void setupDefaultLocationInIIS(IISLocation loc)
        {
            System.Object defObj = siteDef.get("WIDefaultSite");
            // With no WIDefaultSite value the default document is left as it is; only an explicit
            // TRUE or FALSE changes it.
            if (defObj != null)
            {
                if (defObj.Equals(java.lang.Boolean.TRUE))
                {

                    setDefaultDoc(loc);
                }
                else if (defObj.Equals(java.lang.Boolean.FALSE))
                {

                    try
                    {
                        removeDefaultDoc(loc);
                    }
                    catch (SiteLibException e)
                    {
                        // A failed removal is logged and ignored so the rest of setup still
                        // completes.
                        Logger.getLogger().log(this, "Unable to remove default doc: " + e.getMessage() + "; continuing", MessageSeverity.WARNING);
                    }
                }
            }
        }

        // **
        //     * Sets noRemoteAccess on auth includes & server scripts
        //     * and site includes & server scripts
        //     *  
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual void setupDisallowedAccessPathsInIIS(NTComponentUtil ntCUtil, IISLocation loc)
        {
            ntCUtil.setNoRemoteAccess("IIsWebDirectory", new IISLocation(loc,
                "auth/include"));
            ntCUtil.setNoRemoteAccess("IIsWebDirectory", new IISLocation(loc,
                "auth/serverscripts"));
            ntCUtil.setNoRemoteAccess("IIsWebDirectory", new IISLocation(loc,
                "site/include"));
            ntCUtil.setNoRemoteAccess("IIsWebDirectory", new IISLocation(loc,
                "site/serverscripts"));
        }

        // **
        //     * Setup (default) error pages in iis for web interface
        //     * @param loc IISLocation object
        //     * @param path path to error pages
        //     * @return List of error page strings -- format is: (HTTPErrorStatusCode,
        //     * HTTPSubErrorStatus, Type, Content) that represents error entry in IIS
        //     * @throws SiteLibException
        //     *  
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual java.util.List setupErrorPagesInIIS(IISLocation loc, System.String path)
        {
            // set certificateError error pages in iis
            System.String errPagePath = (new IISLocation(loc, "auth/certificateError.aspx")).getPath();
            // Each entry is "status,substatus,type,content"; URL entries point to a path on the
            // site, File entries to a local file path.
            System.String errType = "URL";
            java.util.List vErrorPages = new java.util.ArrayList();
            vErrorPages.add("403,4," + errType + "," + errPagePath);
            vErrorPages.add("403,5," + errType + "," + errPagePath);
            vErrorPages.add("403,7," + errType + "," + errPagePath);
            vErrorPages.add("403,12," + errType + "," + errPagePath);
            vErrorPages.add("403,13," + errType + "," + errPagePath);
            vErrorPages.add("403,15," + errType + "," + errPagePath);
            vErrorPages.add("403,16," + errType + "," + errPagePath);
            vErrorPages.add("403,17," + errType + "," + errPagePath);

            // set access denied error pages in iis
            errType = "File";
            // The access denied page is a file under the local config path, not a URL, which is
            // why the type changes to File.
            errPagePath = path + System.IO.Path.DirectorySeparatorChar + "html" + System.IO.Path.DirectorySeparatorChar + "accessDeniedError.html";
            vErrorPages.add("401,1," + errType + "," + errPagePath);
            vErrorPages.add("401,2," + errType + "," + errPagePath);

            return vErrorPages;
        }

        // **
        //    * set the web interface to default site in iis
        //    * @param loc iis location
        //    * @throws SiteLibException
        //    *  
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual void setDefaultDoc(IISLocation loc)
        {
            // enable loading of the default document in iis
            IISObject webSite = IISObject.get(IISLocation.getIISSiteRoot(loc.getSite()));

            // ORs in 0x40000000 without changing any other directory browsing bits already set.
            int dirBrowseFlags = webSite.getIntegerPropertyValue("DirBrowseFlags");
            dirBrowseFlags |= 0x40000000;
            webSite.setPropertyValue("DirBrowseFlags", dirBrowseFlags);

            // set the custom default document.
            System.String oldDefDoc = webSite.getStringPropertyValue("DefaultDoc");
            System.Text.StringBuilder newDefDoc = new System.Text.StringBuilder();
            // Empty entries are dropped. For example "a.htm,,WebInterface.htm" becomes
            // "WebInterface.htm,a.htm", with the later copy removed.
            System.String[] tokens = oldDefDoc.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            System.String token;
            //insert WI doc as first unless it already is
            if (tokens.Length > 0 && !tokens[0].Equals(NTWIComponentProcessor.DEFAULT_DOC_FILENAME, StringComparison.OrdinalIgnoreCase))
            {
                newDefDoc.Append(NTWIComponentProcessor.DEFAULT_DOC_FILENAME);
                newDefDoc.Append(",");
            }
            //all other docs, dropping further WI docs
            for (int i = 0; i < tokens.Length; i++)
            {
                token = tokens[i];
                // A match at position 0 is kept, so a list that already starts with the document
                // is written back unchanged apart from dropped empty entries.
                if (i > 0 && token.Equals(NTWIComponentProcessor.DEFAULT_DOC_FILENAME, StringComparison.OrdinalIgnoreCase))
                { continue; }
                newDefDoc.Append(token);
                newDefDoc.Append(",");
            }
            //remove trailing comma
            if (newDefDoc.Length > 0) { newDefDoc.Length--; };

            System.String newDefDocs = newDefDoc.ToString();
            webSite.setPropertyValue("DefaultDoc", newDefDocs);

            // write the custom default document.
            System.String destRootFSPath = webSite.getStringPropertyValue("Path");
            // The template in the common files folder is copied into the site root with
            // [SITE_PATH] replaced by the site's IIS path.
            System.String defDocSrcPath = RegistryUtil.getCommonFilesLocation() + System.IO.Path.DirectorySeparatorChar + DEFAULT_DOC_FILENAME_DEFAULT;
            System.String defDocDestPath = destRootFSPath + System.IO.Path.DirectorySeparatorChar + DEFAULT_DOC_FILENAME;

            System.String srcEncoding = "UTF8";
            System.String destEncoding = "UTF8";
            FileCustomizer customizer;

            FileCustomization[] customizations =
                {
                    new TokenSubstitution("[SITE_PATH]", loc.getPath())
                };

            customizer = new FileCustomizer(defDocSrcPath, defDocDestPath, srcEncoding, destEncoding, customizations);

            try
            {
                customizer.customize();
            }
            catch (java.io.IOException e)
            {

                throw new SiteLibException(SiteLibException.IO_ERROR, e.getMessage());
            }

            // update WI's registry information for dir browsing and default doc
            RegisteredSite site = RegistryUtil.getRegisteredSite(loc);
            // The IIS default document and the file have already been changed at this point, so an
            // unregistered site throws after IIS has been modified.
            if (site != null)
            {
                site.setDefaultSite(true);
            }
            else
            {
                throw new SiteLibException(SiteLibException.INTERNAL_ERROR, loc.ToString(), "Site not registered");
            }
        }

        // **
        //     * Removes web interface site from IIS, then removes the custom
        //     * default doc for WI.
        //     *  
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual void removeSiteFromIIS(IISLocation loc)
        {
            NTComponentUtil ntCUtil = (NTComponentUtil)this.cUtil;
            // Remove directory tree from IIS
            ntCUtil.removeSiteFromIIS(loc);

            try
            {
                //remove custom default page
                removeDefaultDoc(loc);
            }
            catch (SiteLibException e)
            {
                Logger.getLogger().log(this, "Unable to remove default doc: " + e.getMessage() + "; continuing", MessageSeverity.WARNING);
            }
        }

        // **
        //    * Remove default doc
        //    * @param loc
        //    * @throws SiteLibException
        //    *  
        [com.ms.vjsharp.cor.JavaFlags(4)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual void removeDefaultDoc(IISLocation loc)
        {
            // check to see if web interface was previously the default site
            // (it should have been, since WI only removes sites it has installed, possibly due
            // to a previous version of WI being the default site)
            RegisteredSite site = RegistryUtil.getRegisteredSite(loc);
            // Does nothing unless the registry marks the site as default, so a site that never set
            // the document keeps the DefaultDoc list untouched.
            if (site != null && site.isDefaultSite())
            {

                // set the 'default site' flag to false
                site.setDefaultSite(false);

                // delete the WI document from the IIS 'Default document' list.
                IISObject webSite = IISObject.get(IISLocation.getIISSiteRoot(loc.getSite()));
                System.String oldDefDoc = webSite.getStringPropertyValue("DefaultDoc");
                System.Text.StringBuilder newDefDoc = new System.Text.StringBuilder();

                //delete WI doc
                System.String token;
                // Every occurrence is removed, including the first, and empty entries are dropped.
                foreach (String s in oldDefDoc.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    token = s;
                    if (token.Equals(NTWIComponentProcessor.DEFAULT_DOC_FILENAME, StringComparison.OrdinalIgnoreCase))
                    { continue; }
                    newDefDoc.Append(token);
                    newDefDoc.Append(",");
                }
                //remove trailing comma
                if (newDefDoc.Length > 0) { newDefDoc.Length--; };

                System.String newDefDocs = newDefDoc.ToString();
                webSite.setPropertyValue("DefaultDoc", newDefDocs);
            }
        }

        // **
        //     * Customizes config files from templates
        //     * @param actEnv action env to use
        //     * @throws SiteLibException
        //     *  
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public override void customizeConfigFiles(com.obrotro.wi.install.ActionEnvironment actEnv)
        {
            // Call Parent customize function
            base.customizeConfigFiles(actEnv);

            // Get Component Util
            NTComponentUtil ntCUtil = (NTComponentUtil)cUtil;

            // customize root directory default document
            System.String docFile = ntCUtil.getDestFSPath() + System.IO.Path.DirectorySeparatorChar + "default.htm";
            // Each page X is created from the template "X.default" in the destination path.
            ntCUtil.localizeHtmlFile(actEnv, docFile + ".default", docFile);

            // customize auth root directory default document
            System.String authDocFile = ntCUtil.getDestFSPath() + System.IO.Path.DirectorySeparatorChar + "auth" + System.IO.Path.DirectorySeparatorChar + "default.htm";
            ntCUtil.localizeHtmlFile(actEnv, authDocFile + ".default", authDocFile);

            //customize loading.htm
            System.String loadingDocFile = ntCUtil.getDestFSPath() + System.IO.Path.DirectorySeparatorChar + "loading.htm";
            ntCUtil.localizeHtmlFile(actEnv, loadingDocFile + ".default", loadingDocFile);

            //customize compactLoading.htm
            System.String compactLoadingDocFile = ntCUtil.getDestFSPath() + System.IO.Path.DirectorySeparatorChar + "compactLoading.htm";
            ntCUtil.localizeHtmlFile(actEnv, compactLoadingDocFile + ".default", compactLoadingDocFile);

            // customize web.config
            ntCUtil.customizeWebConfig();
        }

        // **
        //     * Does nothing for this component.
        //     * @throws SiteLibException
        //     *  
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual void customizeWebInterfaceConf()
        {
            //do nothing.
        }


        // **
        //     * Returns a list of configuration files specific to this component that
        //     * need to be backed up.
        //     * @param path path to get files from
        //     * @returns list
        //     * @throws SiteLibException
        //     *  
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual java.util.List getConfigFiles(System.String path)
        {
            NTComponentUtil ntCUtil = (NTComponentUtil)cUtil;
            return ntCUtil.getConfigFiles(path);
        }

        // **
        //     * Returns a list of file blacklisting entries that are disallowed in some way
        //     * for this component.
        //     *
        //     * If no list is necessary for this component, return null.
        //     * @return List of FileBlacklistEntry items
        //     *  
        public virtual java.util.List blacklistedFileEntries()
        {
            // Null means this component has no blacklist entries; callers must handle null rather
            // than an empty list.
            return null;
        }

        // **
        //     * Overrides parent method: performs the parent processing, then
        //     * makes a logon page request to the web interface site.
        //     * @param actEnv ActionEnvironment
        //     * @throws SiteLibException
        //     *  
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public override void process(com.obrotro.wi.install.ActionEnvironment actEnv, SiteProcessor siteProc)
        {
            // Call Parent process function
            base.process(actEnv, siteProc);
            NTComponentUtil ntCUtil = (NTComponentUtil)cUtil;
            // Make a logon page request for Web Interface
            ntCUtil.makeHttpRequestToSite(@"auth/login.aspx");
        }
    }
}
