/*
 * Page model for the application list, mostly public fields that the caller fills in.
 * setupResourceNameTruncation reads the name length limits from configuration and must run before
 * getTruncatedName. Until it runs the limits are 0, so the maxChars > 0 test leaves every name
 * untruncated. The tab methods scan tabSet for the first selected header.
 */
using System;

using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils;
using com.obrotro.wing.webpn;
using com.obrotro.wi.types;

namespace com.obrotro.wi.controls
{
    public class ApplistPageControl : PageControl
    {
        public bool bShowDescInToolTip;
        public ResourceControl[] resources;
        public ResourceGroupControl[] resourceGroups;
        public FolderInfo[] folders;
        public int appIconSize;
        public String folderIconPath;
        public java.util.Set allowedViewStyles;
        public ApplicationView currentViewStyle;
        public bool showChangeView;
        public bool showLowGraphicsChangeView;
        public java.util.Set allowedCompactViewStyles;
        public CompactApplicationView currentCompactViewStyle;
        public String messageKey;
        public String treeViewInitialFolder;
        public bool showRefresh;
        private AppListTabHeaderControl[] tabSet;
        public SearchResultsControl searchControl;
        public bool lowGraphics;
        public String hintText;
        public bool showHint;
        public bool showCloseHint;
        public String breadCrumbTrail;
        public String treeViewMarkup;
        public String lowGraphicsHeading;
        public String lowGraphicsParentFolderPath;
        public String lowGraphicsParentFolderName;

        /// <summary>
        /// Fallback limits passed to parsePositiveInteger for each view; the list view default of
        /// 9999 means list names are effectively never cut.
        /// </summary>
        private static int ICON_VIEW_DEFAULT_MAX_RESOURCE_NAME_LENGTH = 12;
        private static int LIST_VIEW_DEFAULT_MAX_RESOURCE_NAME_LENGTH = 9999;
        private static int LOW_GRAPHICS_ICON_VIEW_DEFAULT_MAX_RESOURCE_NAME_LENGTH = 60;
        /// <summary>
        /// These limits are zero until setupResourceNameTruncation runs.
        /// </summary>
        private int iconViewMaxResourceNameLength;
        private int listViewMaxResourceNameLength;
        private int lowGraphicsIconViewMaxResourceNameLength;

        public ApplistPageControl()
        {
            bShowDescInToolTip = false;
            resources = null;
            folders = null;
            appIconSize = 32;
            folderIconPath = null;
            // Starts empty, whereas the compact set below starts null.
            allowedViewStyles = new java.util.HashSet();
            showChangeView = true;
            showLowGraphicsChangeView = true;
            allowedCompactViewStyles = null;
            messageKey = null;
            treeViewInitialFolder = null;
            showRefresh = false;
            searchControl = new SearchResultsControl();
            lowGraphics = false;
            hintText = null;
            showHint = false;
            showCloseHint = false;
            breadCrumbTrail = null;
            treeViewMarkup = null;
            lowGraphicsHeading = null;
            lowGraphicsParentFolderPath = null;
            lowGraphicsParentFolderName = null;
        }

        public virtual void setupResourceNameTruncation(WIContext wiContext)
        {
            // The three configuration keys match the three limits: icon view, list view and
            // low-graphics icon view.
            iconViewMaxResourceNameLength = ApplistUtils.parsePositiveInteger(wiContext.getString("IconViewMaxResourceNameLength"), ICON_VIEW_DEFAULT_MAX_RESOURCE_NAME_LENGTH);
            listViewMaxResourceNameLength = ApplistUtils.parsePositiveInteger(wiContext.getString("ListViewMaxResourceNameLength"), LIST_VIEW_DEFAULT_MAX_RESOURCE_NAME_LENGTH);
            lowGraphicsIconViewMaxResourceNameLength = ApplistUtils.parsePositiveInteger(wiContext.getString("LGIconViewMaxResourceNameLength"), LOW_GRAPHICS_ICON_VIEW_DEFAULT_MAX_RESOURCE_NAME_LENGTH);
        }

        public virtual int getNumFolders()
        {
            // folders must be set first; a null array throws here. The same applies to resources
            // below.
            return folders.Length;
        }

        public virtual int getNumResources()
        {
            return resources.Length;
        }

        public virtual int getNumResourceGroups()
        {
            // Unlike the two counts above, a null group array counts as 0.
            return (resourceGroups != null) ? resourceGroups.Length : 0;
        }

        public virtual bool getSearchTabSelected()
        {
            return isTabSelected("Search");
        }

        /// <summary>
        /// Check whether the tab with given tabName is selected
        /// </summary>
        /// <param name="tabName">The tab name to check</param>
        /// <returns>true if the tab is selected, or false otherwise</returns>
        public virtual bool isTabSelected(String tabName)
        {
            // Null or empty names are rejected first, so "" never matches the "" that
            // getSelectedTabId returns when no tab is selected.
            bool result = false;
            if ((tabName != null) && (tabName.Length > 0))
            {
                result = tabName.Equals(getSelectedTabId());
            }
            return result;
        }

        /// <summary>
        /// Returns the id of the first non-null selected header, or "" when there are no tabs or
        /// none is selected; the returned id can itself be null.
        /// </summary>
        public virtual String getSelectedTabId()
        {
            String result;
            if (tabSet == null)
            {
                result = "";
            }
            else
            {
                for (int i = 0; i < tabSet.Length; i++)
                {
                    AppListTabHeaderControl header = tabSet[i];
                    if (header != null && header.isSelected())
                    {
                        result = header.getId();
                        // Returning early means that if several headers are marked selected, the
                        // earliest one wins.
                        return result;
                    }
                }
                result = "";
            }
            return result;
        }

        public virtual void setTabs(AppListTabHeaderControl[] value)
        {
            tabSet = value;
        }

        public virtual AppListTabHeaderControl[] getTabs()
        {
            return tabSet;
        }

        public virtual int getNumTabs()
        {
            // tabSet must be set first; a null array throws here.
            return tabSet.Length;
        }

        public virtual String getTruncatedName(String appName)
        {
            // -1 means no limit; it stays -1 in any view style not matched below.
            int maxChars = -1; //Infinity

            // Low-graphics mode truncates only in the compact ICONS view. The full view truncates
            // in LIST, ICONS and GROUPS, and GROUPS reuses the icon limit.
            if (lowGraphics)
            {
                // For low graphics mode we only truncate in icon view.
                if (currentCompactViewStyle == CompactApplicationView.ICONS)
                {
                    maxChars = lowGraphicsIconViewMaxResourceNameLength;
                }
            }
            else
            {
                if (currentViewStyle == ApplicationView.LIST)
                {
                    maxChars = listViewMaxResourceNameLength;
                }
                else if (currentViewStyle == ApplicationView.ICONS)
                {
                    maxChars = iconViewMaxResourceNameLength;
                }
                else if (currentViewStyle == ApplicationView.GROUPS)
                {
                    maxChars = iconViewMaxResourceNameLength;
                }
            }

            String result;

            // For example, with an icon limit of 12, "Spreadsheet Editor" (18 characters) becomes
            // "Spreadsheet ..." (the first 12 characters plus "..."), so the result can be 3
            // characters longer than the limit. appName must not be null.
            if (maxChars > 0 && appName.Length > maxChars)
            {
                result = appName.Substring(0, (maxChars) - (0)) + "...";
            }
            else
            {
                result = appName;
            }

            return result;
        }
    }
}
