using System;
using System.IO;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// Reads the site's WebInterface.conf and gives its configuration, read again whenever the
	/// file changes. The file is UTF-8, one name=value setting a line; lines starting with "#"
	/// and lines without "=" are skipped, and only the first "=" splits a line.
	/// </summary>
	public class ConfigurationProvider
	{
		private String confFilePath;
		private String siteBaseURL;
		private String siteApplicationPath;
		private WIConfiguration configuration;
		private DateTime configurationTime;
		private ConfigurationException lastError;

		public ConfigurationProvider(String confFilePath)
		{
			if (confFilePath == null)
			{
				throw new java.lang.IllegalArgumentException("The configuration file path cannot be null");
			}
			this.confFilePath = confFilePath;
		}

		/// <summary> Records the site the configuration is asked for from: its base URL and path.</summary>
		public virtual void setSiteInfo(String baseURL, String applicationPath)
		{
			siteBaseURL = baseURL;
			siteApplicationPath = applicationPath;
		}

		/// <summary>
		/// The configuration of the file as it is now; null when the file is missing or cannot
		/// be used (getLastError then says why).
		/// </summary>
		public virtual WIConfiguration getWIConfiguration()
		{
			lock (this)
			{
				if (!File.Exists(confFilePath))
				{
					configuration = null;
					lastError = new ConfigurationException("ConfigurationFileMissing", new Object[] { confFilePath });
					return null;
				}
				DateTime time = File.GetLastWriteTimeUtc(confFilePath);
				if (configuration == null || time != configurationTime)
				{
					try
					{
						configuration = new Configuration(readProperties(confFilePath));
						lastError = null;
					}
					catch (ConfigurationException e)
					{
						configuration = null;
						lastError = e;
					}
					configurationTime = time;
				}
				return configuration;
			}
		}

		/// <summary> Why the last read gave no configuration; null after a good read.</summary>
		public virtual ConfigurationException getLastError()
		{
			return lastError;
		}

		/// <summary> The settings of a configuration file, by name; a repeated name keeps its last value.</summary>
		public static java.util.Map readProperties(String path)
		{
			java.util.Map properties = new java.util.HashMap();
			foreach (String line in File.ReadAllLines(path, System.Text.Encoding.UTF8))
			{
				int split = line.IndexOf('=');
				if (line.TrimStart().StartsWith("#") || split < 0)
				{
					continue;
				}
				properties.put(line.Substring(0, split).Trim(), line.Substring(split + 1).Trim());
			}
			return properties;
		}
	}
}
