using System;
using com.obrotro.wi.config;

namespace com.obrotro.wi
{
	/// <summary>
	/// Which user settings the site lets users change. The launch settings (window size,
	/// colour, audio, printers, keys, bandwidth, COM ports, special folders, seamless windows,
	/// the client) need AllowCustomizeSettings and their own AllowCustomize setting; the display,
	/// workspace-control, logon and Java package settings their own; the locale, logon method,
	/// domain, view styles and current tab are always the user's.
	/// </summary>
	public class UserPreferencesFilter
	{
		private java.util.Set customizable = new java.util.HashSet();

		public UserPreferencesFilter(WIConfiguration config)
		{
			bool settings = config.getAllowCustomizeSettings();
			ClientConnectionConfiguration connection = config.getClientConnectionConfiguration();
			UIConfiguration ui = config.getUIConfiguration();
			WorkspaceControlConfiguration workspace = config.getWorkspaceControlConfiguration();

			allow("AppDisplaySize", settings && connection.getAllowCustomizeWinSize());
			allow("UseSeamless", settings && connection.getAllowCustomizeWinSize());
			allow("ColorDepth", settings && connection.getAllowCustomizeWinColor());
			allow("AudioQuality", settings && connection.getAllowCustomizeAudio());
			allow("PrinterEnabled", settings && connection.getAllowCustomizePrinterMapping());
			allow("KeyPassthrough", settings && connection.getAllowCustomizeKeyPassthrough());
			allow("Bandwidth", settings && connection.getAllowCustomizeBandwidth());
			allow("VirtualCOMPortEnabled", settings && connection.getAllowCustomizeVirtualCOM());
			allow("SpecialFolderRedirectionEnabled", settings && connection.getAllowCustomizeSpecialFolderRedirection());
			allow("ClientType", settings);
			allow("ForcedClient", settings);

			allow("LayoutType", ui.getAllowCustomizeLayout());
			allow("ShowSearch", ui.getAllowCustomizeShowSearch());
			allow("ShowHints", ui.getAllowCustomizeShowHints());
			allow("RememberFolder", ui.getAllowCustomizePersistFolderLocation());
			allow("CurrentFolders", ui.getAllowCustomizePersistFolderLocation());

			allow("ReconnectAtLoginAction", workspace.getAllowCustomizeReconnectAtLogin());
			allow("ReconnectButtonAction", workspace.getAllowCustomizeReconnectButton());
			allow("LogoffApps", workspace.getAllowCustomizeLogOff());

			allow("UseSilentAuth", config.getAuthenticationConfiguration().getAllowCustomizeAutoLogin());
			allow("JavaClientPackages", config.getClientDeploymentConfiguration().getAllowCustomizeJavaPackages());

			allow("Locale", true);
			allow("AuthMethod", true);
			allow("LoginDomainPreference", true);
			allow("CompactViewStyle", true);
			allow("ViewStyles", true);
			allow("CurrentTab", true);
		}

		private void allow(String setting, bool allowed)
		{
			if (allowed)
			{
				customizable.add(setting);
			}
		}

		/// <summary> Whether users may change the named setting (a UserPreferences setting name).</summary>
		public virtual bool isCustomizable(String setting)
		{
			return customizable.contains(setting);
		}
	}
}
