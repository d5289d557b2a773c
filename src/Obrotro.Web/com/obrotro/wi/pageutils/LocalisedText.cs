using System;
using System.Collections.Generic;
using com.obrotro.wing.util;
using com.obrotro.wi.mvc;
using com.obrotro.wi.types;

namespace com.obrotro.wi.pageutils
{
	/// <summary>
	/// Each getter returns configured text for the current locale; a missing entry comes back as
	/// null.
	/// </summary>
	public class LocalisedText
	{
		//=============================================================================
		// System generated variables
		//=============================================================================

		// Footer text - This text is for below the main div at the footer

		public static String getFooterText(WIContext wiContext) {
			return wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedFooterMessage(wiContext.getCurrentLocale());
		}

		// Login Strings
		public static String getLoginTitle(WIContext wiContext) {
			return wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedLoginTitle(wiContext.getCurrentLocale());
		}

		public static String getLoginWelcomeMessage(WIContext wiContext) {
			return wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedWelcomeMessage(wiContext.getCurrentLocale());
		}

		public static String getLoginSysMessage(WIContext wiContext) {
			return wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedLoginSysMessage(wiContext.getCurrentLocale());
		}

		// App List Strings
		public static String getAppWelcomeMessage(WIContext wiContext) {
			return wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedAppWelcomeMessage(wiContext.getCurrentLocale());
		}

		public static String getAppSysMessage(WIContext wiContext) {
			return wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedAppSysMessage(wiContext.getCurrentLocale());
		}

		// Messages Strings
		public static String getMessagesWelcomeMessage(WIContext wiContext) {
			return wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedMessagesWelcomeMessage(wiContext.getCurrentLocale());
		}

		// Nav Bar Strings
		public static String getAppNavLinkTitle(WIContext wiContext)
		{
			// A null title falls back to the built-in screen title; an empty configured string is
			// kept as is and shows no text.
			string title = wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedAppNavLinkTitle(wiContext.getCurrentLocale());

			//If there is no localised text then use the content titles. This prevents the need to localise
			//in two separate places
			if (title == null)
			{
				title = wiContext.getString("ScreenTitleApp");
				// Desktop-branded sites override the app title so the nav link reads as desktops.
				if (Include.getSiteBranding(wiContext) == UserInterfaceBranding.DESKTOPS)
					title = wiContext.getString("ScreenTitleDesktop"); 
			}

			return title;
		}

		public static String getMessagesNavLinkTitle(WIContext wiContext)
		{
			string title = wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedMessagesNavLinkTitle(wiContext.getCurrentLocale());
					
			//If there is no localised text then use the content titles. This prevents the need to localise
			//in two separate places
			if (title == null)
			{
				title = wiContext.getString("ScreenTitleMessages");
			}

			return title;
		}

		// Pre Login Message Strings
		public static String getPreLoginMessageButton(WIContext wiContext) {
			return wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedPreLoginMessageButton(wiContext.getCurrentLocale());
		}

		public static String getPreLoginMessageText(WIContext wiContext) {
			return wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedPreLoginMessageText(wiContext.getCurrentLocale());
		}

		public static String getPreLoginMessageTitle(WIContext wiContext) {
			return wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedPreLoginMessageTitle(wiContext.getCurrentLocale());
		}

		//get the title for a user defined tab in access point
		public static String getAccessPointTabTitle(WIContext wiContext, String tabName)
		{
			// Tab titles are looked up under "AppTab" + tabName; e.g. tab "Office" uses key
			// "AppTabOffice".
			return wiContext.getConfiguration().getLocalisedTextConfiguration().getLocalizedTabTitle(("AppTab" + tabName), wiContext.getCurrentLocale());
		}
	}
}
