/*
 * Installs a site variant into IIS and carries its XML configuration forward. The constructor sets
 * cUtil to an NTComponentUtil, which is why the later casts of the shared helper succeed. On
 * install, setupSiteInIIS creates the web application, adds .xml and .dtd script mappings, sets
 * authentication on the smart card and integrated pages, and blocks remote access to
 * serverscripts. customizePNAXMLConf reads the old configuration directory that putBackupFields or
 * putDummyBackupFields stored under "OldPNAConfPath". It then either upgrades the XML files into
 * the destination conf directory or copies them there. The presence of both
 * UpgradeFromVersionMajor and UpgradeFromVersionMinor selects upgrade behaviour, both there and in
 * blacklistedFileEntries.
 */
using System;
using System.IO;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.obrotro.wi.install.component
{
	using NTSiteLibException = com.obrotro.wi.install.NTSiteLibException;
	using SiteLibException = com.obrotro.wi.install.SiteLibException;
	using SiteDefinition = com.obrotro.wi.install.cli.SiteDefinition;
	using ActionEnvironment = com.obrotro.wi.install.ActionEnvironment;
	using IISLocation = com.obrotro.wi.install.iis.IISLocation;
	using IISObject = com.obrotro.wi.install.iis.IISObject;
	using IISUtil = com.obrotro.wi.install.iis.IISUtil;
	using PNAConfUpgrade = com.obrotro.wi.install.file.PNAConfUpgrade;
	using Logger = com.obrotro.wi.install.logging.Logger;
	using MessageSeverity = com.obrotro.wi.install.logging.MessageSeverity;
	using SiteProcessor = com.obrotro.wi.install.site.SiteProcessor;

    [JavaInterfaces("1;com/obrotro/wi/install/component/NTComponentProcessor;")]
	public class NTPNAComponentProcessor : PNAComponentProcessor, NTComponentProcessor
	{

        /// <summary>
        /// getEventSourceName returns this constant.
        /// </summary>
        public const string EVENT_SOURCE_NAME = "XenApp Services";

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [JavaFlags(32)]
        public class XmlFileFilter : java.io.FileFilter
        {
            /// <summary>
            /// Only the name is checked, case-insensitively, so "Config.XML" passes, and so would a
            /// directory whose name ends in .xml.
            /// </summary>
            public virtual bool accept(java.io.File pathname)
            {
                return StringImpl.endsWith(StringImpl.toLowerCase(pathname.getName()), ".xml");
            }

            [JavaFlags(0)]
            public XmlFileFilter(NTPNAComponentProcessor paramNTPNAComponentProcessor)
                {
                outerProcessor = paramNTPNAComponentProcessor;
                ObjectImpl.getClass(paramNTPNAComponentProcessor);
            }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private NTPNAComponentProcessor outerProcessor;
        }

        /// <summary>
        /// In an upgrade, every file except the chosen input file gets this suffix on its output
        /// name.
        /// </summary>
        private const String CONFIG_FILE_BACKUP_SUFFIX = ".bak";

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public NTPNAComponentProcessor(String siteDefType, SiteDefinition siteDef) : base(siteDefType, siteDef)
		{
			// Every later (NTComponentUtil)cUtil cast in this class relies on this assignment.
			cUtil = new NTComponentUtil(this);
        }

        [JavaFlags(0)]
        public override String getPNAClientConfLocation()
        {
            return getPNAClientConfLocation(((NTComponentUtil)cUtil).getDestFSPath());
        }

        [JavaFlags(0)]
        public virtual String getPNAClientConfLocation(string rootPath)
        {
            // For example, a rootPath of C:\site gives C:\site\conf, using the platform separator.
            return new java.lang.StringBuffer().append(rootPath).append(java.io.File.separator).append("conf").ToString();
        }

        public virtual String getEventSourceName()
        {
            return EVENT_SOURCE_NAME;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual void putBackupFields(SiteDefinition siteDef, String backupLocation)
        {
            // Only the first value is kept, and later calls leave an existing "OldPNAConfPath"
            // unchanged.
            if (siteDef.get("OldPNAConfPath") == null)
            {
                siteDef.put("OldPNAConfPath", backupLocation);
            }
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual void putDummyBackupFields(SiteDefinition siteDef)
        {
            NTComponentUtil p_ComponentUtil = (NTComponentUtil)cUtil;

            if (siteDef.get("OldPNAConfPath") == null)
            {
                // The stored directory is the conf folder under the current file-system path. If
                // that matches the destination, the copy branch of customizePNAXMLConf skips every
                // file because the input and output paths are equal.
                siteDef.put("OldPNAConfPath", getPNAClientConfLocation(p_ComponentUtil.getCurrentFSPath()));
            }
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual void setupSiteInIIS(ActionEnvironment actEnv, IISLocation loc, String path, bool install)
		{			
			// When install is false, the method does nothing.
			if (install)
			{
				NTComponentUtil p_ComponentUtil = (NTComponentUtil) cUtil;
				p_ComponentUtil.makeWebApp(actEnv, loc, path, true);
				
				IISUtil.setScriptMap(loc, ".xml");

				IISUtil.setScriptMap(loc, ".dtd");				
				
				//Smart card related security settings
				setPNSmartcardSettings("IIsWebFile", new com.obrotro.wi.install.iis.IISLocation(loc, "smartcard_enum.aspx"));
				setPNSmartcardSettings("IIsWebFile", new com.obrotro.wi.install.iis.IISLocation(loc, "smartcard_launch.aspx"));
				setPNSmartcardSettings("IIsWebFile", new com.obrotro.wi.install.iis.IISLocation(loc, "smartcard_reconnect.aspx"));
				setPNSmartcardSettings("IIsWebFile", new com.obrotro.wi.install.iis.IISLocation(loc, "smartcard_desktopControl.aspx"));
				
				//Non-Smartcard logins
				setPNIntegratedSettings("IIsWebFile", new com.obrotro.wi.install.iis.IISLocation(loc, "integrated_enum.aspx"));
				setPNIntegratedSettings("IIsWebFile", new com.obrotro.wi.install.iis.IISLocation(loc, "integrated_launch.aspx"));
				setPNIntegratedSettings("IIsWebFile", new com.obrotro.wi.install.iis.IISLocation(loc, "integrated_reconnect.aspx"));
				setPNIntegratedSettings("IIsWebFile", new com.obrotro.wi.install.iis.IISLocation(loc, "integrated_desktopControl.aspx"));
				
				//Disallow remote access to the server scripts
				p_ComponentUtil.setNoRemoteAccess("IIsWebDirectory", new com.obrotro.wi.install.iis.IISLocation(loc, "serverscripts"));
			}
		}

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        [JavaFlags(0)]
        public virtual void setPNSmartcardSettings(String type, IISLocation loc)
		{			
			//Smart card login page
			IISObject integratedAuthIISObject = IISObject.get(type, loc);
			((NTComponentUtil)cUtil).setCertificateLoginSSLFlags(integratedAuthIISObject);
			// The SSL flags are set first, and then the AuthFlags are set to 4 on the same object.
			integratedAuthIISObject.setPropertyValue("AuthFlags", 4);
		}

        [JavaFlags(0)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual void setPNIntegratedSettings(String type, IISLocation loc)
        {
            //Integrated login page
            IISObject certificateLoginIISObject = IISObject.get(type, loc);
            // Integrated pages get the same AuthFlags value, 4, as the smart card pages, but
            // without the certificate SSL flags.
            certificateLoginIISObject.setPropertyValue("AuthFlags", 4);
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual void removeSiteFromIIS(IISLocation loc)
        {		
            NTComponentUtil p_ComponentUtil = (NTComponentUtil)cUtil;
            p_ComponentUtil.removeSiteFromIIS(loc);
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public override void customizeConfigFiles(ActionEnvironment actEnv)
        {
            // The base customization runs before the web.config step.
            base.customizeConfigFiles(actEnv);
            NTComponentUtil p_ComponentUtil = (NTComponentUtil)cUtil;
            p_ComponentUtil.customizeWebConfig();
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual void customizeWebInterfaceConf()
        {
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public virtual java.util.List getConfigFiles(String path)
        {
            NTComponentUtil p_ComponentUtil = (NTComponentUtil)cUtil;

            // The helper's list is extended in place with addAll, so the caller gets that list
            // with the conf XML files appended. listFiles returns null when the conf directory is
            // missing, which leaves the list unchanged.
            java.util.List p_ConfFiles = p_ComponentUtil.getConfigFiles(path);            
            java.io.File p_File = new java.io.File(getPNAClientConfLocation(path));
            java.io.File[] p_Files = p_File.listFiles(new XmlFileFilter(this));

            if (p_Files != null)
            {
                p_ConfFiles.addAll(java.util.Arrays.asList(p_Files));
            }

            return p_ConfFiles;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        [JavaFlags(0)]
        public override void customizePNAXMLConf()
		{
			String siteConfPath = siteDef.getString("OldPNAConfPath");
			// With no stored path, the method does nothing.
			if (siteConfPath != null)
			{
				java.io.File siteConfDir = new java.io.File(siteConfPath);
				java.io.File[] siteConfFile = siteConfDir.listFiles(new XmlFileFilter(this));

				// A missing directory (null) or one with no XML files (length 0) also leaves the
				// destination untouched.
				if (siteConfFile != null && siteConfFile.Length > 0)
				{
					try
					{                        
						/*
						 * Check to see if we are upgrading.
						 * If we are, then upgrade the config.xml file into the conf directory,
						 * and upgrade the rest of the files into backup copies there.
						 */
						if (siteDef.get("UpgradeFromVersionMajor") != null && siteDef.get("UpgradeFromVersionMinor") != null)
						{
							// Sorting by File's natural pathname order makes the fallback input
							// file deterministic.
							java.util.ArrayList sortedConfFileList = new java.util.ArrayList(java.util.Arrays.asList(siteConfFile));
							java.util.Collections.sort(sortedConfFileList);

							//
							// Find single input file. Pick the configuration file if it exists.
							//
							java.io.File inputFile = (java.io.File) sortedConfFileList.get(0);
							java.util.Iterator fileIter = sortedConfFileList.iterator();
							while (fileIter.hasNext())
							{
								java.io.File oldFile = (java.io.File) fileIter.next();
								if (StringImpl.equals(StringImpl.toLowerCase(oldFile.getName()), "config.xml"))
								{
									inputFile = oldFile;
									break;
								}
							}

							fileIter = sortedConfFileList.iterator();
							while (fileIter.hasNext())
							{
								java.io.File oldFile = (java.io.File) fileIter.next();
								String inputFilename = oldFile.getCanonicalPath();
								String outputFilename;
								if (oldFile.Equals(inputFile))
								{
									outputFilename = new java.io.File(getPNAClientConfLocation(), oldFile.getName()).getCanonicalPath();
								} 
								else
								{
									outputFilename = new java.io.File(getPNAClientConfLocation(), oldFile.getName() + CONFIG_FILE_BACKUP_SUFFIX).getCanonicalPath();
								}

								Logger.getLogger().log(this, "Upgrading old PNA XML file " + inputFilename + " to " + outputFilename, MessageSeverity.INFO);
								// Each file is passed through PNAConfUpgrade, both the chosen
								// input file and the backups.
								PNAConfUpgrade.upgradePNAConf(inputFilename, outputFilename);
							}
						}
						else
						{

							// Outside an upgrade, the files are copied as they are, and existing
							// destination files are overwritten.
							for (int count = 0; (count < siteConfFile.Length); count++)
							{
								String inputFilename = siteConfFile[count].getCanonicalPath();
								String outputFilename = new java.io.File(getPNAClientConfLocation(), siteConfFile[count].getName()).getCanonicalPath();

								try
								{
									// This check stops a file from being copied onto its own
									// canonical path.
									if (!StringImpl.equals(inputFilename, outputFilename))
									{
										System.IO.File.Copy(inputFilename, outputFilename, true);
									}
								}
								catch (Exception e)
								{
									// The first failed copy ends the loop, and files copied before
									// it stay in place.
									throw new NTSiteLibException(NTSiteLibException.CONF_COPY_FAILED, inputFilename, outputFilename, ((Exception) e).Message);
								}
							}
						}
					}
					catch (java.io.IOException e)
					{
						// IOExceptions from getCanonicalPath, in either branch, arrive here and
						// are rethrown as a SiteLibException with IO_ERROR.
						throw new SiteLibException(SiteLibException.IO_ERROR, ((java.lang.Throwable) e).getMessage());
					}
				}
			}
		}

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/SiteLibException;")]
        public override void process(ActionEnvironment actEnv, SiteProcessor siteProc)
		{
			// The base processing completes before enum.aspx is requested from the site.
			base.process(actEnv, siteProc);
			
			//Include the iis task to call Enum.aspx.
			NTComponentUtil p_ComponentUtil = (NTComponentUtil) cUtil;
			// A failure of this request is only logged; the site is already set up.
			p_ComponentUtil.makeHttpRequestToSite("enum.aspx");
		}

        public virtual java.util.List blacklistedFileEntries()
		{
			int upgradingFromPNA102;

			// This uses the same upgrade test as customizePNAXMLConf.
			if (siteDef.get("UpgradeFromVersionMajor") != null && siteDef.get("UpgradeFromVersionMinor") != null)
				upgradingFromPNA102 = 1;
			else
				upgradingFromPNA102 = 0;

			bool upgrade = (((upgradingFromPNA102)>0)?true:false); 
			java.util.List files = new java.util.ArrayList();
			
			if (upgrade)
			{
				// When upgrading, config.xml is the only entry, and otherwise the returned list is
				// empty.
				files.add("config.xml");
			}

			return files;
		}	

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public new virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            // The returned object is the result of base.MemberwiseClone, a shallow copy.
            return base.MemberwiseClone();
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            // The string comes from ObjectImpl.jloToString for this instance.
            return ObjectImpl.jloToString(this);
        }
	}
}
