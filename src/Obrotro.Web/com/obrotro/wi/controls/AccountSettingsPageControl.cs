/*
 * Page state for account settings: flags for which sections appear, plus the current auto-login,
 * reconnect and logoff values. The *Str methods turn those values into markup attribute strings
 * through Markup. getShowSaveAndCancelButtons derives button visibility from the section flags.
 */
using System;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;

namespace com.obrotro.wi.controls
{
    public class AccountSettingsPageControl : PageControl
    {
        private bool showPasswordSection;
        private bool showLogInOutSection;
        private bool showAutoLoginSettings;
        private bool autoLogin;
        private bool showReconnectAtLoginSettings;
        private bool showLogoffSettings;
        private ReconnectOption reconnectAtLogin;
        private bool logoffApps;

        public AccountSettingsPageControl()
        {
            this.showPasswordSection = false;
            this.showLogInOutSection = false;
            this.showAutoLoginSettings = false;
            this.autoLogin = false;
            this.showReconnectAtLoginSettings = false;
            this.showLogoffSettings = false;
            // NONE by default, so the reconnect checkbox renders unchecked and the "disconnected"
            // option renders selected.
            this.reconnectAtLogin = ReconnectOption.NONE;
            this.logoffApps = false;
        }

        public virtual bool getShowPasswordSection()
        {
            return showPasswordSection;
        }

        public virtual void setShowPasswordSection(bool value)
        {
            showPasswordSection = value;
        }

        public virtual void setShowLogInOutSection(bool value)
        {
            showLogInOutSection = value;
        }

        public virtual bool getShowLogInOutSection()
        {
            return showLogInOutSection;
        }

        public virtual bool getShowAutoLoginSettings()
        {
            return showAutoLoginSettings;
        }

        public virtual void setShowAutoLoginSettings(bool value)
        {
            showAutoLoginSettings = value;
        }

        public virtual bool getAutoLogin()
        {
            return autoLogin;
        }

        public virtual void setAutoLogin(bool value)
        {
            autoLogin = value;
        }

        public virtual bool getShowReconnectAtLoginSettings()
        {
            return showReconnectAtLoginSettings;
        }

        public virtual void setShowReconnectAtLoginSettings(bool value)
        {
            showReconnectAtLoginSettings = value;
        }

        public virtual bool getShowLogoffSettings()
        {
            return showLogoffSettings;
        }

        public virtual void setShowLogoffSettings(bool value)
        {
            showLogoffSettings = value;
        }

        public virtual ReconnectOption getReconnectAtLogin()
        {
            return reconnectAtLogin;
        }

        public virtual void setReconnectAtLogin(ReconnectOption value)
        {
            reconnectAtLogin = value;
        }

        public virtual bool getLogoffApps()
        {
            return logoffApps;
        }

        public virtual void setLogoffApps(bool value)
        {
            logoffApps = value;
        }


        public virtual String getAutoLoginCheckedStr()
        {
            return Markup.checkedStr(autoLogin);
        }

        public virtual String getReconnectCheckedStr()
        {
            // Checked for DISCONNECTED or DISCONNECTED_AND_ACTIVE; NONE and any other value leave
            // it unchecked.
            return Markup.checkedStr(reconnectAtLogin == ReconnectOption.DISCONNECTED_AND_ACTIVE || reconnectAtLogin == ReconnectOption.DISCONNECTED);
        }

        public virtual String getReconnectAtLoginDisconnectedSelectedStr()
        {
            // Selected for every value except DISCONNECTED_AND_ACTIVE, including NONE. Together
            // with getReconnectAtLoginAllSelectedStr this marks exactly one of the two options as
            // selected.
            return Markup.selectedStr(reconnectAtLogin == ReconnectOption.DISCONNECTED_AND_ACTIVE ? false : true);
        }

        public virtual String getReconnectAtLoginAllSelectedStr()
        {
            // Complement of the disconnected option: selected only for DISCONNECTED_AND_ACTIVE.
            return Markup.selectedStr(reconnectAtLogin == ReconnectOption.DISCONNECTED_AND_ACTIVE ? true : false);
        }

        public virtual String getLogoffAppsCheckedStr()
        {
            return Markup.checkedStr(logoffApps);
        }

        /// <summary>
        /// The password section is not part of the test, so a page that shows only the password
        /// section gets no Save or Cancel buttons.
        /// </summary>
        public virtual bool getShowSaveAndCancelButtons()
        {
            bool showButtons = false;
            if (this.getShowLogInOutSection() || this.getShowAutoLoginSettings() || this.getShowReconnectAtLoginSettings() || this.getShowLogoffSettings())
            {
                showButtons = true;
            }
            return showButtons;
        }
    }
}
