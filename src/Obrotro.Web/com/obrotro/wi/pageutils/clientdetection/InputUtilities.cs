/*
 * Builds a detection Client from the remote client currently selected for the user. If the user
 * did not force that client, the Client is marked as auto-detected.
 */
using com.obrotro.wi.clientdetect;
using com.obrotro.wi.clientdetect.type;
using com.obrotro.wi.mvc;

namespace com.obrotro.wi.pageutils.clientdetection
{
    public class InputUtilities
    {
        private InputUtilities()
        {
        }        
        
        public static Client getPreferredClient(WIContext wiContext)
        {
            Client client;
            // A forced client is returned without marking it as auto-detected.
            if (java.lang.Boolean.TRUE.Equals(wiContext.getUserPreferences().getForcedClient()))
            {
                client = getClientForMPSClientType(Include.getSelectedRemoteClient(wiContext));
            }
            else
            {
                client = getClientForMPSClientType(Include.getSelectedRemoteClient(wiContext));
                // An unforced selection is marked as auto-detected.
                client.setAutoDetected(true);
            }
            return client;
        }
        
        private static Client getClientForMPSClientType(com.obrotro.wi.types.MPSClientType mpsClientType)
        {
            // Maps the MPS client type to a ClientType and wraps it in a new Client.
            Client cTInfo = new Client(ClientType.getClientTypeFromMPSClientType(mpsClientType));
            return cTInfo;
        }
    }
}
