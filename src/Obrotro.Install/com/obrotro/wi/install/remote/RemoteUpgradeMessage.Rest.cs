using System;

namespace com.obrotro.wi.install.remote
{
	public partial class RemoteUpgradeMessage
	{
		/// <summary> One line per site location in the list, or the "none listed" text when the
		/// list is empty.
		/// </summary>
		private static String[] convertToSiteArray(java.util.List sites, ActionEnvironment actEnv)
		{
			if (sites.isEmpty())
			{
				return new String[] { actEnv.getLocalizedString(REMOTE_SITES_NONE_LISTED) };
			}
			String[] lines = new String[sites.size()];
			for (int i = 0; i < lines.Length; i++)
			{
				lines[i] = sites.get(i).ToString();
			}
			return lines;
		}
	}
}
