/*
 * Runs silent environment and client detection before login. Each request takes exactly one
 * branch, in this order: environment detection; client detection, which prepares wizard state and
 * the client lists and sets a session flag; a single reload to clear an info bar while that flag
 * is set; and finally completion. isDetectionRequired combines the same three tests, and
 * PreLoginUIPage uses it to decide whether to redirect here. The page always renders and commits
 * and destroys user environment state on every request.
 */
using com.obrotro.wi.controls;
using com.obrotro.wing;

using com.obrotro.wi.clientdetect;
using com.obrotro.wi.localization;
using com.obrotro.wi.mvc;
using com.obrotro.wi.pageutils.clientdetection;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.types;

using System.Collections.Generic;

using System;

namespace com.obrotro.wi.pages.auth
{
    public class SilentDetection : StandardPage
    {
        public SilentDetectionPageControl viewControl;

        /// <summary>
        /// Session key for the reload flag, stored as the strings "True" and "False".
        /// </summary>
        private const string SV_NEED_RELOAD_TO_KILL_INFOBAR = "NeedReloadToKillInfoBar";

        public SilentDetection(WIContext wiContext)
            : base(wiContext)
        {
			this.viewControl = new SilentDetectionPageControl();
            wiContext.getWebAbstraction().setRequestContextAttribute("viewControl", this.viewControl);
        }

        public override bool performImp()
        {
            WebAbstraction webAbstraction = this.wiContext.getWebAbstraction();
            UserEnvironmentAdaptor userEnv = this.wiContext.getUserEnvironmentAdaptor();

			// Runs before the checks below, which read the user environment.
			ClientUtils.transferClientInformationCookie(webAbstraction, this.wiContext.getUserEnvironmentAdaptor());

            if (isEnvironmentDetectionRequired(wiContext))
            {
                this.viewControl.detectEnvironment = true;
            }
            else if (isClientDetectionRequired(wiContext))
            {
                this.viewControl.detectClients = true;
                // The next request that finds no detection pending takes the reload branch once,
                // and that branch clears the flag.
                setNeedsReloadToKillInfoBar(wiContext, true);

                recordCurrentPageURL();
                prepareDetection();
            }
            else if (getNeedsReloadToKillInfoBar(wiContext))
            {
                this.viewControl.needsReloadToKillInfoBar = true;
                setNeedsReloadToKillInfoBar(wiContext, false);
            }
            else
            {
                this.viewControl.silentDetectionComplete = true;
            }

            // Done on every branch, since performImp always returns true.
            userEnv.commitState();
            userEnv.destroy();

            return true;
        }

        private void prepareDetection()
        {
            ClientDetectionWizardState wizardState = Include.getWizardState(this.wiContext);
            // Invocation state is cleared and SILENT mode set before the lists are built, because
            // both list builders are given getMode().
            wizardState.clearInvocationState();
            wizardState.setMode(Mode.SILENT);

            // Only an explicit Boolean TRUE forced-client preference tells the wizard to keep the
            // same client; null or false leaves it alone.
            if (java.lang.Boolean.TRUE.Equals(this.wiContext.getUserPreferences().getForcedClient()))
            {
                wizardState.setKeepSameClient(true);
            }

            java.util.List remoteClients = DetectionUtils.createRemoteClientList(this.wiContext, wizardState.getMode());
            java.util.List streamingClients = DetectionUtils.createStreamingClientList(this.wiContext, wizardState.getMode());

            wizardState.setRemoteClientsToDetect(remoteClients);
            wizardState.setStreamingClientsToDetect(streamingClients);

            // Only the first entry of each list goes to the view control; an empty list gives "".
            this.viewControl.remoteClientToDetect = getClientToDetect(remoteClients);
            this.viewControl.streamingClientToDetect = getClientToDetect(streamingClients);

            ClientManager clientManager = Include.getClientManager(this.wiContext.getStaticEnvironmentAdaptor());

            this.viewControl.serverRemoteClientVersion = WizardUtil.getClientVersionNumber(clientManager, this.wiContext.getClientInfo().getClientPlatform(), this.wiContext.getCurrentLocale());
            // The streaming version always uses the STREAMING_WIN32 platform, while the remote
            // version uses the platform the client reported.
            this.viewControl.serverStreamingClientVersion = WizardUtil.getClientVersionNumber(clientManager, ClientPlatform.STREAMING_WIN32, this.wiContext.getCurrentLocale());

            if (DetectionUtils.isJavaFallbackModeEnabled(this.wiContext, JavaFallbackMode.AUTO))
            {
                this.viewControl.useJavaFallback = true;
            }

            // True only when the first remote client is exactly "Rdp-Embedded", compared
            // case-sensitively.
            this.viewControl.showRdpClassId = "Rdp-Embedded".Equals(this.viewControl.remoteClientToDetect);
        }

        private String getClientToDetect(java.util.List clientList)
        {
            String clientName = "";
            if (clientList.size() > 0)
            {
                clientName = clientList.get(0).ToString();
            }
            return clientName;
        }
        
        public static bool isDetectionRequired(WIContext wiContext)
        {
            // The tests are evaluated left to right in the same order as the branches in
            // performImp.
            return isEnvironmentDetectionRequired(wiContext) || isClientDetectionRequired(wiContext) || getNeedsReloadToKillInfoBar(wiContext);
        }

        static bool isEnvironmentDetectionRequired(WIContext wiContext)
        {
            return ClientUtils.clientDetectionRequired(wiContext.getUserEnvironmentAdaptor());
        }

        static bool isClientDetectionRequired(WIContext wiContext)
        {
            bool detectionRequired = false;

            // All three conditions must hold, so once the wizard has run, client detection is not
            // required again.
            if (Include.isWizardModeSupported(wiContext, Mode.SILENT) &&
                DetectionUtils.clientsAvailableForDetection(wiContext, Mode.SILENT) &&
                !Include.getWizardState(wiContext).hasWizardRun())
            {
                detectionRequired = true;
            }
            return detectionRequired;
        }

        static void setNeedsReloadToKillInfoBar(WIContext wiContext, bool value)
        {
            wiContext.getWebAbstraction().setSessionAttribute(SV_NEED_RELOAD_TO_KILL_INFOBAR, (!value) ? "False" : "True");
        }

        static bool getNeedsReloadToKillInfoBar(WIContext wiContext)
        {
            // Both a missing attribute and "False" read as false.
            return ("True".Equals(wiContext.getWebAbstraction().getSessionAttribute(SV_NEED_RELOAD_TO_KILL_INFOBAR)));
        }
    }
}
