/*
 * Holds the outcome of a client detection run together with the settings of the current wizard
 * invocation. setDetectionResult turns raw result strings into Client and IcoStatus values, first
 * copying the previous client results into the "old" fields. The query methods read those values.
 * isScriptedLocalIcaLaunchPossible and isRADEClientAvailable report false until a full,
 * non-alternate result has been recorded. clearInvocationState resets only the per-invocation
 * fields (mode, the client lists to detect and the three flags) and leaves the results, wizardRun
 * and detectionResultSet untouched, so results outlive an invocation.
 */
using System;

using com.obrotro.wi.clientdetect.type;

namespace com.obrotro.wi.clientdetect
{
    public class ClientDetectionWizardState
    {
        /// <summary>
        /// Set only by the non-alternate branch of setDetectionResult; it gates
        /// isScriptedLocalIcaLaunchPossible and isRADEClientAvailable.
        /// </summary>
        private bool detectionResultSet;
        /// <summary>
        /// Set by both branches of setDetectionResult, so it can be true while detectionResultSet
        /// is still false.
        /// </summary>
        private bool wizardRun;
        Mode mode;
        java.util.List remoteClientsToDetect;
        java.util.List streamingClientsToDetect;
        bool invokedFromToolbar;
        bool invokedAtLogin;
        bool keepSameClient;

        /// <summary>
        /// Both result clients and icoStatus stay null until a non-alternate result is recorded.
        /// </summary>
        Client remoteClientResult;
        Client streamingClientResult;
        IcoStatus icoStatus;
        bool incorrectZoneResult;
        String rdpClassID;
        //These are left over from a previous detection 
        Client oldRemoteClientResult;
        Client oldStreamingClientResult;

        /// <summary>
        /// icoStatus and both result clients are left null here; rdpClassID starts as an empty
        /// string rather than null.
        /// </summary>
        public ClientDetectionWizardState()
        {
            detectionResultSet = false;
            wizardRun = false;
            mode = null;
            remoteClientsToDetect = null;
            streamingClientsToDetect = null;
            invokedFromToolbar = false;
            invokedAtLogin = false;
            keepSameClient = false;
            incorrectZoneResult = false;
            rdpClassID = "";
        }

        /// <summary>
        /// Results and the wizardRun and detectionResultSet flags are deliberately not touched, so
        /// a later invocation can still read the last detection.
        /// </summary>
        public virtual void clearInvocationState()
        {
            mode = null;
            remoteClientsToDetect = null;
            streamingClientsToDetect = null;
            invokedFromToolbar = false;
            invokedAtLogin = false;
            keepSameClient = false;
        }

        public virtual void setDetectionResult(String remoteClientResultStr, String streamingClientResultStr, String alternateResult, String rdpClassIDResult, String icoStatusStr)
        {
            // The copies are taken before any check, so they are overwritten even when the call
            // then throws. On the alternate path the old and current values end up identical.
            oldRemoteClientResult = remoteClientResult;
            oldStreamingClientResult = streamingClientResult;

            // A non-empty alternate result only marks the wizard as run. All parsed results keep
            // their previous values and detectionResultSet is not changed.
            if ((alternateResult != null) && (!(alternateResult.Equals("")))) //$NON-NLS-1$
            {
                wizardRun = true;
            }
            else
            {
                // The three strings are required only on this path; rdpClassIDResult may be
                // anything and is validated below.
                if ((remoteClientResultStr == null) || (streamingClientResultStr == null) || (icoStatusStr == null))
                {
                    throw new java.lang.IllegalArgumentException("Must have a remote client,  streaming client and ico status result, if there is no alternative result."); //$NON-NLS-1$
                }

                // Cleared first so that an unparseable string or a client of the wrong kind leaves
                // null instead of the previous result.
                remoteClientResult = null;
                Client possibleRemoteClient = Client.getClientFromString(remoteClientResultStr);
                if (possibleRemoteClient != null)
                {
                    // A client whose type is not remote is dropped, so a streaming client given in
                    // the remote slot yields a null remote result.
                    if (possibleRemoteClient.getClientType().isRemote())
                    {
                        remoteClientResult = possibleRemoteClient;
                    }
                }

                streamingClientResult = null;
                Client possibleStreamingClient = Client.getClientFromString(streamingClientResultStr);
                if (possibleStreamingClient != null)
                {
                    // Same filter for the streaming slot: a remote client given here yields null.
                    if (possibleStreamingClient.getClientType().isStreaming())
                    {
                        streamingClientResult = possibleStreamingClient;
                    }
                }

                // An unrecognised status falls back to NOT_PRESENT, so icoStatus is never null
                // after this branch.
                IcoStatus gsstatus = IcoStatus.getIcoStatusFromString(icoStatusStr);
                if (gsstatus != null)
                {
                    icoStatus = gsstatus;
                }
                else
                {
                    icoStatus = IcoStatus.NOT_PRESENT;
                }

                // The zone flag comes only from the remote client and is false when there is none.
                incorrectZoneResult = false;
                if (remoteClientResult != null)
                {
                    incorrectZoneResult = remoteClientResult.isIncorrectZone();
                }

                // Validate input
                if (WizardUtil.isValidRdpClassId(rdpClassIDResult))
                {
                    // A valid id is stored upper-cased, and an invalid one becomes an empty
                    // string.
                    rdpClassID = rdpClassIDResult.ToUpper();
                }
                else
                {
                    rdpClassID = "";
                }

                detectionResultSet = true;
                wizardRun = true;
            }
        }

        /// <summary>
        /// True when neither slot holds a client, including before any result is recorded.
        /// </summary>
        public virtual bool hasNoClientResult()
        {
            return (getStreamingClientResult() == null) && (getRemoteClientResult() == null);
        }

        public virtual IcoStatus getIcoStatusResult()
        {
            return icoStatus;
        }

        public virtual Client getStreamingClientResult()
        {
            return streamingClientResult;
        }

        public virtual Client getRemoteClientResult()
        {
            return remoteClientResult;
        }

        public virtual bool getRemoteCanUpgrade()
        {
            // False when there is no remote result.
            return (remoteClientResult != null) ? remoteClientResult.isUpgradeable() : false;
        }

        public virtual bool getStreamingCanUpgrade()
        {
            return (streamingClientResult != null) ? streamingClientResult.isUpgradeable() : false;
        }

        public virtual bool getIncorrectZone()
        {
            return incorrectZoneResult;
        }

        public virtual String getRdpClassID()
        {
            return rdpClassID;
        }

        public virtual bool hasStreamingClientResult()
        {
            return getStreamingClientResult() != null;
        }

        public virtual bool hasRemoteClientResult()
        {
            return getRemoteClientResult() != null;
        }

        public virtual bool getResultForcedByUser()
        {
            // A remote client that was not auto-detected counts as forced by the user; with no
            // remote client the answer is false.
            return (remoteClientResult != null) ? !remoteClientResult.isAutoDetected() : false;
        }

        public virtual void setRemoteClientsToDetect(java.util.List clients)
        {
            remoteClientsToDetect = clients;
        }

        public virtual java.util.List getRemoteClientsToDetect()
        {
            return remoteClientsToDetect;
        }

        public virtual String getRemoteClientsToDetectAsString()
        {
            return convertClientListToString(remoteClientsToDetect);
        }

        public virtual void setStreamingClientsToDetect(java.util.List clients)
        {
            streamingClientsToDetect = clients;
        }

        public virtual java.util.List getStreamingClientsToDetect()
        {
            return streamingClientsToDetect;
        }

        public virtual String getStreamingClientsToDetectAsString()
        {
            return convertClientListToString(streamingClientsToDetect);
        }

        /// <summary>
        /// True only when no remote clients are requested, either because the list is null or
        /// empty, and at least one streaming client is. For example, remote null and streaming [x]
        /// give true, while both null give false.
        /// </summary>
        public virtual bool detectRadeOnly()
        {
            return ((remoteClientsToDetect == null || remoteClientsToDetect.isEmpty()) &&
                    streamingClientsToDetect != null && !streamingClientsToDetect.isEmpty());
        }

        /// <summary>
        /// Joins the items' ToString values with commas and then drops the trailing comma, so [A,
        /// B] gives "A,B" and an empty list gives "". The list must not be null, because iterator()
        /// is called on it directly.
        /// </summary>
        private String convertClientListToString(java.util.List clientList)
        {
            String result = "";
            java.util.Iterator clientIterator = clientList.iterator();
            while (clientIterator.hasNext())
            {
                result = result + clientIterator.next().ToString() + ","; //$NON-NLS-1$
            }
            if (result.EndsWith(","))
            {
                // Substring(0, Length - 1) removes only the final comma.
                result = result.Substring(0, (result.Length - 1) - (0));
            }
            return result;
        }

        public virtual bool hasDetectionResult()
        {
            return detectionResultSet;
        }

        public virtual bool hasWizardRun()
        {
            return wizardRun;
        }

        public virtual void setMode(Mode mode)
        {
            this.mode = mode;
        }

        public virtual Mode getMode()
        {
            return mode;
        }

        public virtual bool isInHiddenFrame()
        {
            // Only SILENT mode counts as running in a hidden frame; a null mode gives false.
            return mode == Mode.SILENT;
        }

        public virtual void setInvokedFromToolbar(bool value)
        {
            invokedFromToolbar = value;
        }

        public virtual bool getInvokedFromToolbar()
        {
            return invokedFromToolbar;
        }

        public virtual void setInvokedAtLogin(bool value)
        {
            invokedAtLogin = value;
        }

        public virtual bool getInvokedAtLogin()
        {
            return invokedAtLogin;
        }

        public virtual void setKeepSameClient(bool keepSameClient)
        {
            this.keepSameClient = keepSameClient;
        }

        public virtual bool isKeepSameClient()
        {
            return keepSameClient;
        }

        /// <summary>
        /// Requires a recorded result, a remote client of type NATIVE, an ICO status other than
        /// NOT_PRESENT, and a client that is not in the wrong zone.
        /// </summary>
        public virtual bool isScriptedLocalIcaLaunchPossible()
        {
            bool result;
            if (!detectionResultSet)
                result = false;
            else
            {
                Client remoteClient = getRemoteClientResult();

                result = ((remoteClient != null) && (ClientType.NATIVE.Equals(remoteClient.getClientType())) &&
                        (getIcoStatusResult() != null) && (getIcoStatusResult() != IcoStatus.NOT_PRESENT)
                        &&
                        (!remoteClient.isIncorrectZone()));
            }
            return result;
        }

        /// <summary>
        /// Only a streaming client of type RADE counts; any other streaming client gives false.
        /// </summary>
        public virtual bool isRADEClientAvailable()
        {
            bool result;
            if (!detectionResultSet)
                result = false;
            else
            {
                Client streamingClient = getStreamingClientResult();

                result = ((streamingClient != null) && (ClientType.RADE.Equals(streamingClient.getClientType())));
            }
            return result;
        }

        /// <summary>
        /// Returns the remote result as it stood before the most recent setDetectionResult call.
        /// </summary>
        public virtual Client getOldRemoteClientResult()
        {
            return oldRemoteClientResult;
        }

        public virtual Client getOldStreamingClientResult()
        {
            return oldStreamingClientResult;
        }
    }
}
