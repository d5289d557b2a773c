/*
 * Wraps ConfigurationValues and answers, on each call, which session settings users may customise,
 * reading the named boolean anew each time. Every AllowCustomize flag is true when unset; only
 * SpecialFolderRedirection defaults to false.
 */
using System;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// Which session settings users may change (AllowCustomizeAudio, AllowCustomizeBandwidth,
	/// AllowCustomizeKeyPassthrough, AllowCustomizePrinterMapping,
	/// AllowCustomizeSpecialFolderRedirection, AllowCustomizeVirtualCOMPortEmulation,
	/// AllowCustomizeWinColor, AllowCustomizeWinSize; all On), and SpecialFolderRedirection (Off).
	/// </summary>
	public class ClientConnectionConfiguration
	{
		private ConfigurationValues values;

		/// <summary>
		/// The constructor only stores the values, so it reads no setting and cannot fail on one.
		/// </summary>
		public ClientConnectionConfiguration(ConfigurationValues values)
		{
			this.values = values;
		}

		public virtual bool getAllowCustomizeAudio()
		{
			return values.getBoolean("AllowCustomizeAudio", true);
		}

		public virtual bool getAllowCustomizeBandwidth()
		{
			return values.getBoolean("AllowCustomizeBandwidth", true);
		}

		public virtual bool getAllowCustomizeKeyPassthrough()
		{
			return values.getBoolean("AllowCustomizeKeyPassthrough", true);
		}

		public virtual bool getAllowCustomizePrinterMapping()
		{
			return values.getBoolean("AllowCustomizePrinterMapping", true);
		}

		public virtual bool getAllowCustomizeSpecialFolderRedirection()
		{
			return values.getBoolean("AllowCustomizeSpecialFolderRedirection", true);
		}

		/// <summary>
		/// The setting read is AllowCustomizeVirtualCOMPortEmulation, which is longer than the
		/// getter's name.
		/// </summary>
		public virtual bool getAllowCustomizeVirtualCOM()
		{
			return values.getBoolean("AllowCustomizeVirtualCOMPortEmulation", true);
		}

		public virtual bool getAllowCustomizeWinColor()
		{
			return values.getBoolean("AllowCustomizeWinColor", true);
		}

		public virtual bool getAllowCustomizeWinSize()
		{
			return values.getBoolean("AllowCustomizeWinSize", true);
		}

		public virtual bool getSpecialFolderRedirectionEnabled()
		{
			// This reads whether redirection itself is on, not whether users may change it;
			// getAllowCustomizeSpecialFolderRedirection answers that.
			return values.getBoolean("SpecialFolderRedirection", false);
		}
	}
}
