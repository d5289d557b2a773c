/*
 * Reads every workspace control setting once, in the constructor, from the ConfigurationValues it
 * is given, and keeps each in a field that its getter returns unchanged. Nothing is re-read or
 * changed afterwards. Both reconnect settings go through one static helper, so an unrecognized
 * value in either makes the constructor throw a ConfigurationException naming that setting,
 * instead of failing later when it is used.
 */
using System;
using com.obrotro.wi.types;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// Workspace control (reconnecting to sessions and logging them off): WorkspaceControl
	/// (Off), ReconnectAtLogin and ReconnectButton (None, Disconnected or DisconnectedAndActive;
	/// DisconnectedAndActive by default), LogoffApplications (On), and whether users may change
	/// each: AllowCustomizeReconnectAtLogin, AllowCustomizeReconnectButton, AllowCustomizeLogOff
	/// (all Off).
	/// </summary>
	public class WorkspaceControlConfiguration
	{
		private bool enabled;
		private ReconnectOption reconnectAtLogin;
		private ReconnectOption reconnectButton;
		private bool logoffApplications;
		private bool allowCustomizeReconnectAtLogin;
		private bool allowCustomizeReconnectButton;
		private bool allowCustomizeLogOff;

		public WorkspaceControlConfiguration(ConfigurationValues values)
		{
			enabled = values.getBoolean("WorkspaceControl", false);
			// ReconnectAtLogin and ReconnectButton share one parser and one default, so they
			// accept the same values.
			reconnectAtLogin = readOption(values, "ReconnectAtLogin");
			reconnectButton = readOption(values, "ReconnectButton");
			logoffApplications = values.getBoolean("LogoffApplications", true);
			allowCustomizeReconnectAtLogin = values.getBoolean("AllowCustomizeReconnectAtLogin", false);
			allowCustomizeReconnectButton = values.getBoolean("AllowCustomizeReconnectButton", false);
			allowCustomizeLogOff = values.getBoolean("AllowCustomizeLogOff", false);
		}

		private static ReconnectOption readOption(ConfigurationValues values, String name)
		{
			// An absent setting falls back to DisconnectedAndActive. A text that fromString does
			// not recognize gives null, which becomes a ConfigurationException, so a constructed
			// object never holds a null option.
			ReconnectOption option = ReconnectOption.fromString(values.getString(name, "DisconnectedAndActive"));
			if (option == null)
			{
				throw new ConfigurationException("InvalidConfigurationValue", new Object[] { name });
			}
			return option;
		}

		public virtual bool getEnabled()
		{
			return enabled;
		}

		public virtual ReconnectOption getReconnectAtLogin()
		{
			return reconnectAtLogin;
		}

		public virtual ReconnectOption getReconnectButton()
		{
			return reconnectButton;
		}

		public virtual bool getLogoffApplications()
		{
			return logoffApplications;
		}

		public virtual bool getAllowCustomizeReconnectAtLogin()
		{
			return allowCustomizeReconnectAtLogin;
		}

		public virtual bool getAllowCustomizeReconnectButton()
		{
			return allowCustomizeReconnectButton;
		}

		public virtual bool getAllowCustomizeLogOff()
		{
			return allowCustomizeLogOff;
		}
	}
}
