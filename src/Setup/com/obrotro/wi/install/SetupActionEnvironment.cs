using System;
using System.Collections;
using com.obrotro.wi.install.languagePack;
using com.obrotro.wi.install.cli;
using com.obrotro.wi.install.gui;
using java.util;

namespace com.obrotro.wi.install {
    /// <summary> 
    /// This class is used to store data for the progress of the install/config/uninstall operation.
    /// </summary>
    public class SetupActionEnvironment : NTActionEnvironment {
        private String commonFilesPath = null;
        private bool isRunFromAutorun = false;	

        // For when we need to extract a self-extracting .exe
        private String selfExtractorFilename = null;
        /// <summary>
        /// Kept as a string as supplied, with no parsing or validation here.
        /// </summary>
        private String selfExtractorVolumeSerialNumber = null;
        /// <summary>
        /// Recorded so later steps can tell a user cancel apart from a failure; nothing in this
        /// class acts on it.
        /// </summary>
        private bool wasCancelledInGUI = false;
        /// <summary>
        /// This check is on by default, unlike the IIS and ASP.NET auto-switches below, which stay
        /// off unless set.
        /// </summary>
        private bool shouldCheckForASC = true;
        private bool autoSwitchIIS = false;
        private bool autoEnableASPNET = false;

        // For launching ASC after completion
        private bool shouldLaunchASC = false;
        private bool isSilentUninstall = false;

        // Forget about showing any UI (i.e. silent mode).  This is set if
        // the command-line flag --nogui (-s) is supplied.
        private bool showAnyUI = true;

        /// <summary>
        /// Held only as a reference for other steps to reach; this class never creates or closes
        /// the dialog.
        /// </summary>
        private com.obrotro.wi.install.gui.SelfExtractorDialog selfExtractorDialog = null;
        /// <summary>
        /// False by default, so the check runs unless it is turned off explicitly.
        /// </summary>
        private bool disableNetfxCheck = false;

        
        // Helper constant: list of install languages to exclude
        // for historical reasons, Swedish is the leading 2 characters
        // in more than one language that we don't want to show up
        static readonly String[] UNSUPPORTED_INSTALL_LANGUAGES
            = new String[] {"pl"
                    , "sv"
                    , "cs"
            };

        /// <summary>
        /// Constructor.
        /// </summary>
        public SetupActionEnvironment(OptionFactory optionFactory
                , SiteDefinitionFactory siteDefFactory
                , java.lang.Class siteProcClass)
            : base(optionFactory, siteDefFactory, siteProcClass) {
                // The base class is told not to search for installed language packs for this
                // environment; the packs on offer come from getAvailableLangPacks().
                this.searchForInstalledLangPacks = false;
        }

		public virtual void setCommonFilesPath(String commonFilesPath) {
			this.commonFilesPath = commonFilesPath;
		}

        public virtual String getCommonFilesPath() { return commonFilesPath; }

        public virtual void setRunFromAutorun(bool runFromAutorun) {
            this.isRunFromAutorun = runFromAutorun;
        }

        public virtual bool runFromAutorun() { return isRunFromAutorun; }

        // For when we need to extract a self-extracting .exe
        public virtual void setSelfExtractorFilename(String selfExtractorFilename) {
            this.selfExtractorFilename = selfExtractorFilename;
        }

        public virtual String getSelfExtractorFilename() {
            return selfExtractorFilename;
        }

        public virtual void setSelfExtractorVolumeSerialNumber(String selfExtractorVolumeSerialNumber) {
            this.selfExtractorVolumeSerialNumber = selfExtractorVolumeSerialNumber;
        }

        public virtual String getSelfExtractorVolumeSerialNumber() {
            return selfExtractorVolumeSerialNumber;
        }

        public virtual void setCheckForASC(bool checkForASC) {
            this.shouldCheckForASC = checkForASC;
        }

        public virtual bool checkForASC() { return shouldCheckForASC; }

        public virtual void setAutoSwitchIIS(bool autoSwitchIIS) {
            this.autoSwitchIIS = autoSwitchIIS;
        }

        public virtual bool getAutoSwitchIIS() { return autoSwitchIIS; }

        public virtual void setAutoEnableASPNET(bool autoEnableASPNET) {
            this.autoEnableASPNET = autoEnableASPNET;
        }

        public virtual bool getAutoEnableASPNET() { return autoEnableASPNET; }

        public virtual void setLaunchASC(bool launchASC) {
            this.shouldLaunchASC = launchASC;
        }

        public virtual bool launchASC() { return shouldLaunchASC; }

        public virtual void setCancelledInGUI(bool cancelledInGUI) {
            this.wasCancelledInGUI = cancelledInGUI;
        }

        public virtual bool cancelledInGUI() { return wasCancelledInGUI; }

        public virtual void setSilentUninstall(bool silentUninstall) {
            this.isSilentUninstall = silentUninstall;
        }

        public virtual bool silentUninstall() { return isSilentUninstall; }

        // Self-extractor dialog
        public virtual void setSelfExtractorDialog(
                com.obrotro.wi.install.gui.SelfExtractorDialog selfExtractorDialog) {
            this.selfExtractorDialog = selfExtractorDialog;
        }

        public virtual com.obrotro.wi.install.gui.SelfExtractorDialog
                getSelfExtractorDialog() {
            return this.selfExtractorDialog;
        }
    
        /// <summary>
        /// Overloaded version of getAvailableLangDescsList() that returns an IList instead of Object[].
        /// </summary>
        /// <exception cref="com.obrotro.wi.install.SiteLibException">Thrown by getAvailableLangPacks() if unsupported language pack found.</exception>
        public virtual IList getAvailableLangDescsIList() {
            // The order follows the pack map's iteration order, and the list is empty, not null,
            // when no supported pack exists.
            IList langDescs = new System.Collections.ArrayList();
            // Each call rebuilds the list from getAvailableLangPacks(), so the result is a fresh
            // snapshot and later changes to it do not reach the packs.
            Iterator langPackIter = getAvailableLangPacks().values().iterator();
            while (langPackIter.hasNext()) {
                LanguagePack currentLangPack = 
                    (LanguagePack) langPackIter.next();
                // Only the description is kept, so callers that need the code must map back
                // through setLanguageFromDescription.
                if (isSupportedInstallLanguage(currentLangPack.getLanguage())) {
                    langDescs.Add(currentLangPack.getLangDesc());
                }
            }
            return langDescs;
        }

        public virtual bool isSupportedInstallLanguage(String lang) {
            for (int i = 0; i < UNSUPPORTED_INSTALL_LANGUAGES.Length; i++) {
                String unsupportedLang = UNSUPPORTED_INSTALL_LANGUAGES[i];
                // Matches by ordinal prefix after lowercasing both sides, so any code that begins
                // with a listed entry is excluded too, e.g. "sv" also rejects "sv-FI". A null lang
                // throws here rather than counting as supported.
                if (lang.ToLower().StartsWith(unsupportedLang.ToLower(), StringComparison.Ordinal)) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sets the install language based on its description (as opposed to its abbreviation).
        /// </summary>
        /// <param name="langDesc">the desired language's description</param>
        /// <exception cref="com.obrotro.wi.install.SiteLibException">Thrown by getAvailableLangPacks() if unsupported language pack found.</exception>
        public virtual void setLanguageFromDescription(String langDesc) {
            Iterator langPackIter = getAvailableLangPacks().values().iterator();
            while (langPackIter.hasNext()) {
                LanguagePack currentLangPack = 
                    (LanguagePack) langPackIter.next();
                // Descriptions are compared ordinal and case-insensitive. The first pack in map
                // iteration order that matches wins, so if two packs share a description, which
                // one is chosen depends on the map. If nothing matches, the current language is
                // left as it was, with no error.
                if (currentLangPack.getLangDesc().Equals(langDesc, StringComparison.OrdinalIgnoreCase)) {
                    setLanguage(currentLangPack.getLanguage());
                    break;
                }
            }
        }

        /// <summary>
        /// Forget about showing any UI (i.e. silent mode).  This is set if
        /// the command-line flag --nogui (-s) is supplied.
        /// </summary>
        public virtual void setShowAnyUI(bool v) {
            showAnyUI = v;
        }

        public virtual bool getShowAnyUI() {
            return showAnyUI;
        }

        public virtual void setDisableNetfxCheck(bool v) {
            disableNetfxCheck = v;
        }

        public virtual bool getDisableNetfxCheck() {
            return disableNetfxCheck;
        }
    }
}
