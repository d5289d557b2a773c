/*
 * Gives the engine a view of the user's AccessPrefs that it can read but not change. Every getter
 * forwards to the wrapped preferences at the moment of the call, so values set later on the
 * wrapped object show through. Every setter the class declares throws the exception that readOnly
 * builds and stores nothing. The wrapper copies and caches no values, and its only state is the
 * reference it was given.
 */
using com.obrotro.wing.types;

namespace com.obrotro.wing.facadesupport
{
	/// <summary>
	/// The user's launch preferences as the engine sees them: read through to the preferences,
	/// which only the facade changes.
	/// </summary>
	public class AccessPrefsReadOnlyWrapper : AccessPrefs
	{
		/// <summary>
		/// Set only by the constructor and never reassigned. It is not checked for null, so a null
		/// here surfaces as a NullReferenceException on the first getter call rather than at
		/// construction.
		/// </summary>
		private AccessPrefs prefs;

		public AccessPrefsReadOnlyWrapper(AccessPrefs prefs)
		{
			this.prefs = prefs;
		}

		/// <summary>
		/// Returns whatever the wrapped preferences hold now, including null for an unset Boolean,
		/// because the wrapper adds no default of its own.
		/// </summary>
		public virtual java.lang.Boolean getSeamless() { return prefs.getSeamless(); }
		/// <summary>
		/// Throws instead of ignoring the value, so an engine component that tries to change a
		/// preference fails at once rather than losing its change silently.
		/// </summary>
		public virtual void setSeamless(java.lang.Boolean value) { throw readOnly(); }
		public virtual java.lang.Boolean getAllowClearTypeRemoting() { return prefs.getAllowClearTypeRemoting(); }
		public virtual java.lang.Boolean getPrinterEnabled() { return prefs.getPrinterEnabled(); }
		public virtual void setPrinterEnabled(java.lang.Boolean value) { throw readOnly(); }
		public virtual java.lang.Boolean getSpecialFolderRedirectionEnabled() { return prefs.getSpecialFolderRedirectionEnabled(); }
		public virtual void setSpecialFolderRedirectionEnabled(java.lang.Boolean value) { throw readOnly(); }
		public virtual java.lang.Boolean getCOMPortEnabled() { return prefs.getCOMPortEnabled(); }
		public virtual java.lang.Boolean getVirtualCOMPortEnabled() { return prefs.getVirtualCOMPortEnabled(); }
		public virtual void setVirtualCOMPortEnabled(java.lang.Boolean value) { throw readOnly(); }
		public virtual java.lang.Boolean getSmartCardAuth() { return prefs.getSmartCardAuth(); }
		public virtual void setSmartCardAuth(java.lang.Boolean value) { throw readOnly(); }
		public virtual java.lang.Boolean getPassthroughAuth() { return prefs.getPassthroughAuth(); }
		public virtual void setPassthroughAuth(java.lang.Boolean value) { throw readOnly(); }
		public virtual java.lang.Boolean getSSPIAuth() { return prefs.getSSPIAuth(); }
		public virtual void setSSPIAuth(java.lang.Boolean value) { throw readOnly(); }
		public virtual AppDisplaySize getAppDisplaySize() { return prefs.getAppDisplaySize(); }
		public virtual void setAppDisplaySize(AppDisplaySize value) { throw readOnly(); }
		public virtual AudioQuality getAudioQuality() { return prefs.getAudioQuality(); }
		public virtual void setAudioQuality(AudioQuality value) { throw readOnly(); }
		public virtual ColorDepth getColorDepth() { return prefs.getColorDepth(); }
		public virtual void setColorDepth(ColorDepth value) { throw readOnly(); }
		public virtual KeyPassthroughOption getKeyPassthroughOption() { return prefs.getKeyPassthroughOption(); }
		public virtual void setKeyPassthroughOption(KeyPassthroughOption value) { throw readOnly(); }
		public virtual java.util.Locale getLocale() { return prefs.getLocale(); }
		public virtual void setLocale(java.util.Locale value) { throw readOnly(); }
		public virtual BandwidthProfile getBandwidthProfile() { return prefs.getBandwidthProfile(); }
		public virtual void setBandwidthProfile(BandwidthProfile value) { throw readOnly(); }

		/// <summary>
		/// Returns the exception rather than throwing it, so each setter can write throw readOnly()
		/// and the compiler sees that the setter never returns normally. One message serves all
		/// setters.
		/// </summary>
		private static java.lang.UnsupportedOperationException readOnly()
		{
			return new java.lang.UnsupportedOperationException("The access preferences are read-only here");
		}
	}
}
