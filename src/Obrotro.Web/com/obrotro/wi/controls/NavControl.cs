/*
 * Holds the flags and values that decide what the navigation header shows. These cover which links
 * and menus appear, the user name, the logout tooltip and button style, the graphics mode, the
 * reconnect and disconnect options, and an extra query string. The constructor starts everything
 * hidden or empty except fullGraphics, and the logout tooltip starts as TIP_LOGOUT_WI_AND_APPS.
 * currentLink records the active link; the class-string getters compare it with their own NavLink
 * and return "currentLink" on a match, giving the page a CSS class for highlighting it.
 */
using System;
using com.obrotro.wi.pageutils;

namespace com.obrotro.wi.controls
{
	/// <summary>Page Control for the Nav* header wrappers</summary>
	public class NavControl
	{
		private bool showLogin;
		private bool showLoginSettings;
		private bool showApplist;
		private bool showMessages;
		private bool showMessagesPreview;
		private bool showSettings;
		private bool showSettingsSubMenu;
		private bool showSession;
		private bool showConnection;
		private bool showDisplay;
		private bool showLayout;
		private bool showAccount;
		private bool showUserName;
		private System.String userName;
		private bool allowChangePassword;
		private bool showLogout;
		private bool showClientDetection;
		/// <summary>
		/// Starts as the TIP_LOGOUT_WI_AND_APPS key; setLogoutToolTip stores any string as given.
		/// </summary>
		private System.String logoutToolTip;
		private bool showGraphicsMode;
		private bool fullGraphics;
		/// <summary>
		/// Null until set; the class getters compare it by reference with NavLink constants.
		/// </summary>
		private NavLink currentLink;
		private bool showReconnect;
		private bool showDisconnect;
		private bool useButtonForLogout;
		private System.String extraQuery;
		/// <summary>
		/// Both tooltip keys are public and writable; the constructor reads TIP_LOGOUT_WI_AND_APPS,
		/// so reassigning it changes the default for instances built afterwards.
		/// </summary>
		public static System.String TIP_LOGOUT_WI_ONLY = "tipLogout_WIOnly";
		public static System.String TIP_LOGOUT_WI_AND_APPS;
		
		public virtual bool getShowLogin()
		{
			return showLogin;
		}

		public virtual void  setShowLogin(bool value)
		{
			showLogin = value;
		}

		public virtual bool getShowLoginSettings()
		{
			return showLoginSettings;
		}

		public virtual void  setShowLoginSettings(bool value)
		{
			showLoginSettings = value;
		}

		public virtual bool getShowApplist()
		{
			return showApplist;
		}

		public virtual void  setShowApplist(bool value)
		{
			showApplist = value;
		}

		public virtual bool getShowMessages()
		{
			return showMessages;
		}

		public virtual void  setShowMessagesPreview(bool value)
		{
			showMessagesPreview = value;
		}

		public virtual bool getShowMessagesPreview()
		{
			return showMessagesPreview;
		}

		public virtual void  setShowMessages(bool value)
		{
			showMessages = value;
		}

		public virtual bool getShowSettings()
		{
			return showSettings;
		}

		public virtual void  setShowSettings(bool value)
		{
			showSettings = value;
		}

		public virtual bool getShowSettingsSubMenu()
		{
			return showSettingsSubMenu;
		}

		public virtual void  setShowSettingsSubMenu(bool value)
		{
			showSettingsSubMenu = value;
		}

		public virtual bool getShowSession()
		{
			return showSession;
		}

		public virtual void  setShowSession(bool value)
		{
			showSession = value;
		}

		public virtual bool getShowConnection()
		{
			return showConnection;
		}

		public virtual void  setShowConnection(bool value)
		{
			showConnection = value;
		}

		public virtual bool getShowAccount()
		{
			return showAccount;
		}

		public virtual void  setShowAccount(bool value)
		{
			showAccount = value;
		}

		public virtual bool getShowDisplay()
		{
			return showDisplay;
		}

		public virtual void  setShowDisplay(bool value)
		{
			showDisplay = value;
		}

		public virtual bool getShowLayout()
		{
			return showLayout;
		}

		public virtual void  setShowLayout(bool value)
		{
			showLayout = value;
		}

		public virtual bool getShowUserName()
		{
			return showUserName;
		}

		public virtual void  setShowUserName(bool value)
		{
			showUserName = value;
		}

		public virtual System.String getUserName()
		{
			return userName;
		}

		public virtual void  setUserName(System.String value)
		{
			userName = value;
		}

		public virtual bool getShowLogout()
		{
			return showLogout;
		}

		public virtual bool getShowClientDetection()
		{
			return showClientDetection;
		}

		public virtual void  setShowClientDetection(bool value)
		{
			showClientDetection = value;
		}

		public virtual void  setShowLogout(bool value)
		{
			showLogout = value;
		}

		public virtual System.String getLogoutToolTip()
		{
			return logoutToolTip;
		}

		public virtual void  setLogoutToolTip(System.String value)
		{
			logoutToolTip = value;
		}

		public virtual bool getShowGraphicsMode()
		{
			return showGraphicsMode;
		}

		public virtual void  setShowGraphicsMode(bool value)
		{
			showGraphicsMode = value;
		}

		public virtual bool getFullGraphics()
		{
			return fullGraphics;
		}

		public virtual void  setFullGraphics(bool value)
		{
			fullGraphics = value;
		}

		public virtual NavLink getCurrentLink()
		{
			return currentLink;
		}

		public virtual void  setCurrentLink(NavLink value)
		{
			currentLink = value;
		}

		/// <summary>
		/// With currentLink null, as after construction, this and the other class getters all
		/// return the empty string.
		/// </summary>
		public virtual System.String getLoginClassStr()
		{
			return classStr(currentLink == NavLink.LOGIN);
		}

		public virtual System.String getMessagesClassStr()
		{
			return classStr(currentLink == NavLink.MESSAGES);
		}

		public virtual System.String getLoginSettingsClassStr()
		{
			return classStr(currentLink == NavLink.LOGINSETTINGS);
		}

		public virtual System.String getAppListClassStr()
		{
			return classStr(currentLink == NavLink.APPLIST);
		}

		public virtual System.String getSettingsClassStr()
		{
			return classStr(currentLink == NavLink.SETTINGS);
		}

		/// <summary>
		/// Shared by the five class getters so they all return the same CSS class name for the
		/// active link.
		/// </summary>
		private System.String classStr(bool val)
		{
			System.String classStr = (val ? "currentLink" : "");
			return classStr;
		}

		public virtual bool getShowReconnect()
		{
			return showReconnect;
		}

		public virtual void  setShowReconnect(bool value)
		{
			showReconnect = value;
		}

		public virtual bool getShowDisconnect()
		{
			return showDisconnect;
		}

		public virtual void  setShowDisconnect(bool value)
		{
			showDisconnect = value;
		}

		public virtual bool getUseButtonForLogout()
		{
			return useButtonForLogout;
		}

		public virtual void  setUseButtonForLogout(bool value)
		{
			useButtonForLogout = value;
		}

		public virtual bool getAllowChangePassword()
		{
			return allowChangePassword;
		}

		public virtual void  setAllowChangePassword(bool value)
		{
			allowChangePassword = value;
		}

		public virtual System.String getExtraQuery()
		{
			return extraQuery;
		}

		public virtual void  setExtraQuery(System.String value)
		{
			extraQuery = value;
		}

		/// <summary>
		/// userName and extraQuery start as empty strings rather than null, and fullGraphics is the
		/// only flag that starts true.
		/// </summary>
		public NavControl()
		{
			showLogin = false;
			showLoginSettings = false;
			showApplist = false;
			showMessages = false;
			showMessagesPreview = false;
			showSettings = false;
			showSettingsSubMenu = false;
			showSession = false;
			showConnection = false;
			showDisplay = false;
			showLayout = false;
			showAccount = false;
			showUserName = false;
			userName = "";
			allowChangePassword = false;
			showLogout = false;
			showClientDetection = false;
			logoutToolTip = TIP_LOGOUT_WI_AND_APPS;
			showGraphicsMode = false;
			fullGraphics = true;
			currentLink = null;
			showReconnect = false;
			showDisconnect = false;
			useButtonForLogout = false;
			extraQuery = "";
		}
		/// <summary>
		/// Runs once before the first instance is built, so the constructor's logoutToolTip default
		/// reads the assigned key rather than null.
		/// </summary>
		static NavControl()
		{
			TIP_LOGOUT_WI_AND_APPS = "tipLogout_WIAndApps";
		}
	}
}
