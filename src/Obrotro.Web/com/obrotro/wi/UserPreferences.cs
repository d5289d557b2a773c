/*
 * Keeps one user's settings as typed values in a map keyed by setting name, where an absent entry
 * means the setting is unset. getDefaults and the configuration constructor build the lower
 * layers. overriddenBy stacks a higher layer on top, and restrictedBy puts back a lower layer's
 * value for each setting users may not change. saveTo turns each value into a string through
 * format, and the state-map constructor reads it back through parse, so the two must agree for
 * every setting. updateAccessPrefs hands the launch-related settings to the engine's access
 * preferences.
 */
using System;
using com.obrotro.wi.config;
using com.obrotro.wi.types;
using com.obrotro.wing;
using com.obrotro.wing.types;
using com.obrotro.wing.util;

namespace com.obrotro.wi
{
	/// <summary>
	/// A user's settings. Each setting may be unset (null); preferences are layered: the
	/// built-in defaults, overridden by the site's settings, overridden by the user's own, then
	/// restricted to what the site lets users change. They are kept in the user's state maps
	/// as strings, one entry per setting under the setting's name (for example "Locale" or
	/// "AppDisplaySize").
	/// </summary>
	public class UserPreferences
	{
		/// <summary>
		/// Each name is both the key in values and the key in the state map; a setting missing from
		/// SETTINGS is never loaded, saved or carried by restrictedBy, because those loops walk
		/// SETTINGS only.
		/// </summary>
		private const String APP_DISPLAY_SIZE = "AppDisplaySize";
		private const String AUDIO_QUALITY = "AudioQuality";
		private const String AUTH_METHOD = "AuthMethod";
		private const String BANDWIDTH = "Bandwidth";
		private const String CLIENT_TYPE = "ClientType";
		private const String COLOR_DEPTH = "ColorDepth";
		private const String COMPACT_VIEW_STYLE = "CompactViewStyle";
		private const String CURRENT_FOLDERS = "CurrentFolders";
		private const String CURRENT_TAB = "CurrentTab";
		private const String FORCED_CLIENT = "ForcedClient";
		private const String JAVA_CLIENT_PACKAGES = "JavaClientPackages";
		private const String KEY_PASSTHROUGH = "KeyPassthrough";
		private const String LAYOUT_TYPE = "LayoutType";
		private const String LOCALE = "Locale";
		private const String LOGIN_DOMAIN_PREFERENCE = "LoginDomainPreference";
		private const String LOGOFF_APPS = "LogoffApps";
		private const String PRINTER_ENABLED = "PrinterEnabled";
		private const String RECONNECT_AT_LOGIN_ACTION = "ReconnectAtLoginAction";
		private const String RECONNECT_BUTTON_ACTION = "ReconnectButtonAction";
		private const String REMEMBER_FOLDER = "RememberFolder";
		private const String SHOW_HINTS = "ShowHints";
		private const String SHOW_SEARCH = "ShowSearch";
		private const String SPECIAL_FOLDER_REDIRECTION_ENABLED = "SpecialFolderRedirectionEnabled";
		private const String USE_SEAMLESS = "UseSeamless";
		private const String USE_SILENT_AUTH = "UseSilentAuth";
		private const String VIEW_STYLES = "ViewStyles";
		private const String VIRTUAL_COM_PORT_ENABLED = "VirtualCOMPortEnabled";

		/// <summary> The names of all the settings.</summary>
		public static readonly String[] SETTINGS = {
			APP_DISPLAY_SIZE, AUDIO_QUALITY, AUTH_METHOD, BANDWIDTH, CLIENT_TYPE, COLOR_DEPTH, COMPACT_VIEW_STYLE,
			CURRENT_FOLDERS, CURRENT_TAB, FORCED_CLIENT, JAVA_CLIENT_PACKAGES, KEY_PASSTHROUGH, LAYOUT_TYPE, LOCALE,
			LOGIN_DOMAIN_PREFERENCE, LOGOFF_APPS, PRINTER_ENABLED, RECONNECT_AT_LOGIN_ACTION, RECONNECT_BUTTON_ACTION,
			REMEMBER_FOLDER, SHOW_HINTS, SHOW_SEARCH, SPECIAL_FOLDER_REDIRECTION_ENABLED, USE_SEAMLESS, USE_SILENT_AUTH,
			VIEW_STYLES, VIRTUAL_COM_PORT_ENABLED };

		/// <summary> The set settings, by name.</summary>
		private java.util.Map values = new java.util.HashMap();

		/// <summary> No setting set.</summary>
		public UserPreferences()
		{
		}

		/// <summary> The settings stored in a state map (as saveTo writes them); unreadable entries are left unset.</summary>
		public UserPreferences(java.util.Map state)
		{
			// A null map gives preferences with nothing set, the same as the no-argument
			// constructor.
			if (state == null)
			{
				return;
			}
			foreach (String name in SETTINGS)
			{
				Object stored = state.get(name);
				// Entries that are not strings are skipped, so any other kind of value stored
				// under a setting's name leaves that setting unset.
				if (stored is String)
				{
					Object value = parse(name, (String)stored);
					// parse returns null for text it cannot read, for example "yes" for a Boolean
					// setting; keeping null out of values preserves the rule that every entry is a
					// set setting.
					if (value != null)
					{
						values.put(name, value);
					}
				}
			}
		}

		/// <summary> The settings the site's configuration gives.</summary>
		public UserPreferences(WIConfiguration config)
		{
			// Only layout, search, hints, folder memory, compact view, client type, Java packages,
			// the two reconnect actions, logoff and folder redirection come from the site;
			// everything else stays unset, so when the defaults are overridden by this, their
			// values remain.
			UIConfiguration ui = config.getUIConfiguration();
			setLayoutType(ui.getLayoutType());
			setShowSearch(new java.lang.Boolean(ui.getShowSearch()));
			setShowHints(new java.lang.Boolean(ui.getShowHints()));
			setRememberFolder(new java.lang.Boolean(ui.getPersistFolderLocation()));
			setCompactViewStyle(ui.getDefaultCompactViewStyle());
			ClientDeploymentConfiguration deployment = config.getClientDeploymentConfiguration();
			setClientType(deployment.getDefaultClient());
			// The selected packages are copied into a new set, so later changes to this preference
			// set and the configuration's list do not reach each other.
			java.util.Set packages = new java.util.HashSet();
			packages.addAll(deployment.getJavaClientConfig().getSelectedPackages());
			setJavaClientPackages(packages);
			WorkspaceControlConfiguration workspace = config.getWorkspaceControlConfiguration();
			setReconnectAtLoginAction(workspace.getReconnectAtLogin());
			setReconnectButtonAction(workspace.getReconnectButton());
			setLogoffApps(new java.lang.Boolean(workspace.getLogoffApplications()));
			setSpecialFolderRedirectionEnabled(new java.lang.Boolean(config.getClientConnectionConfiguration().getSpecialFolderRedirectionEnabled()));
		}

		/// <summary> The built-in defaults, beneath the site's settings.</summary>
		public static UserPreferences getDefaults()
		{
			// Eleven settings get built-in values; the rest, such as Locale or ColorDepth, stay
			// unset and so have no default.
			UserPreferences defaults = new UserPreferences();
			defaults.setLayoutType(LayoutType.AUTO);
			defaults.setClientType(MPSClientType.LOCAL_ICA);
			defaults.setForcedClient(java.lang.Boolean.FALSE);
			defaults.setShowSearch(java.lang.Boolean.TRUE);
			defaults.setShowHints(java.lang.Boolean.TRUE);
			defaults.setRememberFolder(java.lang.Boolean.TRUE);
			defaults.setUseSilentAuth(java.lang.Boolean.TRUE);
			defaults.setLogoffApps(java.lang.Boolean.TRUE);
			defaults.setReconnectAtLoginAction(ReconnectOption.DISCONNECTED_AND_ACTIVE);
			defaults.setReconnectButtonAction(ReconnectOption.DISCONNECTED_AND_ACTIVE);
			defaults.setCompactViewStyle(CompactApplicationView.ICONS);
			return defaults;
		}

		/// <summary> A copy of these settings with each setting that other sets taken from other.</summary>
		public virtual UserPreferences overriddenBy(UserPreferences other)
		{
			UserPreferences result = new UserPreferences();
			// Own entries go in first and other's second, so other wins on a clash; because values
			// never holds null, a setting other leaves unset cannot clear one set here. Example:
			// {ShowHints=True, Locale=en} overridden by {ShowHints=False} gives {ShowHints=False,
			// Locale=en}.
			result.values.putAll(values);
			if (other != null)
			{
				// The copy is shallow: the map and set values of CurrentFolders, ViewStyles and
				// JavaClientPackages are the same objects in both, so changing one in place
				// changes both.
				result.values.putAll(other.values);
			}
			return result;
		}

		/// <summary>
		/// A copy of these settings in which each setting the filter does not let users change
		/// is taken from fallback (unset where fallback has none).
		/// </summary>
		public virtual UserPreferences restrictedBy(UserPreferencesFilter filter, UserPreferences fallback)
		{
			UserPreferences result = new UserPreferences();
			// Walking SETTINGS rather than values lets a setting that is unset here still be
			// filled from fallback. Example: with Locale customizable and LayoutType not, Locale
			// comes from this and LayoutType from fallback, even if this had its own LayoutType.
			foreach (String name in SETTINGS)
			{
				Object value = filter.isCustomizable(name) ? values.get(name) : fallback.values.get(name);
				if (value != null)
				{
					result.values.put(name, value);
				}
			}
			return result;
		}

		/// <summary> Makes these settings the same as other's.</summary>
		public virtual void copyFrom(UserPreferences other)
		{
			// Clearing first makes every setting unset in other become unset here, which putAll
			// alone would not do.
			values.clear();
			values.putAll(other.values);
		}

		/// <summary> Writes the settings to a state map: set ones as strings, unset ones removed.</summary>
		public virtual void saveTo(java.util.Map state)
		{
			foreach (String name in SETTINGS)
			{
				Object value = values.get(name);
				if (value == null)
				{
					// Removing the entry stops a string from an earlier save from being read back
					// as a setting that has since been cleared; entries under names not in
					// SETTINGS are left untouched.
					state.remove(name);
				}
				else
				{
					state.put(name, format(name, value));
				}
			}
		}

		/// <summary> Applies the launch settings to the engine's access preferences.</summary>
		public virtual void updateAccessPrefs(AccessPrefs accessPrefs)
		{
			// Without access preferences there is nothing to update.
			if (accessPrefs == null)
			{
				return;
			}
			// Unset settings are passed on as null; only these ten launch settings are written,
			// and the page, folder and logon settings are not passed.
			accessPrefs.setAppDisplaySize(getAppDisplaySize());
			accessPrefs.setAudioQuality(getAudioQuality());
			accessPrefs.setColorDepth(getColorDepth());
			accessPrefs.setKeyPassthroughOption(getKeyPassthrough());
			accessPrefs.setSeamless(getUseSeamless());
			accessPrefs.setSpecialFolderRedirectionEnabled(getSpecialFolderRedirectionEnabled());
			accessPrefs.setBandwidthProfile(getBandwidth());
			accessPrefs.setPrinterEnabled(getPrinterEnabled());
			accessPrefs.setVirtualCOMPortEnabled(getVirtualCOMPortEnabled());
			accessPrefs.setLocale(getLocale());
		}

		private static String format(String name, Object value)
		{
			switch (name)
			{
				// Colour depth is stored in its ICA number form, which is the form
				// ColorDepth.fromICAString in parse reads.
				case COLOR_DEPTH:
					return java.lang.Integer.toString(((ColorDepth)value).toICA());
				case LOCALE:
					return Locales.toString((java.util.Locale)value);
				case CURRENT_FOLDERS:
				case VIEW_STYLES:
				{
					// Tab names and values are URI-escaped so that a ';' or ':' inside them cannot
					// be taken for a separator; for example, the map {Main: "A;B"} is written
					// "Main:A%3BB".
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					java.util.Map map = (java.util.Map)value;
					java.util.Iterator it = map.keySet().iterator();
					while (it.hasNext())
					{
						Object key = it.next();
						if (sb.Length > 0)
						{
							sb.Append(';');
						}
						sb.Append(Uri.EscapeDataString(key.ToString())).Append(':').Append(Uri.EscapeDataString(map.get(key).ToString()));
					}
					return sb.ToString();
				}
				case JAVA_CLIENT_PACKAGES:
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					java.util.Iterator it = ((java.util.Set)value).iterator();
					while (it.hasNext())
					{
						if (sb.Length > 0)
						{
							sb.Append(',');
						}
						sb.Append(it.next().ToString());
					}
					return sb.ToString();
				}
				// Every other setting is written with its value's ToString, which parse must be
				// able to read back for that setting.
				default:
					return value.ToString();
			}
		}

		/// <summary>
		/// Returns the typed value for the stored text, or null when it cannot be read; the map and
		/// set settings always return a collection, possibly empty.
		/// </summary>
		private static Object parse(String name, String s)
		{
			switch (name)
			{
				case APP_DISPLAY_SIZE: return AppDisplaySize.fromString(s);
				case AUDIO_QUALITY: return AudioQuality.fromString(s);
				case AUTH_METHOD: return WIAuthType.fromString(s);
				case BANDWIDTH: return BandwidthProfile.fromString(s);
				case CLIENT_TYPE: return MPSClientType.fromString(s);
				case COLOR_DEPTH: return ColorDepth.fromICAString(s);
				case COMPACT_VIEW_STYLE: return CompactApplicationView.fromString(s);
				case KEY_PASSTHROUGH: return KeyPassthroughOption.fromString(s);
				case LAYOUT_TYPE: return LayoutType.fromString(s);
				case LOCALE: return Locales.fromString(s);
				case RECONNECT_AT_LOGIN_ACTION:
				case RECONNECT_BUTTON_ACTION: return ReconnectOption.fromString(s);
				case CURRENT_TAB:
				// The current tab and login domain are free text and are kept exactly as stored.
				case LOGIN_DOMAIN_PREFERENCE: return s;
				case CURRENT_FOLDERS:
				case VIEW_STYLES:
				{
					java.util.HashMap map = new java.util.HashMap();
					foreach (String entry in s.Split(';'))
					{
						int colon = entry.IndexOf(':');
						// An entry with no colon, or with one at the start (an empty key), is
						// skipped; an empty map is saved as an empty string, which splits into one
						// such entry, so it loads back as an empty map.
						if (colon <= 0)
						{
							continue;
						}
						String key = Uri.UnescapeDataString(entry.Substring(0, colon));
						String val = Uri.UnescapeDataString(entry.Substring(colon + 1));
						// View styles are turned back into ApplicationView and unreadable ones are
						// dropped; current folders stay plain strings.
						Object v = (name == VIEW_STYLES) ? (Object)ApplicationView.fromString(val) : val;
						if (v != null)
						{
							map.put(key, v);
						}
					}
					return map;
				}
				case JAVA_CLIENT_PACKAGES:
				{
					java.util.HashSet set = new java.util.HashSet();
					foreach (String p in s.Split(','))
					{
						// Whitespace around each name is trimmed, and unknown package names are
						// dropped instead of failing the whole setting.
						JavaPackage jp = JavaPackage.fromString(p.Trim());
						if (jp != null)
						{
							set.add(jp);
						}
					}
					return set;
				}
				default:
					// Every remaining setting is a Boolean, matched without regard to case; any
					// other text gives null, which leaves the setting unset.
					if (s.Equals("True", StringComparison.OrdinalIgnoreCase))
					{
						return java.lang.Boolean.TRUE;
					}
					if (s.Equals("False", StringComparison.OrdinalIgnoreCase))
					{
						return java.lang.Boolean.FALSE;
					}
					return null;
			}
		}

		private void set(String name, Object value)
		{
			// Setting null removes the entry instead of storing it, so values only ever holds set
			// settings; overriddenBy and saveTo depend on that.
			if (value == null)
			{
				values.remove(name);
			}
			else
			{
				values.put(name, value);
			}
		}

		/// <summary>
		/// Each getter returns null for an unset setting; the casts hold because parse and the
		/// typed setters only ever store that setting's own type.
		/// </summary>
		public virtual AppDisplaySize getAppDisplaySize() { return (AppDisplaySize)values.get(APP_DISPLAY_SIZE); }
		public virtual void setAppDisplaySize(AppDisplaySize value) { set(APP_DISPLAY_SIZE, value); }
		public virtual AudioQuality getAudioQuality() { return (AudioQuality)values.get(AUDIO_QUALITY); }
		public virtual void setAudioQuality(AudioQuality value) { set(AUDIO_QUALITY, value); }
		public virtual WIAuthType getAuthMethod() { return (WIAuthType)values.get(AUTH_METHOD); }
		public virtual void setAuthMethod(WIAuthType value) { set(AUTH_METHOD, value); }
		public virtual BandwidthProfile getBandwidth() { return (BandwidthProfile)values.get(BANDWIDTH); }
		public virtual void setBandwidth(BandwidthProfile value) { set(BANDWIDTH, value); }
		public virtual MPSClientType getClientType() { return (MPSClientType)values.get(CLIENT_TYPE); }
		public virtual void setClientType(MPSClientType value) { set(CLIENT_TYPE, value); }
		public virtual ColorDepth getColorDepth() { return (ColorDepth)values.get(COLOR_DEPTH); }
		public virtual void setColorDepth(ColorDepth value) { set(COLOR_DEPTH, value); }
		public virtual CompactApplicationView getCompactViewStyle() { return (CompactApplicationView)values.get(COMPACT_VIEW_STYLE); }
		public virtual void setCompactViewStyle(CompactApplicationView value) { set(COMPACT_VIEW_STYLE, value); }
		/// <summary> The folder open in each tab, by tab name.</summary>
		public virtual java.util.HashMap getCurrentFolders() { return (java.util.HashMap)values.get(CURRENT_FOLDERS); }
		public virtual void setCurrentFolders(java.util.HashMap value) { set(CURRENT_FOLDERS, value); }
		public virtual String getCurrentTab() { return (String)values.get(CURRENT_TAB); }
		/// <summary> Whether the user chose the client (true) rather than detection (false).</summary>
		public virtual java.lang.Boolean getForcedClient() { return (java.lang.Boolean)values.get(FORCED_CLIENT); }
		public virtual void setForcedClient(java.lang.Boolean value) { set(FORCED_CLIENT, value); }
		/// <summary> The Java client's packages, as JavaPackage.</summary>
		public virtual java.util.Set getJavaClientPackages() { return (java.util.Set)values.get(JAVA_CLIENT_PACKAGES); }
		public virtual void setJavaClientPackages(java.util.Set value) { set(JAVA_CLIENT_PACKAGES, value); }
		public virtual KeyPassthroughOption getKeyPassthrough() { return (KeyPassthroughOption)values.get(KEY_PASSTHROUGH); }
		public virtual void setKeyPassthrough(KeyPassthroughOption value) { set(KEY_PASSTHROUGH, value); }
		public virtual LayoutType getLayoutType() { return (LayoutType)values.get(LAYOUT_TYPE); }
		public virtual void setLayoutType(LayoutType value) { set(LAYOUT_TYPE, value); }
		public virtual java.util.Locale getLocale() { return (java.util.Locale)values.get(LOCALE); }
		public virtual void setLocale(java.util.Locale value) { set(LOCALE, value); }
		public virtual String getLoginDomainPreference() { return (String)values.get(LOGIN_DOMAIN_PREFERENCE); }
		public virtual void setLoginDomainPreference(String value) { set(LOGIN_DOMAIN_PREFERENCE, value); }
		public virtual java.lang.Boolean getLogoffApps() { return (java.lang.Boolean)values.get(LOGOFF_APPS); }
		public virtual void setLogoffApps(java.lang.Boolean value) { set(LOGOFF_APPS, value); }
		public virtual java.lang.Boolean getPrinterEnabled() { return (java.lang.Boolean)values.get(PRINTER_ENABLED); }
		public virtual void setPrinterEnabled(java.lang.Boolean value) { set(PRINTER_ENABLED, value); }
		public virtual ReconnectOption getReconnectAtLoginAction() { return (ReconnectOption)values.get(RECONNECT_AT_LOGIN_ACTION); }
		public virtual void setReconnectAtLoginAction(ReconnectOption value) { set(RECONNECT_AT_LOGIN_ACTION, value); }
		public virtual ReconnectOption getReconnectButtonAction() { return (ReconnectOption)values.get(RECONNECT_BUTTON_ACTION); }
		public virtual void setReconnectButtonAction(ReconnectOption value) { set(RECONNECT_BUTTON_ACTION, value); }
		public virtual java.lang.Boolean getRememberFolder() { return (java.lang.Boolean)values.get(REMEMBER_FOLDER); }
		public virtual void setRememberFolder(java.lang.Boolean value) { set(REMEMBER_FOLDER, value); }
		public virtual java.lang.Boolean getShowHints() { return (java.lang.Boolean)values.get(SHOW_HINTS); }
		public virtual void setShowHints(java.lang.Boolean value) { set(SHOW_HINTS, value); }
		public virtual java.lang.Boolean getShowSearch() { return (java.lang.Boolean)values.get(SHOW_SEARCH); }
		public virtual void setShowSearch(java.lang.Boolean value) { set(SHOW_SEARCH, value); }
		public virtual java.lang.Boolean getSpecialFolderRedirectionEnabled() { return (java.lang.Boolean)values.get(SPECIAL_FOLDER_REDIRECTION_ENABLED); }
		public virtual void setSpecialFolderRedirectionEnabled(java.lang.Boolean value) { set(SPECIAL_FOLDER_REDIRECTION_ENABLED, value); }
		public virtual java.lang.Boolean getUseSeamless() { return (java.lang.Boolean)values.get(USE_SEAMLESS); }
		public virtual void setUseSeamless(java.lang.Boolean value) { set(USE_SEAMLESS, value); }
		public virtual java.lang.Boolean getUseSilentAuth() { return (java.lang.Boolean)values.get(USE_SILENT_AUTH); }
		public virtual void setUseSilentAuth(java.lang.Boolean value) { set(USE_SILENT_AUTH, value); }
		/// <summary> The view style of each tab, by tab name, as ApplicationView.</summary>
		public virtual java.util.HashMap getViewStyles() { return (java.util.HashMap)values.get(VIEW_STYLES); }
		public virtual void setViewStyles(java.util.HashMap value) { set(VIEW_STYLES, value); }
		public virtual java.lang.Boolean getVirtualCOMPortEnabled() { return (java.lang.Boolean)values.get(VIRTUAL_COM_PORT_ENABLED); }
		public virtual void setVirtualCOMPortEnabled(java.lang.Boolean value) { set(VIRTUAL_COM_PORT_ENABLED, value); }
	}
}
