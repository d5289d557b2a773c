using System;

namespace com.obrotro.wi.install.@file
{
	public partial class BootstrapConfUpgrade
	{
		/// <summary>
		/// Writes the bootstrap.conf of an older site (srcPath) to destPath in the form of the new
		/// template, keeping its settings; a federated site becomes a 3rdParty one.
		/// </summary>
		/// <exception cref="SiteLibException">IO_ERROR if the old file cannot be read,
		/// CONF_UPGRADE_FAILED if the new one cannot be written</exception>
		public static void upgradeBootstrapConf(String srcPath, String destPath, String templatePath)
		{
			BootstrapConfiguration config = new BootstrapConfiguration(srcPath);
			updateSettings(config);
			try
			{
				writeConfiguration(config, destPath, templatePath);
			}
			catch (java.io.IOException e)
			{
				throw new NTSiteLibException(NTSiteLibException.CONF_UPGRADE_FAILED, destPath + ": " + e.getMessage());
			}
		}
	}
}
