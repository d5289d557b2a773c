/*
 * Holds the display settings page's state: which option groups are shown (remember folder, layout,
 * language, search, hints) and the chosen value for each. The getters ending in CheckedStr or
 * SelectedStr pass a boolean to Markup.checkedStr or Markup.selectedStr, so the page can mark the
 * current checkbox or list entry. getShowAppListSettings and getShowGeneralSection combine the
 * show flags to decide whether a whole section appears. Setters store values without checks.
 */
using System;

using com.obrotro.wi.pageutils;
using com.obrotro.wi.localization;
using com.obrotro.wi.types;

namespace com.obrotro.wi.controls
{
    public class DisplaySettingsPageControl : PageControl
    {
        private bool showRememberFolderOption;
        private bool rememberFolder;

        private bool showLayoutSelection;
        private LayoutType layoutType;

        private bool showLanguageOptions;
        private LanguagePack selectedLanguage;
        /// <summary>
        /// The array is stored as a reference, as given, and is read back unchanged through
        /// getLanguages.
        /// </summary>
        private LanguagePack[] languages;

        private bool showSearchDisplayOption;
        private bool showSearch;
        private bool showHintsDisplayOption;
        private bool showHints;

        /// <summary>
        /// The app-list section appears if any one of its three options is shown. With the
        /// constructor's defaults all three are true, so the section shows until every one of them
        /// is turned off.
        /// </summary>
        public virtual bool getShowAppListSettings()
        {
            return (showRememberFolderOption || showSearchDisplayOption || showHintsDisplayOption);
        }

        /// <summary>
        /// Depends on the language and layout flags, both false by default, so the section stays
        /// hidden until one of them is set.
        /// </summary>
        public virtual bool getShowGeneralSection()
        {
            return (showLanguageOptions || showLayoutSelection);
        }

        public virtual bool getShowRememberFolderOption()
        {
            return showRememberFolderOption;
        }
        public virtual void setShowRememberFolderOption(bool value)
        {
            showRememberFolderOption = value;
        }

        public virtual bool getRememberFolder()
        {
            return rememberFolder;
        }
        public virtual void setRememberFolder(bool value)
        {
            rememberFolder = value;
        }

        public virtual bool getShowLayoutSelection()
        {
            return showLayoutSelection;
        }
        public virtual void setShowLayoutSelection(bool value)
        {
            showLayoutSelection = value;
        }

        public virtual LayoutType getLayoutType()
        {
            return layoutType;
        }
        public virtual void setLayoutType(LayoutType value)
        {
            layoutType = value;
        }

        public virtual bool getShowSearchDisplayOption()
        {
            return showSearchDisplayOption;
        }
        public virtual void setShowSearchDisplayOption(bool value)
        {
            showSearchDisplayOption = value;
        }

        public virtual bool getShowSearch()
        {
            return showSearch;
        }
        public virtual void setShowSearch(bool value)
        {
            showSearch = value;
        }

        public virtual bool getShowHintsDisplayOption()
        {
            return showHintsDisplayOption;
        }
        public virtual void setShowHintsDisplayOption(bool value)
        {
            showHintsDisplayOption = value;
        }

        public virtual bool getShowHints()
        {
            return showHints;
        }
        public virtual void setShowHints(bool value)
        {
            showHints = value;
        }

        public virtual String getRememberFolderCheckedStr()
        {
            return Markup.checkedStr(rememberFolder);
        }

        public virtual String getShowSearchCheckedStr()
        {
            return Markup.checkedStr(showSearch);
        }

        public virtual String getShowHintsCheckedStr()
        {
            return Markup.checkedStr(showHints);
        }

        /// <summary>
        /// AUTO is also marked when layoutType is null, so a null passed to setLayoutType still
        /// leaves one entry selected. NORMAL and COMPACT are matched exactly.
        /// </summary>
        public virtual String getLayoutAutoSelectedStr()
        {
            return Markup.selectedStr(layoutType == LayoutType.AUTO || layoutType == null);
        }

        public virtual String getLayoutNormalSelectedStr()
        {
            return Markup.selectedStr(layoutType == LayoutType.NORMAL);
        }

        public virtual String getLayoutCompactSelectedStr()
        {
            return Markup.selectedStr(layoutType == LayoutType.COMPACT);
        }

        public virtual bool getShowLanguageOptions()
        {
            return showLanguageOptions;
        }
        public virtual void setShowLanguageOptions(bool value)
        {
            showLanguageOptions = value;
        }

        public virtual LanguagePack[] getLanguages()
        {
            return languages;
        }
        public virtual void setLanguages(LanguagePack[] langs)
        {
            languages = langs;
        }

        /// <summary>
        /// A null array counts as zero, so callers can loop up to this count without a null check,
        /// although getLanguages itself can still return null.
        /// </summary>
        public virtual int getNumLanguages()
        {
            return ((languages == null)? 0 : languages.Length);
        }

        public virtual LanguagePack getSelectedLanguage()
        {
            return selectedLanguage;
        }
        public virtual void setSelectedLanguage(LanguagePack lang)
        {
            selectedLanguage = lang;
        }

        /// <summary>
        /// Compares with selectedLanguage.Equals(p), so when no language is selected nothing is
        /// marked. With languages A and B and B selected, only B's entry is marked.
        /// </summary>
        public virtual String getLanguageSelectedStr(LanguagePack p)
        {
            bool isSel = false;
            if (selectedLanguage != null && selectedLanguage.Equals(p))
            {
                isSel = true;
            }
            return Markup.selectedStr(isSel);
        }

        /// <summary>
        /// By default the remember-folder, search and hints options are shown with their values
        /// off, the layout and language choices are hidden, and the layout starts at AUTO.
        /// </summary>
        public DisplaySettingsPageControl()
        {
            showRememberFolderOption = true;
            rememberFolder = false;

            showLayoutSelection = false;
            layoutType = LayoutType.AUTO;

            showLanguageOptions = false;
            selectedLanguage = null;
            languages = null;

            showSearchDisplayOption = true;
            showSearch = false;
            showHintsDisplayOption = true;
            showHints = false;
        }
    }
}
