using System;
using com.obrotro.wing.types;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// One tab of the resource list: its name, the folder it opens at, and the kinds of
	/// resource it shows and hides. ALL_RESOURCES is the tab of everything. Custom tabs come from
	/// the settings AppTab.name=Folder:\path,Allowed:n,Disallowed:n (the flags as numbers) and
	/// take their titles from the localised-text settings AppTabname.
	/// </summary>
	public class ApplistTabConfig
	{
		public static readonly ApplistTabConfig ALL_RESOURCES = new ApplistTabConfig("AllResources", "\\", null, null, false);

		private String uniqueName;
		private String homeFolder;
		private FolderResourceTypeFlags allowedResources;
		private FolderResourceTypeFlags disallowedResources;
		private bool custom;

		public ApplistTabConfig(String uniqueName, String homeFolder, FolderResourceTypeFlags allowedResources, FolderResourceTypeFlags disallowedResources, bool custom)
		{
			this.uniqueName = uniqueName;
			this.homeFolder = homeFolder;
			this.allowedResources = allowedResources;
			this.disallowedResources = disallowedResources;
			this.custom = custom;
		}

		public virtual String getUniqueName()
		{
			return uniqueName;
		}

		public virtual String getHomeFolder()
		{
			return homeFolder;
		}

		/// <summary> The kinds of resource shown; null for all.</summary>
		public virtual FolderResourceTypeFlags getAllowedResources()
		{
			return allowedResources;
		}

		/// <summary> The kinds of resource hidden; null for none.</summary>
		public virtual FolderResourceTypeFlags getDisallowedResources()
		{
			return disallowedResources;
		}

		public virtual bool isCustom()
		{
			return custom;
		}
	}
}
