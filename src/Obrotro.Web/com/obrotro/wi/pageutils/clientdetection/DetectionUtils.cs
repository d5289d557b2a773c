using System;

using com.obrotro.wi.clientdetect;
using com.obrotro.wi.clientdetect.type;
using com.obrotro.wi.config;
using com.obrotro.wi.mvc;
using com.obrotro.wi.types;

namespace com.obrotro.wi.pageutils.clientdetection
{
    /// <summary>
    /// Utility methods based on the client detection.
    /// </summary>
    public class DetectionUtils
    {
        private const String COOKIE_RADE_DETECTION_START = "CTX_RadeDetectionStart";

        private DetectionUtils()
        {
        }

        /// <summary>
        /// Only AUTO mode with streaming-only detection marks the start; removal below also covers
        /// SILENT mode once a streaming result exists.
        /// </summary>
        public static void setRadeDetectionStartCookie(WIContext wiContext, ClientDetectionWizardState sWizardInfo)
        {
            if (Mode.AUTO.Equals(sWizardInfo.getMode()) && sWizardInfo.detectRadeOnly() == true)
            {
                wiContext.getUserEnvironmentAdaptor().getUserState().put(COOKIE_RADE_DETECTION_START, "True");
            }
        }

        public static void clearRadeDetectionStartCookie(WIContext wiContext, ClientDetectionWizardState sWizardInfo)
        {
            Mode mode = sWizardInfo.getMode();
            if (sWizardInfo.detectRadeOnly() == true)
            {
                if (Mode.AUTO.Equals(mode) || (Mode.SILENT.Equals(mode) && sWizardInfo.hasStreamingClientResult()))
                {
                    wiContext.getUserEnvironmentAdaptor().getUserState().remove(COOKIE_RADE_DETECTION_START);
                }
            }
        }

        public static bool getRadeDetectionStartCookie(WIContext wiContext)
        {
            // Reported false whenever streaming is not usable, even if the marker is still stored.
            return getStreamingAccessPresent(wiContext) && "True".Equals(wiContext.getUserEnvironmentAdaptor().getUserState().get(COOKIE_RADE_DETECTION_START));
        }

        public static bool getDualAccessMethod(WIContext wiContext)
        {
            return getStreamingAccessPresent(wiContext) && getRemoteAccessPresent(wiContext);
        }

        public static bool getStreamingAccessPresent(WIContext wiContext)
        {
            // Streaming counts only when enabled in the configuration and both the OS and the
            // browser plugin are capable.
            return wiContext.getConfiguration().getAppAccessMethodConfiguration().isEnabledAppAccessMethod(com.obrotro.wing.types.AppAccessMethod.STREAMING) && Include.getOsRadeCapable(wiContext) && Include.getBrowserRadePluginCapable(wiContext);
        }

        public static bool getRemoteAccessPresent(WIContext wiContext)
        {
            return wiContext.getConfiguration().getAppAccessMethodConfiguration().isEnabledAppAccessMethod(com.obrotro.wing.types.AppAccessMethod.REMOTE);
        }

        /// <summary>
        /// Returns the most preferred, available, client type based on what clients are available to the user.
        /// </summary>
        /// <param name="wiContext"></param>
        /// <returns></returns>
        public static ClientType getPreferredRemoteClientType(WIContext wiContext)
        {
            ClientType ct = null;

            // A null mode is not ADVANCED, so the list holds at most the first available client.
            java.util.List remoteClientTypes = createRemoteClientList(wiContext, null);

            // get out if there's no remote clients to show
            if (!remoteClientTypes.isEmpty())
            {
                // The list's element is converted via its string form back to a ClientType.
                ct = ClientType.getClientTypeFromString(remoteClientTypes.get(0).ToString());
            }

            return ct;
        }

        /// <summary>
        /// Returns a list of clients to detect against depending on if streaming is enabled and if streaming is supported on this platform.
        /// </summary>
        /// <param name="wiContext"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static java.util.List createStreamingClientList(WIContext wiContext, Mode mode)
        {
            java.util.List streamingClientTypes = new java.util.ArrayList();

            // if streaming is enabled
            if (getStreamingAccessPresent(wiContext))
            {
                // Don't detect streaming if in ADVANCED mode
                if (!Mode.ADVANCED.Equals(mode))
                {
                    streamingClientTypes.add(ClientType.RADE);
                }
            }
            return streamingClientTypes;
        }

        /// <summary>
        /// Returns the available remote clients for this user.
        /// </summary>
        /// <param name="wiContext"></param>
        /// <returns></returns>
        public static java.util.List getAvailableRemoteClients(WIContext wiContext)
        {
            ClientDeploymentConfiguration clientDeployConfig = wiContext.getConfiguration().getClientDeploymentConfiguration();
            // Copied into a new list so the removals below leave the configuration's collection
            // unchanged.
            java.util.List availableRemoteClients = new java.util.ArrayList((java.util.Collection)clientDeployConfig.getEnabledClients());

            // if the system doesn't support running java, remove java from the list.
            if (!ClientUtils.isJavaClientSupported(wiContext))
            {
                availableRemoteClients.remove(MPSClientType.JAVA);
            }
            if (!ClientUtils.isRDPClientSupported(wiContext))
            {
                availableRemoteClients.remove(MPSClientType.EMBEDDED_RDP);
            }

            return availableRemoteClients;
        }

        /// <summary>
        /// Returns a list of clients to detect against depending on what remote clients are enabled and if the 
        /// system supports running those types of clients.
        /// </summary>
        /// <param name="wiContext"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static java.util.List createRemoteClientList(WIContext wiContext, Mode mode)
        {
            // Create and fill the list of remote client types to detect
            java.util.List remoteClientTypes;

            // If remote is enabled
            if (wiContext.getConfiguration().getAppAccessMethodConfiguration().isEnabledAppAccessMethod(com.obrotro.wing.types.AppAccessMethod.REMOTE))
            {
                // silent mode that the user has forced their client type and bypassed it with sl= doesn't need to detect
                if (java.lang.Boolean.TRUE.Equals(wiContext.getUserPreferences().getForcedClient()) && Mode.SILENT.Equals(mode))
                {
                    // A forced client in SILENT mode yields only the user's selected client,
                    // skipping the enabled-client list.
                    remoteClientTypes = new java.util.ArrayList();
                    remoteClientTypes.add(Include.getSelectedRemoteClient(wiContext));
                }
                else
                {
                    remoteClientTypes = getAvailableRemoteClients(wiContext);
                }
            }
            else
            {
                remoteClientTypes = new java.util.ArrayList();
            }

            java.util.List clientTypeList = new java.util.ArrayList();
            java.util.Iterator iter = remoteClientTypes.iterator();

            // Only get the next client if they are running AdvancedMode Client Detection
            if (Mode.ADVANCED.Equals(mode))
            {
                // fill the list of remote client types to detect
                while (iter.hasNext())
                {
                    clientTypeList.add(ClientType.getClientTypeFromMPSClientType(((MPSClientType)iter.next())));
                }
            }
            else // Otherwise only get the first client
            {
                if (iter.hasNext())
                    clientTypeList.add(ClientType.getClientTypeFromMPSClientType(((MPSClientType)iter.next())));
            }

            return clientTypeList;
        }


        public static bool clientsAvailableForDetection(WIContext wiContext, Mode mode)
        {
            // True when at least one remote or streaming client would be detected for this mode.
            return (createRemoteClientList(wiContext, mode).size() + createStreamingClientList(wiContext, mode).size() > 0);
        }

        public static bool hasClientForLaunch(WIContext wiContext, com.obrotro.wing.webpn.ResourceInfo resource)
        {
            ClientDetectionWizardState wizardState = Include.getWizardState(wiContext);
            // A resource is launchable when it offers an access method for which detection
            // produced a client.
            bool hasRemoteClient = resource.isAccessMethodAvailable(com.obrotro.wing.webpn.AccessMethod.DISPLAY) && wizardState.hasRemoteClientResult();
            bool hasStreamingClient = resource.isAccessMethodAvailable(com.obrotro.wing.webpn.AccessMethod.STREAM) && wizardState.hasStreamingClientResult();
            return (hasRemoteClient || hasStreamingClient);
        }

        public static bool hasClientForRemoteLaunch(WIContext wiContext)
        {
            return Include.getWizardState(wiContext).hasRemoteClientResult();
        }

        /// <summary>
        /// Hide wizard help based on the installer caption state being set to off,
        /// the whatclientdetect=1 being in the session info and the no caption detection being passed in the session info.
        /// </summary>
        /// <param name="wiContext"></param>
        /// <returns></returns>
        public static bool hideWizardHelpLinks(WIContext wiContext)
        {
            // Help links are hidden when the install caption is off, the wizard is unsupported, or
            // the site runs in AGE embedded or indirect mode.
            return wiContext.getConfiguration().getClientDeploymentConfiguration().getShowInstallCaption() == InstallCaptionState.OFF ||
                !Include.clientWizardSupported(wiContext) || AGEUtilities.isAGEEmbeddedOrIndirectMode(wiContext);
        }

        /// <summary>
        /// Checks if the user's preferred client is ICAJava and if the configuration file
        /// specifies fallback to Java client.
        /// </summary>
        /// <param name="wiContext"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static bool isJavaFallbackModeEnabled(WIContext wiContext, JavaFallbackMode mode)
        {
            ClientType ct = getPreferredRemoteClientType(wiContext);
            JavaFallbackMode javaFallbackMode = wiContext.getConfiguration().getClientDeploymentConfiguration().getJavaFallbackMode();

            // Requires the configured fallback mode to equal the one asked for, Java to be
            // supported, and the preferred remote client to be NATIVE.
            return javaFallbackMode != null && javaFallbackMode.Equals(mode)
                && ClientUtils.isJavaClientSupported(wiContext) && ClientType.NATIVE.Equals(ct);
        }

        /// <summary>
        /// Checks if the streaming client needs to be upgraded and administrator
        /// has enabled automatic upgrade of clients.
        /// </summary>
        /// <param name="wiContext"></param>
        /// <returns></returns>
        public static bool promptForStreamingUpgrade(WIContext wiContext)
        {
            return Include.getWizardState(wiContext).getStreamingCanUpgrade() && wiContext.getConfiguration().getClientDeploymentConfiguration().isUpgradeClientsAtLogin();
        }

        /// <summary>
        /// Checks if the ica client detected needs upgrade and administrator has enabled
        /// automatic upgrade clients.
        /// </summary>
        /// <param name="wiContext"></param>
        /// <returns></returns>
        public static bool promptForLocalIcaUpgrade(WIContext wiContext)
        {
            return Include.getWizardState(wiContext).getRemoteCanUpgrade() && wiContext.getConfiguration().getClientDeploymentConfiguration().isUpgradeClientsAtLogin();
        }

        /// <summary>
        /// Checks whether the detected client is a valid client or not with regards
        /// to whether it is present in usable clients.
        /// </summary>
        /// <param name="wiContext"></param>
        /// <returns></returns>
        public static bool isValidClientDetectionResult(WIContext wiContext)
        {
            bool validResult = true; // valid unless proven otherwise

            AppAccessMethodConfiguration appAccessMethodConfig = wiContext.getConfiguration().getAppAccessMethodConfiguration();
            // Don't check for remote if remote is disabled
            if (appAccessMethodConfig.isEnabledAppAccessMethod(com.obrotro.wing.types.AppAccessMethod.REMOTE))
            {
                ClientDetectionWizardState wizardState = Include.getWizardState(wiContext);
                Client remoteClient = wizardState.getRemoteClientResult();

                // ok if there's not detection result
                if (remoteClient != null)
                {
                    // ADVANCED mode is used to get every available client, not just the first.
                    java.util.List remoteClientTypes = createRemoteClientList(wiContext, Mode.ADVANCED); //To check against possible downloads 

                    // if the UI should show the java redirect, add this java client as a possibe client for download
                    if (isJavaFallbackModeEnabled(wiContext, JavaFallbackMode.MANUAL) ||
                        isJavaFallbackModeEnabled(wiContext, JavaFallbackMode.AUTO))
                    {
                        // With Java fallback enabled, a detected Java client counts as valid even
                        // if Java is not among the enabled clients.
                        remoteClientTypes.add(ClientType.JAVA);
                    }

                    ClientType clientType = remoteClient.getClientType();
                    // An unexpected detected client type makes the result invalid.
                    validResult = remoteClientTypes.contains(clientType);
                }
            }
            return validResult;
        }

    }
}
