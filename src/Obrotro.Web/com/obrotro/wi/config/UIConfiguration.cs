/*
 * Turns the site's look-and-feel settings into typed values for the pages. The constructor parses
 * each named-value setting through the types' fromString, and check turns any null result into a
 * ConfigurationException naming the setting, so one bad value makes the whole object fail to
 * build. The view-style lists and AppTabs are parsed once into sets and a tab array. The On/Off
 * getters instead read the stored ConfigurationValues on each call and fall back to their
 * defaults, so they never throw.
 */
using System;
using com.obrotro.wi.types;
using com.obrotro.wing.types;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// The look of the site. UserInterfaceBranding (Applications or Desktops), UserInterfaceMode
	/// (Advanced or Simple), LayoutType (Auto, Normal or Compact) with AllowCustomizeLayout (On),
	/// ViewStyles (Icons,Details,List,Tree,Groups) with DefaultViewStyle (Icons), CompactViewStyles
	/// (Icons,List) with DefaultCompactViewStyle (Icons), ShowSearch, ShowHints, ShowRefresh and
	/// PersistFolderLocation (all On) with AllowCustomizeShowSearch, AllowCustomizeShowHints and
	/// AllowCustomizePersistFolderLocation (On), ErrorCallbackURL, and AppTabs, the resource tabs
	/// in order (AllResources, or names of AppTab.name settings).
	/// </summary>
	public class UIConfiguration
	{
		/// <summary> The base of the site's versioned web resources (images), from a page.</summary>
		public const String WEB_BASE = "../media/";

		private ConfigurationValues values;
		private UserInterfaceBranding uiBranding;
		private LayoutMode siteLayoutMode;
		private LayoutType layoutType;
		/// <summary>
		/// A set, so a style listed twice in ViewStyles is kept once.
		/// </summary>
		private java.util.Set viewStyles = new java.util.HashSet();
		private ApplicationView defaultViewStyle;
		private java.util.Set compactViewStyles = new java.util.HashSet();
		private CompactApplicationView defaultCompactViewStyle;
		private ApplistTabConfig[] accessPointTabs;

		public UIConfiguration(ConfigurationValues values)
		{
			this.values = values;
			uiBranding = check(UserInterfaceBranding.fromString(values.getString("UserInterfaceBranding", "Applications")), "UserInterfaceBranding");
			siteLayoutMode = check(LayoutMode.fromString(values.getString("UserInterfaceMode", "Advanced")), "UserInterfaceMode");
			layoutType = check(LayoutType.fromString(values.getString("LayoutType", "Auto")), "LayoutType");
			// An empty ViewStyles gives the default list, since getString returns null for an
			// empty value; a value of only commas gives an empty set.
			java.util.Iterator it = ConfigurationValues.splitList(values.getString("ViewStyles", "Icons,Details,List,Tree,Groups")).iterator();
			while (it.hasNext())
			{
				viewStyles.add(check(ApplicationView.fromString((String)it.next()), "ViewStyles"));
			}
			defaultViewStyle = check(ApplicationView.fromString(values.getString("DefaultViewStyle", "Icons")), "DefaultViewStyle");
			it = ConfigurationValues.splitList(values.getString("CompactViewStyles", "Icons,List")).iterator();
			while (it.hasNext())
			{
				compactViewStyles.add(check(CompactApplicationView.fromString((String)it.next()), "CompactViewStyles"));
			}
			defaultCompactViewStyle = check(CompactApplicationView.fromString(values.getString("DefaultCompactViewStyle", "Icons")), "DefaultCompactViewStyle");
			// Tabs are read last, so any bad setting read earlier fails construction before
			// AppTabs is looked at.
			accessPointTabs = readTabs(values);
		}

		/// <summary>
		/// Shared validation for every parsed setting: a null from fromString means the text named
		/// no known value, and the exception carries the setting's name.
		/// </summary>
		private static T check<T>(T value, String setting) where T : class
		{
			if (value == null)
			{
				throw new ConfigurationException("InvalidConfigurationValue", new Object[] { setting });
			}
			return value;
		}

		private static ApplistTabConfig[] readTabs(ConfigurationValues values)
		{
			// Example: AppTabs = "AllResources, Docs" gives two tabs, the shared ALL_RESOURCES tab
			// and one built from the AppTab.Docs setting; the order here is the order of the tabs.
			java.util.List names = ConfigurationValues.splitList(values.getString("AppTabs", "AllResources"));
			ApplistTabConfig[] tabs = new ApplistTabConfig[names.size()];
			for (int i = 0; i < tabs.Length; i++)
			{
				String name = (String)names.get(i);
				// Matched ignoring case against the name ALL_RESOURCES gives, so that tab needs no
				// AppTab setting of its own.
				if (name.Equals(ApplistTabConfig.ALL_RESOURCES.getUniqueName(), StringComparison.OrdinalIgnoreCase))
				{
					tabs[i] = ApplistTabConfig.ALL_RESOURCES;
					continue;
				}
				// A tab named in AppTabs with no AppTab.name setting, or an empty one, fails the
				// whole configuration under the AppTabs name.
				String setting = values.getString("AppTab." + name);
				if (setting == null)
				{
					throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "AppTabs" });
				}
				// splitParts lowercases the part names, so "Folder:\Work, Allowed:3" yields folder
				// "\Work" and allowed flags 3; with no folder part the tab uses "\".
				java.util.Map parts = ConfigurationValues.splitParts(setting);
				String folder = (String)parts.get("folder");
				tabs[i] = new ApplistTabConfig(name, folder == null ? "\\" : folder, readFlags((String)parts.get("allowed")), readFlags((String)parts.get("disallowed")), true);
			}
			return tabs;
		}

		private static FolderResourceTypeFlags readFlags(String value)
		{
			int flags;
			// A missing or non-numeric value gives null flags rather than an error.
			return (value != null && int.TryParse(value, out flags)) ? new FolderResourceTypeFlags(flags) : null;
		}

		public virtual UserInterfaceBranding getUIBranding()
		{
			return uiBranding;
		}

		public virtual LayoutMode getSiteLayoutMode()
		{
			return siteLayoutMode;
		}

		public virtual LayoutType getLayoutType()
		{
			return layoutType;
		}

		/// <summary>
		/// Read on each call, so an unrecognised word gives the default true instead of failing.
		/// </summary>
		public virtual bool getAllowCustomizeLayout()
		{
			return values.getBoolean("AllowCustomizeLayout", true);
		}

		/// <summary> The full layout's view styles allowed, as ApplicationView.</summary>
		public virtual java.util.Set getViewStyles()
		{
			return viewStyles;
		}

		public virtual ApplicationView getDefaultViewStyle()
		{
			return defaultViewStyle;
		}

		/// <summary> The compact layout's view styles allowed, as CompactApplicationView.</summary>
		public virtual java.util.Set getCompactViewStyles()
		{
			return compactViewStyles;
		}

		public virtual CompactApplicationView getDefaultCompactViewStyle()
		{
			return defaultCompactViewStyle;
		}

		public virtual bool getShowSearch()
		{
			return values.getBoolean("ShowSearch", true);
		}

		public virtual bool getAllowCustomizeShowSearch()
		{
			return values.getBoolean("AllowCustomizeShowSearch", true);
		}

		public virtual bool getShowHints()
		{
			return values.getBoolean("ShowHints", true);
		}

		public virtual bool getAllowCustomizeShowHints()
		{
			return values.getBoolean("AllowCustomizeShowHints", true);
		}

		public virtual bool getPersistFolderLocation()
		{
			return values.getBoolean("PersistFolderLocation", true);
		}

		public virtual bool getAllowCustomizePersistFolderLocation()
		{
			return values.getBoolean("AllowCustomizePersistFolderLocation", true);
		}

		public virtual bool getShowRefresh()
		{
			return values.getBoolean("ShowRefresh", true);
		}

		public virtual String getErrorCallbackURL()
		{
			return values.getString("ErrorCallbackURL");
		}

		/// <summary>
		/// The array itself is returned, so a caller that changes its entries changes the tabs
		/// every later caller sees.
		/// </summary>
		public virtual ApplistTabConfig[] getAccessPointTabs()
		{
			return accessPointTabs;
		}
	}
}
