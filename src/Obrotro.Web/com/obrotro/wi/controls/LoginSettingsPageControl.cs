/*
 * Holds the login settings page state as public fields: language choice, bandwidth profile,
 * reconnect option, display flags and a nested ClientSettingsControl. The getters turn that state
 * into selected or checked markup through Markup, so the page can pre-select its options. Callers
 * write the fields directly; the methods only read them.
 */
using System;
using com.obrotro.wi.localization;
using com.obrotro.wi.types;
using com.obrotro.wing.types;
using com.obrotro.wi.pageutils;

namespace com.obrotro.wi.controls
{
	public class LoginSettingsPageControl
	{
		public bool showDisplaySection;
		public bool showLanguageOptions;
		public LanguagePack selectedLanguage;
		public LanguagePack[] languages;
		public bool showBandwidthOptions;
		public bool showReconnectOptions;
		public BandwidthProfile selectedBandwidth;
		public bool showBandwidthCustom;
		public ReconnectOption reconnectAtLogin;
		public int workspaceControlLevel;
		public ClientSettingsControl clientSettingsControl;

		/// <summary>
		/// Returns 0 while languages is null, its constructor default, instead of failing.
		/// </summary>
		public virtual int getNumLanguages()
		{
			int len;
			if (languages == null)
			{
				len = 0;
			}
			else
			{
				len = languages.Length;
			}
			return len;
		}

		/// <summary>
		/// Nothing is marked when no language is selected.
		/// </summary>
		public virtual System.String getLanguageSelectedStr(LanguagePack p)
		{
			bool isSelected = false;
			if (selectedLanguage != null && (selectedLanguage.Equals(p)))
			{
				isSelected = true;
			}
			System.String selected = Markup.selectedStr(isSelected);
			return selected;
		}

		/// <summary>
		/// The none option stands for a null selectedBandwidth, the constructor default; each other
		/// bandwidth getter compares the field by reference with one profile.
		/// </summary>
		public virtual System.String getNoneBandwidthSelectedStr()
		{
			bool isSelected;
			if (selectedBandwidth != null)
			{
				isSelected = false;
			}
			else
			{
				isSelected = true;
			}
			System.String selected = Markup.selectedStr(isSelected);
			return selected;
		}

		public virtual System.String getHighBandwidthSelectedStr()
		{
			bool isSelected;
			if (selectedBandwidth == BandwidthProfile.HIGH)
			{
				isSelected = true;
			}
			else
			{
				isSelected = false;
			}
			System.String selected = Markup.selectedStr(isSelected);
			return selected;
		}

		public virtual System.String getMediumHighBandwidthSelectedStr()
		{
			bool isSelected;
			if (selectedBandwidth == BandwidthProfile.MED_HIGH)
			{
				isSelected = true;
			}
			else
			{
				isSelected = false;
			}
			System.String selected = Markup.selectedStr(isSelected);
			return selected;
		}

		public virtual System.String getMediumBandwidthSelectedStr()
		{
			bool isSelected;
			if (selectedBandwidth == BandwidthProfile.MEDIUM)
			{
				isSelected = true;
			}
			else
			{
				isSelected = false;
			}
			System.String selected = Markup.selectedStr(isSelected);
			return selected;
		}

		/// <summary>
		/// The checkbox is checked for either disconnected choice and unchecked for NONE or any
		/// other value.
		/// </summary>
		public virtual System.String getReconnectCheckedStr()
		{
			bool isChecked;
			if (reconnectAtLogin == ReconnectOption.DISCONNECTED_AND_ACTIVE || reconnectAtLogin == ReconnectOption.DISCONNECTED)
			{
				isChecked = true;
			}
			else
			{
				isChecked = false;
			}
			System.String checkedStr = Markup.checkedStr(isChecked);
			return checkedStr;
		}

		/// <summary>
		/// With getDisconnectedSelectedStr this picks between two list entries: this one only for
		/// DISCONNECTED_AND_ACTIVE, the other for every other value including NONE, so one of the
		/// two is always marked.
		/// </summary>
		public virtual System.String getAllSelectedStr()
		{
			bool isSelected;
			if (reconnectAtLogin == ReconnectOption.DISCONNECTED_AND_ACTIVE)
			{
				isSelected = true;
			}
			else
			{
				isSelected = false;
			}
			System.String selected = Markup.selectedStr(isSelected);
			return selected;
		}

		public virtual System.String getLowBandwidthSelectedStr()
		{
			bool isSelected;
			if (selectedBandwidth == BandwidthProfile.LOW)
			{
				isSelected = true;
			}
			else
			{
				isSelected = false;
			}
			System.String selected = Markup.selectedStr(isSelected);
			return selected;
		}

		public virtual System.String getDisconnectedSelectedStr()
		{
			bool isSelected;
			if (reconnectAtLogin == ReconnectOption.DISCONNECTED_AND_ACTIVE)
			{
				isSelected = false;
			}
			else
			{
				isSelected = true;
			}
			System.String selected = Markup.selectedStr(isSelected);
			return selected;
		}

		/// <summary>
		/// Starts with nothing chosen (null language and bandwidth, NONE reconnect), so the none
		/// bandwidth option and the disconnected entry are the ones marked.
		/// </summary>
		public LoginSettingsPageControl()
		{
			showDisplaySection = false;
			showLanguageOptions = false;
			selectedLanguage = null;
			languages = null;
			showBandwidthOptions = false;
			showReconnectOptions = false;
			selectedBandwidth = null;
			showBandwidthCustom = false;
			reconnectAtLogin = ReconnectOption.NONE;
			workspaceControlLevel = 11;
			clientSettingsControl = new ClientSettingsControl();
		}
	}
}
