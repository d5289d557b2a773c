/*
 * Four flags decide which sections the preferences page shows: session, account, connection and
 * display settings. Each starts false, so a section stays hidden until a caller sets its flag.
 * Attributes and invalid-field marks come from PageControl.
 */
namespace com.obrotro.wi.controls
{
	/// <summary>Page Control for the preferences page</summary>
	public class PreferencesPageControl : PageControl
	{
		private bool showSessionSettings;
		private bool showAccountSettings;
		private bool showConnectionSettings;
		private bool showDisplaySettings;
		
		public virtual bool getShowSessionSettings()
		{
			return showSessionSettings;
		}

		public virtual void  setShowSessionSettings(bool value)
		{
			showSessionSettings = value;
		}

		public virtual bool getShowAccountSettings()
		{
			return showAccountSettings;
		}

		public virtual void  setShowAccountSettings(bool value)
		{
			showAccountSettings = value;
		}

		public virtual bool getShowConnectionSettings()
		{
			return showConnectionSettings;
		}

		public virtual void  setShowConnectionSettings(bool value)
		{
			showConnectionSettings = value;
		}

		public virtual bool getShowDisplaySettings()
		{
			return showDisplaySettings;
		}

		public virtual void  setShowDisplaySettings(bool value)
		{
			showDisplaySettings = value;
		}

		/// <summary>
		/// All four sections start hidden, so showing one needs an explicit setter call.
		/// </summary>
		public PreferencesPageControl()
		{
			showSessionSettings = false;
			showAccountSettings = false;
			showConnectionSettings = false;
			showDisplaySettings = false;
		}
	}
}
