using System;
using com.obrotro.wi.localization;
using com.obrotro.wi.types;
using com.obrotro.wi.util;

namespace com.obrotro.wi.clientdetect
{
    /// <summary>
    /// Helpers of the client detection wizard.
    /// </summary>
    public sealed class WizardUtil
    {
        private WizardUtil()
        {
        }

        /// <summary>
        /// The version of the client package the site offers for the platform, as text; "" when
        /// the site has none.
        /// </summary>
        public static String getClientVersionNumber(ClientManager clientManager, ClientPlatform platform, java.util.Locale locale)
        {
            if (clientManager == null || platform == null)
            {
                return "";
            }
            ClientPackage clientPackage = clientManager.getClientPackage(platform, locale);
            if (clientPackage == null || clientPackage.getVersion() == null)
            {
                return "";
            }
            return clientPackage.getVersion().ToString();
        }

        /// <summary>
        /// Whether s is a COM class id, {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx} in hex digits (the
        /// braces may be left out).
        /// </summary>
        public static bool isValidRdpClassId(String s)
        {
            if (s == null)
            {
                return false;
            }
            return System.Text.RegularExpressions.Regex.IsMatch(s, "^\\{?[0-9A-Fa-f]{8}-[0-9A-Fa-f]{4}-[0-9A-Fa-f]{4}-[0-9A-Fa-f]{4}-[0-9A-Fa-f]{12}\\}?$");
        }

        /// <summary> The wizard runs on Windows (not CE) and Mac desktops.</summary>
        public static bool isWizardSupportedOS(ClientInfo clientInfo)
        {
            return clientInfo.osWin32() || clientInfo.osWin64() || clientInfo.osMac();
        }
    }
}
