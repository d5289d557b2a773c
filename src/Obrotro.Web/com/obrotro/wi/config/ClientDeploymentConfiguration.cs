using System;
using com.obrotro.wi.config.client;
using com.obrotro.wi.types;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// Which clients launch resources and how users get them. LaunchClients lists the clients
	/// offered (Ica-Local, Ica-Java, Rdp-Embedded; Ica-Local by default), DefaultClient the one
	/// used first (the first offered), AllowCustomizeJavaClientPackages (Off) with
	/// JavaClientPackages, ShowClientInstallCaption (Auto, Quiet or Off), EnableClientDetectionWizard
	/// (On), JavaFallbackMode (None, Auto or Manual; None), UpgradeClientsAtLogin (Off), and the
	/// client packages ClientIcaWin32, ClientIcaWin64, ClientIcaWinCE, ClientIcaMac, ClientIcaJava
	/// and ClientStreamingWin32.
	/// </summary>
	public class ClientDeploymentConfiguration
	{
		private java.util.List enabledClients = new java.util.ArrayList();
		private MPSClientType defaultClient;
		private bool allowCustomizeJavaPackages;
		private JavaClientConfig javaClientConfig;
		private InstallCaptionState showInstallCaption;
		private bool enableClientWizardAuto;
		private JavaFallbackMode javaFallbackMode;
		private bool upgradeClientsAtLogin;
		private java.util.Map clientPackageConfigs = new java.util.HashMap();

		public ClientDeploymentConfiguration(ConfigurationValues values)
		{
			java.util.Iterator it = ConfigurationValues.splitList(values.getString("LaunchClients", "Ica-Local")).iterator();
			while (it.hasNext())
			{
				MPSClientType client = MPSClientType.fromString((String)it.next());
				if (client == null)
				{
					throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "LaunchClients" });
				}
				enabledClients.add(client);
			}
			String defaultName = values.getString("DefaultClient");
			defaultClient = (defaultName != null) ? MPSClientType.fromString(defaultName) : (enabledClients.size() > 0 ? (MPSClientType)enabledClients.get(0) : null);
			if (defaultName != null && defaultClient == null)
			{
				throw new ConfigurationException("InvalidConfigurationValue", new Object[] { "DefaultClient" });
			}
			allowCustomizeJavaPackages = values.getBoolean("AllowCustomizeJavaClientPackages", false);
			javaClientConfig = new JavaClientConfig(values);
			showInstallCaption = readEnum(InstallCaptionState.fromString(values.getString("ShowClientInstallCaption", "Auto")), "ShowClientInstallCaption");
			enableClientWizardAuto = values.getBoolean("EnableClientDetectionWizard", true);
			javaFallbackMode = readEnum(JavaFallbackMode.fromString(values.getString("JavaFallbackMode", "None")), "JavaFallbackMode");
			upgradeClientsAtLogin = values.getBoolean("UpgradeClientsAtLogin", false);

			addPackage(values, "ClientIcaWin32", ClientPlatform.WIN32);
			addPackage(values, "ClientIcaWin64", ClientPlatform.WIN64);
			addPackage(values, "ClientIcaWinCE", ClientPlatform.WINCE);
			addPackage(values, "ClientIcaMac", ClientPlatform.MAC);
			addPackage(values, "ClientIcaJava", ClientPlatform.JAVA);
			addPackage(values, "ClientStreamingWin32", ClientPlatform.STREAMING_WIN32);
		}

		private static T readEnum<T>(T value, String setting) where T : class
		{
			if (value == null)
			{
				throw new ConfigurationException("InvalidConfigurationValue", new Object[] { setting });
			}
			return value;
		}

		private void addPackage(ConfigurationValues values, String setting, ClientPlatform platform)
		{
			String value = values.getString(setting);
			if (value != null)
			{
				clientPackageConfigs.put(platform, new ClientPackageConfig(setting, value));
			}
		}

		/// <summary> The clients offered, as MPSClientType, in the order of LaunchClients.</summary>
		public virtual java.util.List getEnabledClients()
		{
			return enabledClients;
		}

		public virtual bool isEnabledClient(MPSClientType client)
		{
			return enabledClients.contains(client);
		}

		public virtual MPSClientType getDefaultClient()
		{
			return defaultClient;
		}

		public virtual bool getAllowCustomizeJavaPackages()
		{
			return allowCustomizeJavaPackages;
		}

		public virtual JavaClientConfig getJavaClientConfig()
		{
			return javaClientConfig;
		}

		public virtual InstallCaptionState getShowInstallCaption()
		{
			return showInstallCaption;
		}

		public virtual bool getEnableClientWizardAuto()
		{
			return enableClientWizardAuto;
		}

		public virtual JavaFallbackMode getJavaFallbackMode()
		{
			return javaFallbackMode;
		}

		public virtual bool isUpgradeClientsAtLogin()
		{
			return upgradeClientsAtLogin;
		}

		/// <summary> The package settings for the platform; null when there are none.</summary>
		public virtual ClientPackageConfig getClientPackageConfig(ClientPlatform platform)
		{
			return (ClientPackageConfig)clientPackageConfigs.get(platform);
		}

		/// <summary> The package settings by ClientPlatform.</summary>
		public virtual java.util.Map getClientPackageConfigs()
		{
			return clientPackageConfigs;
		}
	}
}
