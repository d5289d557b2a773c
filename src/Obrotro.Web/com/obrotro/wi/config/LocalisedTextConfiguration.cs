using System;
using com.obrotro.wing.util;

namespace com.obrotro.wi.config
{
	/// <summary>
	/// Texts the administrator writes for the site, in one or more languages: the setting
	/// "name" holds the text for any language, "name_de" or "name_de_CH" the text for that
	/// language. The most specific text for the locale is used; null when there is none.
	/// Names: FooterText, LoginTitle, WelcomeMessage, LoginSysMessage, AppWelcomeMessage,
	/// AppSysMessage, MessagesWelcomeMessage, AppNavLinkTitle, MessagesNavLinkTitle,
	/// PreLoginMessageButton, PreLoginMessageText, PreLoginMessageTitle and the tab titles
	/// AppTabname.
	/// </summary>
	public class LocalisedTextConfiguration
	{
		private ConfigurationValues values;

		public LocalisedTextConfiguration(ConfigurationValues values)
		{
			this.values = values;
		}

		private String getText(String name, java.util.Locale locale)
		{
			if (locale != null)
			{
				String text = null;
				if (locale.getCountry().Length > 0)
				{
					text = values.getString(name + "_" + locale.getLanguage() + "_" + locale.getCountry());
				}
				if (text == null)
				{
					text = values.getString(name + "_" + locale.getLanguage());
				}
				if (text != null)
				{
					return text;
				}
			}
			return values.getString(name);
		}

		public virtual String getLocalizedFooterMessage(java.util.Locale locale) { return getText("FooterText", locale); }
		public virtual String getLocalizedLoginTitle(java.util.Locale locale) { return getText("LoginTitle", locale); }
		public virtual String getLocalizedWelcomeMessage(java.util.Locale locale) { return getText("WelcomeMessage", locale); }
		public virtual String getLocalizedLoginSysMessage(java.util.Locale locale) { return getText("LoginSysMessage", locale); }
		public virtual String getLocalizedAppWelcomeMessage(java.util.Locale locale) { return getText("AppWelcomeMessage", locale); }
		public virtual String getLocalizedAppSysMessage(java.util.Locale locale) { return getText("AppSysMessage", locale); }
		public virtual String getLocalizedMessagesWelcomeMessage(java.util.Locale locale) { return getText("MessagesWelcomeMessage", locale); }
		public virtual String getLocalizedAppNavLinkTitle(java.util.Locale locale) { return getText("AppNavLinkTitle", locale); }
		public virtual String getLocalizedMessagesNavLinkTitle(java.util.Locale locale) { return getText("MessagesNavLinkTitle", locale); }
		public virtual String getLocalizedPreLoginMessageButton(java.util.Locale locale) { return getText("PreLoginMessageButton", locale); }
		public virtual String getLocalizedPreLoginMessageText(java.util.Locale locale) { return getText("PreLoginMessageText", locale); }
		public virtual String getLocalizedPreLoginMessageTitle(java.util.Locale locale) { return getText("PreLoginMessageTitle", locale); }

		/// <summary> The title of a custom tab, named "AppTab" followed by the tab's name.</summary>
		public virtual String getLocalizedTabTitle(String name, java.util.Locale locale) { return getText(name, locale); }
	}
}
