/*
 * Wraps a Windows Installer automation object to find installed products by upgrade code, read
 * their component paths and product properties, build a localized copy of an MSI package and run
 * msiexec on it. getUpgradeableInstallations and getUnsupportedProductsInstalled both build on
 * getInstalledVersionsOf, which turns each related product code into an InstalledProduct.
 * setMsiFile or setCachedMsiFile must run before createLocalizedInstaller or runInstaller, since
 * both use msiFilePath. createLocalizedInstaller ends by pointing msiFilePath at the localized
 * copy, so a later runInstaller installs that copy. Properties gathered through addProperty and
 * addPropertyItem become the msiexec command line, and failures in both main steps pass through
 * handleError, which always throws.
 */
using com.obrotro.wi.install.cli;
using com.obrotro.wi.install.languagePack;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.registry;
using com.obrotro.wi.util;
using java.io;
using java.util;

namespace com.obrotro.wi.install.msi
{
    /// <summary>
    /// Wrapper for the version of the Windows Installer Automation interface which understands COM SafeArrays.
    /// </summary>
    public class InstallerWrapper
    {
        /// <summary>
        /// Product and component GUIDs in the braced form that the Installer object's ComponentPath
        /// and ProductInfo calls take; a non-null component path is how this class decides that a
        /// product is present.
        /// </summary>
        public const string COMMON_FILES_PRODUCT_CODE = "{2189FEE8-7DFD-44CD-801A-A9234E946900}";
        public const string SITE_MGMT_TOOL_COMPONENT = "{B266BD55-1FB8-4E5A-A2CA-9501583D92B7}";
        public const string WI_ROOT_COMPONENT         = "{94B603E9-2A5C-4231-8A44-E0C41E1C7DC7}";
        public const string PNA_ROOT_COMPONENT        = "{0A1664E6-7504-4D54-B327-F3E5FBA98763}";
        public const string MCM_ROOT_COMPONENT        = "{A8F8C55B-552B-4C68-AB87-7B63D94467CF}";
        public const string WI_CONF_COMPONENT         = "{5E406280-FDB3-4FEB-82B4-A6C91E0F7454}";
        public const string PNA_CONF_COMPONENT        = "{0A1664E6-7504-4D54-B327-F3E5FBA98763}";
        public const string MCM_CONF_COMPONENT        = "{956533D2-D1B4-4C3A-957C-27697980CD57}";
        public const string WI_DEFAULT_PAGE_COMPONENT = "{226E87B0-AAC6-452F-8600-FAE7013265A3}";

        public const string NFUSE_ROOT_COMPONENT      = "{EBE99296-9C32-4045-BD41-8C001093F13C}";
        public const string NFUSE161_ROOT_COMPONENT   = "{D855D7F6-C4E8-4FA0-BEA3-480D0069889B}";
        public const string MCM_30_WEBCONFIG_COMPONENT= "{FBB6350B-5FAB-43AB-80CB-750B7BD76329}";
        public const string NFUSE_JAR_COMPONENT       = "{911F7A03-F3B1-4EF5-BAD6-170E5A2DB9E8}";
        public const string NFUSE_CONF_COMPONENT      = "{9A4271B2-8E62-4977-8BD9-1D00D9855AD0}";
        public const string NFUSE161_CONF_COMPONENT   = "{1563C029-47AC-4E3A-B923-C4101358D773}";
        public const string NFUSE_PROP_COMPONENT      = "{1563C029-47AC-4E3A-B923-C4101358D773}";

        /// <summary>
        /// Upgrade codes handed to getInstalledVersionsOf, which asks the Installer for every
        /// product registered under that code.
        /// </summary>
        public const string PRE40WI_UPGRADE_CODE = "{FA3474F9-F2F5-4998-9661-F6C09A703AD5}";
        public const string TURNKEY_WI_UPGRADE_CODE = "{C05CE041-63DB-4467-B777-9FCB30013CA2}";
        public const string PRE40MCM_UPGRADE_CODE = "{E747E8DF-78F9-420D-A986-B1344973F3A3}";
        public const string COMMON_UPGRADE_CODE = "{6D776606-160F-428F-8852-BDFBEC55CDB9}";

        /// <summary>
        /// Progress points that createLocalizedInstaller crosses in this order, one after each
        /// stage.
        /// </summary>
        public const int LOC_DATABASE_INITIALIZED    = 1;
        public const int LOC_POSITIONS_TXT_PARSED    = 2;
        public const int LOC_TEXT_TXT_PARSED         = 3;
        public const int LOC_EULA_LOCALIZED          = 4;
        public const int LOC_LANGUAGE_PACKS_ADDED    = 5;
        public const int LOC_BINARIES_ADDED          = 6;
        public const int LOC_PROCESS_COMPLETE        = 7;

        /// <summary>
        /// Equals the highest point above, so all seven points are inserted before the first one is
        /// crossed and point 7 marks the end.
        /// </summary>
        public const int LOC_POINTS    = 7;

        /// <summary>
        /// Created at most once per wrapper, on the first language pack that has no root directory,
        /// and then shared by every later pack and every later call.
        /// </summary>
        private string langPackTempPath = null;
        /// <summary>
        /// Each can be set once; a second, different value makes setProductCode or setUpgradeCode
        /// throw a clash exception.
        /// </summary>
        private string productCode = null, upgradeCode = null;
        /// <summary>
        /// One Installer COM object per wrapper, used by every query, by OpenDatabase and by
        /// handleError's LastErrorRecord lookup.
        /// </summary>
        private WindowsInstaller.Installer installerObj = (WindowsInstaller.Installer)new WindowsInstaller.InstallerClass();
        /// <summary>
        /// Full package path used by createLocalizedInstaller and runInstaller; msiFile below holds
        /// only its file name, and setMsiFile keeps the two in step.
        /// </summary>
        private string msiFilePath;
        private string msiFile;
        /// <summary>
        /// Property name to value; getPropsString turns these into NAME="value" pairs on the
        /// msiexec command line.
        /// </summary>
        private Map properties = new HashMap();

        /// <summary>
        /// Pre-4.0 WI products at or above the first bound are upgrade candidates, and those below
        /// it are reported as unsupported; the 4.0 bound is exclusive in both places.
        /// </summary>
        private static readonly VersionNumber FIRST_OLD_WI_VERSION = new VersionNumber("3.0.0.0");
        private static readonly VersionNumber WI40_VERSION = new VersionNumber("4.0.0.0");

        /// <summary>
        /// Uses the stored product code to ask for LocalPackage, the cached package path Windows
        /// Installer keeps. The product must be installed, because getProductInfo returns null
        /// otherwise and setMsiFile needs a non-null path.
        /// </summary>
        public virtual void setCachedMsiFile()
        {
            setMsiFile(getProductInfo(productCode, "LocalPackage"));
        }

        /// <summary>
        /// Same as the overload above, but for any product code; the stored productCode is not
        /// changed.
        /// </summary>
        public virtual void setCachedMsiFile(string productCode)
        {
            setMsiFile(getProductInfo(productCode, "LocalPackage"));
        }

        public virtual void setMsiFile(string msiFilePath)
        {
            this.msiFilePath = msiFilePath;
            // Keeps the text after the last separator. For example, "C:\t\final.msi" gives
            // "final.msi"; with no separator, LastIndexOf returns -1 and the whole string is kept.
            msiFile = msiFilePath.Substring(msiFilePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1);
        }

        public virtual List getUpgradeableInstallations()
        {
            List oldInstallations = new ArrayList();

            List oldMcmInstallations = getOldInstallations(PRE40MCM_UPGRADE_CODE, WI40_VERSION, null, null,
                                                           java.lang.Class.FromType(typeof(Pre40MCMInstallation)));
            oldInstallations.addAll(oldMcmInstallations);

            List oldWIInstallations = getOldInstallations(PRE40WI_UPGRADE_CODE, WI40_VERSION, FIRST_OLD_WI_VERSION, null,
                                                          java.lang.Class.FromType(typeof(Pre40WIInstallation)));
            oldInstallations.addAll(oldWIInstallations);

            // Upper bound is the version of the code now running, so only strictly older
            // common-files installs count as upgradeable.
            List oldInstallationsOfCommonFiles = getOldInstallations(COMMON_UPGRADE_CODE, com.obrotro.wi.Version.getVersionNumber(), null,
                                                                     null, java.lang.Class.FromType(typeof(Post40Installation)));
            oldInstallations.addAll(oldInstallationsOfCommonFiles);

            return oldInstallations;
        }

        /// <summary>
        /// Keeps products whose version lies in [minVersion, beforeVersion) and that have
        /// requireComponent when one is given. It builds an instance of oldInstallationClass for
        /// each and wires it to this wrapper. A null minVersion or requireComponent turns that test
        /// off.
        /// </summary>
        private List getOldInstallations(string upgradeCode,
                                                 VersionNumber beforeVersion,
                                                 VersionNumber minVersion,
                                                 string requireComponent,
                                                 java.lang.Class oldInstallationClass)
        {
            List oldInstallations = new ArrayList();

            Iterator productIterator = getInstalledVersionsOf(upgradeCode).iterator();
            while (productIterator.hasNext())
            {
                InstalledProduct installedProduct = (InstalledProduct)productIterator.next();
                if (installedProduct.version.compareTo(beforeVersion) >= 0) {
                    continue;
                }
                // Inclusive lower bound: a product at exactly minVersion compares as 0 and is
                // kept.
                if (minVersion != null && installedProduct.version.compareTo(minVersion) < 0) {
                    continue;
                }

                try
                {
                    // getComponentPath maps a COMException to null, so a product missing the
                    // required component is passed over quietly here and not logged.
                    if (requireComponent != null && getComponentPath(installedProduct.productCode, requireComponent) == null)
                    {
                        continue;
                    }
                    Logger.getLogger().log(this, "Found old installation with product code " + installedProduct.productCode + " and version " + installedProduct.version.ToString(), MessageSeverity.INFO);
                    Logger.getLogger().log(this, "Creating OldInstallation object of type " + oldInstallationClass.getName() + " to handle it.", MessageSeverity.INFO);
                    // Reflection needs a no-argument constructor on the class and a subtype of
                    // OldInstallation; otherwise the exception lands in the catch below and only
                    // this product is skipped.
                    OldInstallation oldWIInstallation = (OldInstallation) oldInstallationClass.newInstance();
                    oldWIInstallation.setInstallerWrapper(this);
                    oldWIInstallation.setProductCode(installedProduct.productCode);
                    oldWIInstallation.setVersion(installedProduct.version);
                    oldWIInstallation.setProductName(installedProduct.productName);
                    oldInstallations.add(oldWIInstallation);
                }
                catch (System.Exception e)
                {
                    // A failure here drops just this one product; the loop goes on with the rest.
                    Logger.getLogger().log(this, "Can't fetch MSI information for product " + installedProduct.productCode + ": " + e.StackTrace + "; ignoring and continuing", MessageSeverity.WARNING);
                }
            }

            return oldInstallations;
        }

        public virtual VersionNumber getMostRecentInstalledVersionOf(string upgradeCode)
        {
            List installedProducts = getInstalledVersionsOf(upgradeCode);
            VersionNumber newestVersion = new VersionNumber("0.0.0.0");
            Iterator productIterator = installedProducts.iterator();
            while (productIterator.hasNext())
            {
                InstalledProduct productInfo = (InstalledProduct)productIterator.next();
                VersionNumber thisVersion = productInfo.version;
                if (thisVersion.compareTo(newestVersion) > 0)
                {
                    newestVersion = thisVersion;
                }
            }
            return newestVersion;
        }

        /// <summary>
        /// Turns each product code under the upgrade code into an InstalledProduct with its
        /// installed name and parsed VersionString. Errors are caught at two levels, so this method
        /// never throws and may return an empty or partial list.
        /// </summary>
        public virtual List getInstalledVersionsOf(string upgradeCode)
        {
            List installedProducts = new ArrayList();

            try
            {
                WindowsInstaller.StringList relProducts = installerObj.get_RelatedProducts(upgradeCode);

                for (System.Collections.IEnumerator productIter = relProducts.GetEnumerator(); productIter.MoveNext(); )
                {
                    string productCode = (string)productIter.Current;
                    try
                    {
                        string productName = getProductInfo(productCode, "InstalledProductName");
                        // If VersionString can't be read, getProductInfo returns null and
                        // parseVersionString throws on it; the inner catch then skips only that
                        // product.
                        VersionNumber version = parseVersionString(getProductInfo(productCode, "VersionString"));
                        installedProducts.add(new InstalledProduct(productCode, version, productName));
                    }
                    catch (System.Exception e)
                    {
                        Logger.getLogger().log(this, "Can't understand MSI information for product " + productCode + ": " + e.StackTrace + "; ignoring and continuing", MessageSeverity.WARNING);
                    }
                }
            }
            catch (System.Exception e)
            {
                // Failure of RelatedProducts itself ends up here, and the list is returned with
                // whatever was added before the failure.
                Logger.getLogger().log(this, "Can't enumerate MSI installations with upgrade code " + upgradeCode + ": " + e.StackTrace + "; ignoring and continuing", MessageSeverity.WARNING);
            }

            return installedProducts;
        }

        /// <summary>
        /// Check for turnkey and 2.x installations
        /// </summary>
        public virtual bool getUnsupportedProductsInstalled()
        {
            VersionNumber minsupported = FIRST_OLD_WI_VERSION;

            Iterator productIterator = getInstalledVersionsOf(PRE40WI_UPGRADE_CODE).iterator();
            while (productIterator.hasNext())
            {
                InstalledProduct product = (InstalledProduct)productIterator.next();
                if (product.version.compareTo(minsupported) < 0)
                {
                    return true;
                }
            }

            productIterator = getInstalledVersionsOf(TURNKEY_WI_UPGRADE_CODE).iterator();
            while (productIterator.hasNext())
            {
                InstalledProduct product = (InstalledProduct)productIterator.next();
                // at the moment there is no other MSI packages with this upgrade code
                //  but it's "safer" to check for NFUSE_JAR_COMPONENT before deleting 
                //  anything
                if (null != getComponentPath(product.productCode, NFUSE_JAR_COMPONENT))
                {
                    return true;                
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null when the Installer raises a COMException, and callers read null as "not
        /// present". Exceptions of other types are not caught and reach the caller.
        /// </summary>
        public virtual string getComponentPath(string productCode, string component)
        {
            string path = null;
            try
            {
                path = installerObj.get_ComponentPath(productCode, component);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                // if this happens, it means the product is not installed
            }
            return path;
        }

        /// <summary>
        /// Tries the components in array order and stops at the first non-null path. For example,
        /// with {A, B}, if A gives null and B gives a path, B's path is returned; an empty array
        /// gives null.
        /// </summary>
        public virtual string getComponentPath(string productCode, string[] components)
        {
            string path = null;
            for (int i = 0; path == null && i < components.Length; i++)
            {
                path = getComponentPath(productCode, components[i]);
            }
            return path;
        }

        /// <summary>
        /// Same COMException-to-null rule as getComponentPath; a null result means the attribute
        /// could not be read for that product code.
        /// </summary>
        public virtual string getProductInfo(string productCode, string attribute)
        {
            string info = null;
            try
            {
                info = installerObj.get_ProductInfo(productCode, attribute);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                // if this happens, it means the product is not installed
            }
            return info;
        }

        public virtual void setProductCode(string newProductCode)
        {
            // Setting the same code again is allowed. A different one, null included, throws once
            // a code is stored.
            if (productCode != null && !productCode.Equals(newProductCode))
            {
                throw new NTSiteLibException(NTSiteLibException.PRODUCT_CODE_CLASH, productCode, newProductCode);
            }
            productCode = newProductCode;
        }

        public virtual void setUpgradeCode(string newUpgradeCode)
        {
            if (upgradeCode != null && !upgradeCode.Equals(newUpgradeCode))
            {
                throw new NTSiteLibException(NTSiteLibException.UPGRADE_CODE_CLASH, upgradeCode, newUpgradeCode);
            }
            upgradeCode = newUpgradeCode;
        }

        /// <summary>
        /// A null value is ignored, so any value already stored stays; otherwise the new value
        /// replaces the old one.
        /// </summary>
        public virtual void addProperty(string propertyName, string propertyValue)
        {
            if (propertyValue != null)
            {
                properties.put(propertyName, propertyValue);
            }
        }

        /// <summary>
        /// Builds a comma-joined list under one name. Adding "A" and then "B" stores "A,B", and if
        /// addProperty already set a value, items are appended to it.
        /// </summary>
        public virtual void addPropertyItem(string propertyName, string item)
        {
            object currentVal = properties.get(propertyName);

            if (currentVal == null)
            {
                properties.put(propertyName, item);
            }
            else
            {
                string newVal = (string) currentVal;
                properties.put(propertyName, newVal + "," + item);
            }
        }

        /// <summary>
        /// Present when the common-files product reports a path for the site management tool
        /// component.
        /// </summary>
        public virtual bool commonFilesInstalled()
        {
            return getComponentPath(COMMON_FILES_PRODUCT_CODE, SITE_MGMT_TOOL_COMPONENT) != null;
        }

        /// <summary>
        /// Works on a copy of the current package. The stages run in order: the code page for
        /// Japanese, control positions, text, EULA, language pack files, images, and the IIS
        /// restart text. The collected changes are written and committed, and the result is copied
        /// to a new final file that becomes the current package. Any exception goes to handleError,
        /// which always throws.
        /// </summary>
        public virtual void createLocalizedInstaller(ActionEnvironment actEnv, string tempPath)
        {
            // Points are inserted before anything is crossed; crossProgressPoint below is called
            // only when a progress object exists.
            if (actEnv.hasProgress())
            {
                actEnv.getProgress().insertProgressPoints(InstallerWrapper.LOC_POINTS);
            }

            try
            {
                // The edits go into a uniquely named copy, so the source package, possibly the
                // cached LocalPackage, is left as it was.
                string langfreeFile = Util.getUtil().generateUniqueFilename(tempPath + System.IO.Path.DirectorySeparatorChar + "localized", ".msi");
                //uses CopyFile on w32..
                System.IO.File.Copy(msiFilePath, langfreeFile, true);

                // Direct mode writes changes to the file as they are made; Commit below finishes
                // them.
                WindowsInstaller.Database database = installerObj.OpenDatabase(langfreeFile,
                        WindowsInstaller.MsiOpenDatabaseMode.msiOpenDatabaseModeDirect);

                // Applies to any language string that starts with "ja"; the code page is forced
                // before any localized text is written.
                if (actEnv.getLanguage().StartsWith("ja", System.StringComparison.Ordinal))
                {
                    string filename =
                            Util.getUtil().generateUniqueFilename(tempPath + System.IO.Path.DirectorySeparatorChar + "codepage", ".idt");
                    System.IO.TextWriter writer = null;

                    try
                    {
                        writer = new System.IO.StreamWriter(filename);

                        // In the .idt import format, the first lines hold column names, types and
                        // keys; here two blank lines come before the line naming the code page and
                        // the _ForceCodepage table.
                        writer.WriteLine();
                        writer.WriteLine();
                        writer.WriteLine("65001\t_ForceCodepage");
                    } finally
                    {
                        if (writer != null)
                        {
                            writer.Close();
                        }
                    }

                    // Import takes a folder and a file name separately, so the path is split with
                    // java.io.File.
                    File dir = new File(filename);
                    database.Import(dir.getParent(), dir.getName());
                }

                // DBUpdate only gathers changes; nothing reaches the database until updateDB runs
                // below.
                DBUpdate dbUpdate = new DBUpdate(installerObj, database);
                if (actEnv.hasProgress()) actEnv.getProgress().crossProgressPoint(LOC_DATABASE_INITIALIZED);

                parseControlPositionsFile(actEnv, dbUpdate);
                if (actEnv.hasProgress()) actEnv.getProgress().crossProgressPoint(LOC_POSITIONS_TXT_PARSED);

                parseResourceFile(actEnv, dbUpdate);
                if (actEnv.hasProgress()) actEnv.getProgress().crossProgressPoint(LOC_TEXT_TXT_PARSED);

                addLocalizedEULA(actEnv, dbUpdate);
                if (actEnv.hasProgress()) actEnv.getProgress().crossProgressPoint(LOC_EULA_LOCALIZED);

                // Filled by addLanguagePackContents and read by addLocalizedImages, so those two
                // calls must keep this order.
                Map langPackRootOnFS = new HashMap();
                addLanguagePackContents(actEnv, dbUpdate, tempPath, langPackRootOnFS);
                if (actEnv.hasProgress()) actEnv.getProgress().crossProgressPoint(LOC_LANGUAGE_PACKS_ADDED);

                addLocalizedImages(actEnv, dbUpdate, langPackRootOnFS);
                if (actEnv.hasProgress()) actEnv.getProgress().crossProgressPoint(LOC_BINARIES_ADDED);

                // The cast requires an NTActionEnvironment; any other type throws here and
                // handleError turns that into an install failure.
                NTActionEnvironment tmpActEnv = (NTActionEnvironment) actEnv;
                if (tmpActEnv.iisSiteRestartRequired())
                {
                    // Replaces field 9 of the Control row for the ScrollableText control on
                    // IIS_Site_Restart_Dialog with the list of sites to restart.
                    dbUpdate.addTextUpdate("Control", new string[]{"IIS_Site_Restart_Dialog", "ScrollableText"}, 9, tmpActEnv.getFormattedIISSitesToRestartString());
                }

                // Applies every queued positional, text, content and binary update before the
                // Commit.
                dbUpdate.updateDB();

                database.Commit();
                database = null;

                // The committed file is copied again under a unique "final" name, and that copy
                // becomes msiFilePath.
                string finalFile = Util.getUtil().generateUniqueFilename(tempPath + System.IO.Path.DirectorySeparatorChar + "final", ".msi");
                //uses CopyFile on w32..
                System.IO.File.Copy(langfreeFile, finalFile, true);
                setMsiFile(finalFile);
                if (actEnv.hasProgress()) actEnv.getProgress().crossProgressPoint(LOC_PROCESS_COMPLETE);
            } catch (System.Exception e)
            {
                handleError(e);
            }
        }
        /// <summary>
        /// Reads msi/positions.txt from the selected language pack as UTF-8 and queues each line
        /// that starts with "&lt;" as a positional update; other lines are skipped. An IOException
        /// becomes a SiteLibException with IO_ERROR.
        /// </summary>
        private void parseControlPositionsFile(ActionEnvironment actEnv, DBUpdate dbUpdate)
        {
            BufferedReader positionsReader = null;

            try
            {
                LanguagePackFile file = actEnv.getSelectedLanguagePackInstallFile("msi" + File.separator + "positions.txt");
                InputStream inputStream = file.getInputStream();
                InputStreamReader  InputReader = StreamRWFactory.getInputStreamReader(inputStream, "UTF8");
                positionsReader = new BufferedReader(InputReader);
                while (positionsReader.ready())
                {
                    string curLine = positionsReader.readLine();

                    if (curLine.StartsWith("<", System.StringComparison.Ordinal))
                    {
                        dbUpdate.addPositionalUpdate(curLine);
                    }
                }
            }
            catch (IOException e)
            {
                throw new SiteLibException(SiteLibException.IO_ERROR,  e.getMessage());
            }
            finally
            {
                // Errors while closing are ignored so they can't hide the result or an exception
                // from the try block.
                if (positionsReader != null)
                {
                    try
                    {
                        positionsReader.close();
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Reads msi/text.txt as UTF-8 in key/value form: a line that starts with "&lt;" is a key
        /// and the next line is its value. Further lines are ignored until the next key. For
        /// example, "&lt;A&gt;", "hi", "extra", "&lt;B&gt;", "x" queue (&lt;A&gt;, hi) and
        /// (&lt;B&gt;, x).
        /// </summary>
        private void parseResourceFile(ActionEnvironment actEnv, DBUpdate dbUpdate)
        {
            BufferedReader resourceReader = null;

            try
            {
                LanguagePackFile file = actEnv.getSelectedLanguagePackInstallFile("msi" + File.separator + "text.txt");
                InputStream inputStream = file.getInputStream();
                InputStreamReader  InputReader = StreamRWFactory.getInputStreamReader(inputStream, "UTF8");
                resourceReader = new BufferedReader(InputReader);
                string key = null;
                string value = null;
                while (resourceReader.ready())
                {
                    string curLine = resourceReader.readLine();

                    // The very first line becomes a key even without "<", because no key is held
                    // yet.
                    if (key == null || curLine.StartsWith("<", System.StringComparison.Ordinal))
                    {
                        // A key with no value line before the next key is dropped.
                        if (key != null && value != null)
                        {
                            dbUpdate.addTextUpdate(key, value);
                        }
                        key = curLine;
                        value = null;
                    }
                    else
                    {
                        if (value == null)
                        {
                            value = curLine;
                        }
                    }
                }

                // Flushes the last pair, which the loop only queues when a following key appears.
                if (key != null && value != null)
                {
                    dbUpdate.addTextUpdate(key, value);
                }
            }
            catch (IOException e)
            {
                throw new SiteLibException(SiteLibException.IO_ERROR,  e.getMessage());
            }
            finally
            {
                if (resourceReader != null)
                {
                    try
                    {
                        resourceReader.close();
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Reads eula/EULA_pointer.rtf from the selected language pack as ASCII, in 32K chunks,
        /// into one string. That string becomes field 9 of the License control on License_Dialog.
        /// </summary>
        private void addLocalizedEULA(ActionEnvironment actEnv, DBUpdate dbUpdate)
        {
            // The stream is opened outside the try, so an IOException from opening it is not
            // turned into IO_ERROR.
            LanguagePackFile file = actEnv.getSelectedLanguagePackInstallFile("eula" + File.separator + "EULA_pointer.rtf");
            InputStream inputStream = file.getInputStream();
            InputStreamReader reader = null;
            try
            {
                reader = StreamRWFactory.getInputStreamReader(inputStream, "ASCII");
                StringWriter rtfWriter = new StringWriter();
                int size = 32 * 1024;
                char[] text = new char[size];
                for (int amtRead; (amtRead = ((Reader)reader).read(text)) != -1;)
                {
                    rtfWriter.write(text, 0, amtRead);
                }
                dbUpdate.addTextUpdate("Control", new string[]{"License_Dialog", "License"}, 9, rtfWriter.getBuffer().ToString());
            }
            catch (IOException e)
            {
                throw new SiteLibException(SiteLibException.IO_ERROR,  e.getMessage());
            }
            finally
            {
                if (reader != null)
                {
                    try
                    {
                        reader.close();
                    }
                    catch (IOException)
                    {
                    }
                }
                // The raw stream is closed as well, even if the reader was never created.
                try
                {
                    inputStream.close();
                }
                catch (IOException)
                {
                }
            }
        }
        /// <summary>
        /// For each available language pack, finds a folder on disk holding its files and records
        /// it by language. Every top-level entry of that folder is queued as content for
        /// WebInterfaceFolder under the pack's language and the SiteManagementTool component.
        /// </summary>
        private void addLanguagePackContents(ActionEnvironment actEnv, DBUpdate dbUpdate, string tempPath, Map langPackRootOnFS)
        {
            for (Iterator it = ((Map)actEnv.getAvailableLangPacks()).values().iterator(); it.hasNext();)
            {
                LanguagePack lp = (LanguagePack) it.next();

                File rootDir;
                try
                {
                    // A pack that can't give a root directory throws
                    // UnsupportedOperationException; its files are then written out below a
                    // temporary folder.
                    rootDir = lp.getRootDir();
                }
                catch (java.lang.UnsupportedOperationException)
                {
                    // The temporary root is created once per wrapper; each pack gets a subfolder
                    // named after its language.
                    if (langPackTempPath == null) // do this only once the first time we construct a lp temp dir
                    {
                        langPackTempPath = Util.getUtil().generateUniqueFilename(tempPath + System.IO.Path.DirectorySeparatorChar + "WILangPackTemp", "");
                    }
                    rootDir = new File(langPackTempPath + File.separator + lp.getLanguage());

                    for (Iterator lpFileIt = lp.getFiles().iterator(); lpFileIt.hasNext();)
                    {
                        LanguagePackFile lpFile = (LanguagePackFile) lpFileIt.next();
                        // Keeps the pack's relative path inside the language subfolder, creating
                        // parent folders as needed.
                        File fsFile = new File(rootDir.getAbsolutePath() + File.separator + lpFile.getPath());
                        new File(fsFile.getParent()).mkdirs();
                        InputStream lpInputStream = null;
                        FileOutputStream fout = null;

                        try
                        {
                            lpInputStream = lpFile.getInputStream();
                            fout = new FileOutputStream(fsFile);
                            // Copies in 32K chunks until read returns -1 at end of stream.
                            int size = 32 * 1024;
                            sbyte[] data = new sbyte[size];
                            for (int read; (read = lpInputStream.read(data)) != -1;)
                            {
                                fout.write(data, 0, read);
                            }
                        }
                        catch (IOException ioe)
                        {
                            throw new SiteLibException(SiteLibException.IO_ERROR, ioe.getMessage());
                        }
                        finally
                        {
                            if (lpInputStream != null)
                            {
                                try
                                {
                                    lpInputStream.close();
                                }
                                catch (IOException)
                                {
                                }
                            }
                            if (fout != null)
                            {
                                try
                                {
                                    fout.close();
                                }
                                catch (IOException)
                                {
                                }
                            }
                        }
                    }
                }

                // Keyed by language, which is the name addLocalizedImages looks up for each
                // candidate.
                langPackRootOnFS.put(lp.getLanguage(), rootDir);

                // list() returns null when the folder can't be read, and then no content is queued
                // for this pack.
                string[] strFiles = rootDir.list();
                if (strFiles != null)
                {
                    for (int i = 0; i < strFiles.Length; i++)
                    {
                        dbUpdate.addContents(new File(rootDir, strFiles[i]), "WebInterfaceFolder", lp.getLanguage(), "SiteManagementTool");
                    }
                }
            }
        }
        /// <summary>
        /// Walks the candidate pack names for the current language in the order given. Each image
        /// becomes a Binary table row keyed by its file name without extension, with the file path
        /// in column 1. The first candidate to supply a key wins, compared case-insensitively.
        /// </summary>
        private void addLocalizedImages(ActionEnvironment actEnv, DBUpdate dbUpdate, Map langPackRootOnFS)
        {
            Set handled = new HashSet();
            for (Iterator lpNameIt = actEnv.getCandidateLangPackNames(actEnv.getLanguage()); lpNameIt.hasNext();)
            {
                string candidate = (string) lpNameIt.next();
                File lpRootDir = (File) langPackRootOnFS.get(candidate);

                if (lpRootDir != null)
                {
                    // Images are looked for under <root>/install/<candidate>/msi/images; a
                    // candidate without that folder adds nothing.
                    File imageDir = new File(lpRootDir.getAbsolutePath() + System.IO.Path.DirectorySeparatorChar + "install" + System.IO.Path.DirectorySeparatorChar + candidate + System.IO.Path.DirectorySeparatorChar + "msi" + System.IO.Path.DirectorySeparatorChar + "images");
                    if (imageDir.isDirectory())
                    {
                        string[] imageFilenames = imageDir.list();
                        if (imageFilenames != null)
                        {
                            for (int i = 0; i < imageFilenames.Length; i++)
                            {
                                File imageFile = new File(imageDir, imageFilenames[i]);

                                if (imageFile.isFile())
                                {
                                    string imageFilename = imageFile.getName();
                                    int extInd = imageFilename.LastIndexOf('.');
                                    // For example, "Banner.bmp" gives key "Banner", and a name
                                    // with no dot is used whole.
                                    string imageKeyname = extInd != -1 ? imageFilename.Substring(0, extInd) : imageFilename;

                                    // A later candidate's "banner.jpg" maps to the same lower-case
                                    // key and is skipped.
                                    if (!handled.contains(imageKeyname.ToLower()))
                                    {
                                        NumberedColumnBinaryUpdate aBlob = new NumberedColumnBinaryUpdate();
                                        aBlob.put(new java.lang.Integer(1), imageFile.getAbsolutePath());
                                        dbUpdate.addTableUpdates("Binary", new string[]{imageKeyname}, aBlob);
                                        handled.add(imageKeyname.ToLower());
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Produces NAME="value" pairs, each followed by a space, in the map's iteration order.
        /// Embedded quotes are doubled for msiexec, so a"b becomes NAME="a""b".
        /// </summary>
        private string getPropsString()
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();

            for (Iterator it = properties.keySet().iterator(); it.hasNext(); )
            {
                string name = (string)it.next();
                string value = (string)properties.get(name);
                if (value != null)
                {
                    value = value.Replace("\"", "\"\"");
                }
                sb.append(name + "=\"" + value + "\" ");
            }

            return sb.ToString();
        }
        /// <summary>
        /// Builds an msiexec command that installs msiFilePath, waits for it to finish and checks
        /// the exit code. After a successful run it applies any extra options left in the registry.
        /// Whatever the outcome, it pulls both log files into the logger and deletes them.
        /// </summary>
        public virtual void runInstaller(bool interactive, ActionEnvironment actEnv, string tempPath)
        {
            string logFile = Util.getUtil().generateUniqueFilename(tempPath + System.IO.Path.DirectorySeparatorChar + "MsiLog", ".log");
            string siteToolLogFile = Util.getUtil().generateUniqueFilename(tempPath + System.IO.Path.DirectorySeparatorChar + "SiteToolLog", ".log");
            string extraOptions = null;

            string paramString = "/i \"" + msiFilePath + "\"";

            if (Logger.getLogger().loggingEnabled())
            {
                // Gives "/l*" followed by the quoted log path, or "/l*v" when the logger's maximum
                // severity is INFO.
                paramString = paramString + " /l*";
                if (Logger.getLogger().getMaxSeverity() == MessageSeverity.INFO)
                {
                    paramString = paramString + "v";   // verbose
                }
                paramString = paramString + " \"" + logFile + "\"";

                // set the Site Tool to log as well
                addProperty("SITETOOL_LOG", siteToolLogFile);
            }

            if (interactive)
            {
                // /qf shows the full MSI interface; /qn below runs with no interface.
                paramString = paramString + " /qf";     // full UI
            }
            else
            {
                paramString = paramString + " /qn";     // silent
            }

            paramString = paramString + " " + getPropsString();

            Logger.getLogger().log(this, "Passing the following parameters to the msiexec process:\n" + paramString, MessageSeverity.INFO);

            int exitCode;
            try
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                System.Diagnostics.ProcessStartInfo processInfo = new System.Diagnostics.ProcessStartInfo("msiexec", paramString);
                process.StartInfo = processInfo;
                process.Start();
                process.WaitForExit();
                exitCode = process.ExitCode;

                // A user cancel becomes an exception that the catch below hands to handleError.
                if (exitCode == MSI_USER_EXIT)
                {
                    Logger.getLogger().log(this, "User cancelled the installation of " + msiFilePath, MessageSeverity.INFO);
                    throw new NTSiteLibException(NTSiteLibException.MSI_INSTALLATION_FAILED_SILENT);
                }
                else if (exitCode == MSI_SUCCESS
                      || exitCode == MSI_SUCCESS_REBOOT_INITIATED
                      || exitCode == MSI_SUCCESS_REBOOT_REQUIRED)
                {
                    // Success also covers the two reboot codes; extra options are applied only
                    // when an environment was passed.
                    if (actEnv != null)
                    {
                        // Give the Site Tool a chance to act on any extra parameters
                        extraOptions = RegistryUtil.getExtraParameters();
                        if (extraOptions != null)
                        {
                            Options options = new Options(extraOptions, actEnv);
                            // Options handed over by the installer (its default site) leave the run as interactive as it was
                            actEnv.setInteractive(interactive);
                            Logger.getLogger().log(this, "Extra options added by this MSI run were:", MessageSeverity.INFO);
                            Logger.getLogger().log(this, options.ToString(), MessageSeverity.INFO);
                            options.actOn(actEnv);
                        }
                    }
                }
                else
                {
                    Logger.getLogger().log(this, "Execution of " + msiFilePath + " returned error code " + exitCode, MessageSeverity.ERROR);
                    // Interactive runs get the silent failure code, and unattended runs get the
                    // code that carries the exit code as text.
                    if (interactive)
                    {
                        throw new NTSiteLibException(NTSiteLibException.MSI_INSTALLATION_FAILED_SILENT);
                    }
                    else
                    {
                        throw new NTSiteLibException(NTSiteLibException.MSI_INSTALLATION_FAILED2,  "" + exitCode);
                    }
                }
            }
            catch (System.Exception e)
            {
                handleError(e);
            }
            finally
            {
                // Runs on success and failure alike; the MSI log is read as "Unicode", and the
                // Site Tool log with the logger's default encoding.
                if (System.IO.File.Exists(logFile))
                {
                    Logger.getLogger().includeLogFile(this, logFile, "Unicode");
                }
                if (System.IO.File.Exists(siteToolLogFile))
                {
                    Logger.getLogger().includeLogFile(this, siteToolLogFile);
                }

                // Deletion failures are ignored so cleanup can't replace an exception already
                // thrown.
                try { System.IO.File.Delete(logFile); }
                catch (System.Exception) { }

                try { System.IO.File.Delete(siteToolLogFile); }
                catch (System.Exception) { }

                // The registry parameters are removed only when they were read, which happens only
                // on a successful run with an environment.
                if (extraOptions != null)
                {
                    RegistryUtil.deleteExtraParameters();
                }
            }
        }
        /// <summary>
        /// Exit codes runInstaller treats as a cancel or as success; any other code is a failure.
        /// </summary>
        private const int MSI_USER_EXIT = 1602;
        private const int MSI_SUCCESS = 0;
        private const int MSI_SUCCESS_REBOOT_INITIATED = 1641;
        private const int MSI_SUCCESS_REBOOT_REQUIRED = 3010;

        /// <summary>
        /// Never returns normally. A SiteLibException is logged and thrown again. Any other
        /// exception is logged with the Installer's last error record, when there is one, and
        /// replaced by an MSI_INSTALLATION_FAILED_SILENT exception.
        /// </summary>
        private void handleError(System.Exception se)
        {
            if (se is SiteLibException)
            {
                SiteLibException wie = (SiteLibException)se;
                Logger.getLogger().log(this, "Rethrowing SiteLibException: " + wie.getMessage(), MessageSeverity.ERROR);
                Logger.getLogger().logStackTrace(this, wie, MessageSeverity.ERROR);

                throw wie;
            }
            else
            {
                WindowsInstaller.Record lastErrRec = null ;
                try
                {
                    // Retrieving the last error record can itself raise a COMException; the log
                    // line then shows an empty error.
                    lastErrRec = installerObj.LastErrorRecord();
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    // if this happens, it means no actual error was logged
                }

                Logger.getLogger().log(this, "MSI error occurred: " + se.Message + " at " + se.StackTrace +
                                    " with last error " + (lastErrRec == null ? "" : lastErrRec.ToString()), MessageSeverity.ERROR);

                throw new NTSiteLibException(NTSiteLibException.MSI_INSTALLATION_FAILED_SILENT);
            }
        }

        /// <summary>
        /// Parse a version string into a VersionNumber. Currently, this means parsing
        /// a four-component numeric version string and throwing out the platform/language part.
        /// </summary>
        public static VersionNumber parseVersionString(string v)
        {
            // starting with 4.6, the platform and language resources are in the
            // version string, delimited by '#'s. Strip this off if present.
            int ind = v.IndexOf('#');
            if (ind != -1)
            {
                v = v.Substring(0, ind);
            }

            VersionNumber vn = new VersionNumber(v, 3);
            if (vn.getComponent(0) > 4 || (vn.getComponent(0) == 4 && vn.getComponent(1) >= 6))
            {
                return vn;
            }
            return new VersionNumber(v, 2);
        }

        /// <summary>
        /// Plain holder filled by getInstalledVersionsOf: the product code, the parsed
        /// VersionString and the InstalledProductName, which can be null when it can't be read.
        /// </summary>
        public class InstalledProduct
        {
            public string productCode;
            public VersionNumber version;
            public string productName;

            public InstalledProduct(string productCode, VersionNumber version, string productName)
            {
                this.productCode = productCode;
                this.version = version;
                this.productName = productName;
            }
        }
    }
}
