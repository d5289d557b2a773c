/*
 * Holds a user's launch preferences in one map keyed by preference name, where each getter casts
 * the stored value back to its type and each setter stores it under the same name. The persist and
 * recover methods carry that map across requests through a caller-given state map, under a single
 * fixed key. A preference that is never set, or is set to null, reads back as null.
 */
using com.obrotro.wing.types;

namespace com.obrotro.wing.facadesupport
{
	/// <summary>
	/// The user's launch preferences, kept in the user's session state between requests. A null
	/// value means no preference.
	/// </summary>
	public class AccessPrefsImpl : AccessPrefs
	{
		/// <summary>
		/// The session state key of the saved preferences.
		/// </summary>
		private const string STATE_KEY = "com.obrotro.wing.facadesupport.AccessPrefs";

		/// <summary>
		/// The preferences the user has, by name.
		/// </summary>
		private java.util.HashMap prefs = new java.util.HashMap();

		/// <summary>
		/// Starts with an empty map, so every getter returns null until a setter or recover fills
		/// it.
		/// </summary>
		public AccessPrefsImpl()
		{
		}

		/// <summary>
		/// An absent key gives null. If a recovered map holds a value of another type under the
		/// key, the cast throws InvalidCastException.
		/// </summary>
		public virtual java.lang.Boolean getSeamless() { return (java.lang.Boolean) prefs.get("Seamless"); }
		public virtual void setSeamless(java.lang.Boolean value) { prefs.put("Seamless", value); }
		public virtual java.lang.Boolean getAllowClearTypeRemoting() { return (java.lang.Boolean) prefs.get("AllowClearTypeRemoting"); }
		public virtual java.lang.Boolean getPrinterEnabled() { return (java.lang.Boolean) prefs.get("PrinterEnabled"); }
		public virtual void setPrinterEnabled(java.lang.Boolean value) { prefs.put("PrinterEnabled", value); }
		public virtual java.lang.Boolean getSpecialFolderRedirectionEnabled() { return (java.lang.Boolean) prefs.get("SpecialFolderRedirectionEnabled"); }
		public virtual void setSpecialFolderRedirectionEnabled(java.lang.Boolean value) { prefs.put("SpecialFolderRedirectionEnabled", value); }
		public virtual java.lang.Boolean getCOMPortEnabled() { return (java.lang.Boolean) prefs.get("COMPortEnabled"); }
		public virtual java.lang.Boolean getVirtualCOMPortEnabled() { return (java.lang.Boolean) prefs.get("VirtualCOMPortEnabled"); }
		public virtual void setVirtualCOMPortEnabled(java.lang.Boolean value) { prefs.put("VirtualCOMPortEnabled", value); }
		public virtual java.lang.Boolean getSmartCardAuth() { return (java.lang.Boolean) prefs.get("SmartCardAuth"); }
		public virtual void setSmartCardAuth(java.lang.Boolean value) { prefs.put("SmartCardAuth", value); }
		public virtual java.lang.Boolean getPassthroughAuth() { return (java.lang.Boolean) prefs.get("PassthroughAuth"); }
		public virtual void setPassthroughAuth(java.lang.Boolean value) { prefs.put("PassthroughAuth", value); }
		public virtual java.lang.Boolean getSSPIAuth() { return (java.lang.Boolean) prefs.get("SSPIAuth"); }
		public virtual void setSSPIAuth(java.lang.Boolean value) { prefs.put("SSPIAuth", value); }
		public virtual AppDisplaySize getAppDisplaySize() { return (AppDisplaySize) prefs.get("AppDisplaySize"); }
		public virtual void setAppDisplaySize(AppDisplaySize value) { prefs.put("AppDisplaySize", value); }
		public virtual AudioQuality getAudioQuality() { return (AudioQuality) prefs.get("AudioQuality"); }
		public virtual void setAudioQuality(AudioQuality value) { prefs.put("AudioQuality", value); }
		public virtual ColorDepth getColorDepth() { return (ColorDepth) prefs.get("ColorDepth"); }
		public virtual void setColorDepth(ColorDepth value) { prefs.put("ColorDepth", value); }
		public virtual KeyPassthroughOption getKeyPassthroughOption() { return (KeyPassthroughOption) prefs.get("KeyPassthroughOption"); }
		public virtual void setKeyPassthroughOption(KeyPassthroughOption value) { prefs.put("KeyPassthroughOption", value); }
		public virtual java.util.Locale getLocale() { return (java.util.Locale) prefs.get("Locale"); }
		public virtual void setLocale(java.util.Locale value) { prefs.put("Locale", value); }
		public virtual BandwidthProfile getBandwidthProfile() { return (BandwidthProfile) prefs.get("BandwidthProfile"); }
		public virtual void setBandwidthProfile(BandwidthProfile value) { prefs.put("BandwidthProfile", value); }

		/// <summary>
		/// Saves a copy of the preferences in the state map.
		/// </summary>
		public virtual void persist(java.util.Map state)
		{
			// Stores a copy, so setter calls after persist don't change the saved preferences.
			// Each call replaces any earlier save under the same key. Only the map is copied, not
			// its values.
			state.put(STATE_KEY, new java.util.HashMap(prefs));
		}

		/// <summary>
		/// Takes back the preferences persist saved; false when the map holds none.
		/// </summary>
		public virtual bool recover(java.util.Map state)
		{
			// The as cast gives null both when the key is absent and when the stored value is not
			// a Map, so both cases return false.
			java.util.Map saved = state.get(STATE_KEY) as java.util.Map;
			if (saved == null)
			{
				// The current preferences are left as they were.
				return false;
			}
			// Replaces every current preference with a copy of the saved ones. A preference set
			// before recover is lost if the saved map lacks it, and later setters don't change the
			// state map's copy.
			prefs = new java.util.HashMap(saved);
			return true;
		}
	}
}
