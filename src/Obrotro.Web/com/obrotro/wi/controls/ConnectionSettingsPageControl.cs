/*
 * Holds the state of the connection settings page: whether the reconnect-button options are shown,
 * which ReconnectOption is chosen, and a nested ClientSettingsControl. The chosen option is turned
 * into booleans for Markup.checkedStr and Markup.selectedStr so the page can mark one checkbox and
 * one of two choices. NONE is the starting value.
 */
using System.Web;

using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;

namespace com.obrotro.wi.controls
{
    public class ConnectionSettingsPageControl : PageControl
    {
        private bool showReconnectButtonSettings;
        private ReconnectOption reconnectButton;

        public int workspaceControlLevel;
        public ClientSettingsControl clientSettingsControl;

        public virtual bool getShowReconnectButtonSettings()
        {
            return showReconnectButtonSettings;
        }
        public virtual void setShowReconnectButtonSettings(bool value)
        {
            showReconnectButtonSettings = value;
        }

        public virtual ReconnectOption getReconnectButton()
        {
            return reconnectButton;
        }
        public virtual void setReconnectButton(ReconnectOption value)
        {
            reconnectButton = value;
        }

        public virtual string getReconnectButtonCheckedStr()
        {
            // The checkbox is on for DISCONNECTED or DISCONNECTED_AND_ACTIVE, and off for NONE or
            // any other value.
            return Markup.checkedStr(reconnectButton == ReconnectOption.DISCONNECTED ||
                reconnectButton == ReconnectOption.DISCONNECTED_AND_ACTIVE);
        }
        public virtual string getReconnectButtonDisconnectedSelectedStr()
        {
            // This is the exact opposite of getReconnectButtonAllSelectedStr, so exactly one of
            // the two choices is marked, and NONE marks this one.
            return Markup.selectedStr(reconnectButton != ReconnectOption.DISCONNECTED_AND_ACTIVE);
        }
        public virtual string getReconnectButtonAllSelectedStr()
        {
            return Markup.selectedStr(reconnectButton == ReconnectOption.DISCONNECTED_AND_ACTIVE);
        }

        public ConnectionSettingsPageControl()
        {
            showReconnectButtonSettings = false;
            reconnectButton = ReconnectOption.NONE;

            workspaceControlLevel = 11;
            clientSettingsControl = new ClientSettingsControl();
        }
    }
}
