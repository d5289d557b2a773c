using System;
using java.util;

namespace com.obrotro.wi.install.file
{
public partial class WIConfUpgrade
{
	/// <summary>
	/// Builds the configuration of the new version from an older WebInterface.conf: every
	/// setting is kept, under its new name where newClientConfigKey renames it.
	/// </summary>
	public static WIConfiguration upgradeWIConf(WIConfiguration oldConfiguration)
	{
		WIConfiguration newConfiguration = new WIConfiguration();
		Iterator names = oldConfiguration.getPropertyNames();
		while (names.hasNext())
		{
			String name = (String) names.next();
			String newName = (String) newClientConfigKey.get(name);
			newConfiguration.setPropertyValue(newName != null ? newName : name, oldConfiguration.getPropertyValue(name));
		}
		return newConfiguration;
	}
}
}
