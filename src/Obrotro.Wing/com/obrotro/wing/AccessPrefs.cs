/*
 * Declares a user's launch preferences as nullable values (java.lang.Boolean flags and reference
 * types), so each one can be left unset. ClearType remoting and COM port mapping can only be read
 * through this interface, since it declares no setter for them.
 */
using com.obrotro.wing.types;

namespace com.obrotro.wing
{
	/// <summary>
	/// The user's launch preferences. A null value means the user has no preference, so the
	/// published setting stays.
	/// </summary>
	public interface AccessPrefs
	{
		/// <summary>
		/// This is nullable here, while AppLaunchInfo holds seamless as a plain bool with no unset
		/// state.
		/// </summary>
		java.lang.Boolean getSeamless();

		void setSeamless(java.lang.Boolean value);

		java.lang.Boolean getAllowClearTypeRemoting();

		java.lang.Boolean getPrinterEnabled();

		void setPrinterEnabled(java.lang.Boolean value);

		java.lang.Boolean getSpecialFolderRedirectionEnabled();

		void setSpecialFolderRedirectionEnabled(java.lang.Boolean value);

		/// <summary>
		/// This is kept apart from getVirtualCOMPortEnabled, which has its own setter.
		/// </summary>
		java.lang.Boolean getCOMPortEnabled();

		java.lang.Boolean getVirtualCOMPortEnabled();

		void setVirtualCOMPortEnabled(java.lang.Boolean value);

		/// <summary>
		/// Smart card, passthrough and SSPI each hold their own flag, and this interface does not
		/// tie them together.
		/// </summary>
		java.lang.Boolean getSmartCardAuth();

		void setSmartCardAuth(java.lang.Boolean value);

		java.lang.Boolean getPassthroughAuth();

		void setPassthroughAuth(java.lang.Boolean value);

		java.lang.Boolean getSSPIAuth();

		void setSSPIAuth(java.lang.Boolean value);

		AppDisplaySize getAppDisplaySize();

		void setAppDisplaySize(AppDisplaySize value);

		AudioQuality getAudioQuality();

		void setAudioQuality(AudioQuality value);

		ColorDepth getColorDepth();

		void setColorDepth(ColorDepth value);

		KeyPassthroughOption getKeyPassthroughOption();

		void setKeyPassthroughOption(KeyPassthroughOption value);

		java.util.Locale getLocale();

		void setLocale(java.util.Locale value);

		BandwidthProfile getBandwidthProfile();

		void setBandwidthProfile(BandwidthProfile value);
	}
}
