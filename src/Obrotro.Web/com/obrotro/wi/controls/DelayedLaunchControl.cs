using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using com.obrotro.wing.webpn;
using com.obrotro.wing;
using com.obrotro.wi.mvc;
using java.util;
using java.lang;

namespace com.obrotro.wi.controls
{
    /// <summary>
    /// Keeps track of the resources that are delay launch enabled
    /// 1. Maintains 'awaiting' list that are currently in the process of getting restarted or powered on
    /// and are not ready to launch yet
    /// 2. Maintains 'ready' list that are powered on or restarted and are ready to launch
    /// 3. Maintains 'delayedLaunchHistory' list that are delay launch enabled application that are were manually
    /// stopped by the user after clicking on the delay launch link.
    /// 4. Maintains 'powerOffResources' list that are simple launch applications that needs to be turned
    /// off or logoff by the user after launch workspace session
    /// </summary>
    public class DelayedLaunchControl
    {
        public Map awaitingDesktops;
        public Map awaitingApps;
        public Map awaitingContent;
        public Map readyToLaunchResources;
        public List delayedLaunchHistory;
        public Set powerOffResources;
        public Set restartingResources;
        public WIContext wiContext;

        public DelayedLaunchControl(WIContext wiContext)
        {
            awaitingDesktops = new HashMap();
            awaitingApps = new HashMap();
            awaitingContent = new HashMap();
            readyToLaunchResources = new HashMap();
            delayedLaunchHistory = new ArrayList();
            // Both sets start with an initial capacity of 5; they still grow as needed.
            powerOffResources = new HashSet(5);
            restartingResources = new HashSet(5);
            this.wiContext = wiContext;
        }

        public virtual bool hasAwaitingDesktops()
        {
            return (!awaitingDesktops.isEmpty());
        }
        public virtual bool hasAwaitingContent()
        {
            return (!awaitingContent.isEmpty());
        }
        public virtual bool hasAwaitingApps()
        {
            return (!awaitingApps.isEmpty());
        }

        /// <summary>
        /// True when any of the three awaiting maps is non-empty; ready resources are not counted.
        /// </summary>
        public virtual bool hasAwaitingResources()
        {
            bool hasAwaiting = false;
            if (hasAwaitingApps() || hasAwaitingDesktops() || hasAwaitingContent())
            {
                hasAwaiting = true;
            }
            return hasAwaiting;
        }

        public virtual bool hasAwaitingResource(String appId)
        {
            if (appId == null)
            {
                throw new IllegalArgumentException();
            }

            bool retVal = awaitingApps.containsKey(appId) || awaitingDesktops.containsKey(appId)
                || awaitingContent.containsKey(appId);

            return retVal;
        }

        public virtual bool hasDelayedLaunchHistory()
        {
            return (!delayedLaunchHistory.isEmpty());
        }

        public virtual bool hasDelayedLaunchHistory(String appId)
        {
            if (appId == null)
            {
                throw new IllegalArgumentException();
            }
            return delayedLaunchHistory.contains(appId);
        }

        public virtual bool hasReadyToLaunchResources()
        {
            return (!readyToLaunchResources.isEmpty());
        }

        public virtual bool hasReadyToLaunchResource(String appId)
        {
            if (appId == null)
            {
                throw new IllegalArgumentException();
            }

            return readyToLaunchResources.containsKey(appId);
        }

        /// <summary>
        /// Merges into a new map so the returned key set is a snapshot; changes to it do not touch
        /// the awaiting maps. A duplicate id across maps appears once.
        /// </summary>
        public virtual Set getAwaitingResourceIds()
        {
            Map awaitingResources = new HashMap();
            awaitingResources.putAll(awaitingApps);
            awaitingResources.putAll(awaitingDesktops);
            awaitingResources.putAll(awaitingContent);

            return awaitingResources.keySet();
        }

        public virtual Set getReadyToLaunchResourceIds()
        {
            // This key set is backed by the live map, so removing from it removes ready entries.
            return readyToLaunchResources.keySet();
        }

        ///Adds the resource into the awaiting list and also removes its history.  
        ///This ensures that the resource cannot be in both the awaiting and history lists.
        public virtual void addAwaitingResource(ResourceInfo resInfo, RetryControl retryControl)
        {
            if (retryControl == null || null == resInfo)
            {
                throw new IllegalArgumentException();
            }

            string appId = resInfo.getId();

            //remove the history first (before we put into awaiting), otherwise we would be
            //violating the range rule for the two lists
            delayedLaunchHistory.remove(appId);

            // A resource of any other type is silently ignored, but its history has already been
            // removed above.
            if (resInfo is DesktopInfo)
            {
                awaitingDesktops.put(appId, retryControl);
            }
            else if (resInfo is ApplicationInfo)
            {
                awaitingApps.put(appId, retryControl);
            }
            else if (resInfo is DocumentInfo)
            {
                awaitingContent.put(appId, retryControl);
            }
        }

        /// <summary>
        /// Looks in apps, then desktops, then content; returns null when the id is awaiting
        /// nowhere.
        /// </summary>
        public virtual RetryControl getAwaitingResourceRetryControl(String appId)
        {
            if (appId == null)
            {
                throw new IllegalArgumentException();
            }

            RetryControl retryControl = (RetryControl)awaitingApps.get(appId);
            if (retryControl == null)
            {
                retryControl = (RetryControl)awaitingDesktops.get(appId);
            }
            if (retryControl == null)
            {
                retryControl = (RetryControl)awaitingContent.get(appId);
            }

            return retryControl;
        }

        ///changes an awaiting resource to a 'ready to launch' status
        public virtual void changeAwaitingResourceToReady(String appId, AppLaunchInfo launchInfo)
        {
            if (appId == null || null == launchInfo)
            {
                throw new IllegalArgumentException();
            }

            bool wasAwaiting = false;
            // A desktop id is only taken from the desktop map when launchInfo says it is a
            // desktop; otherwise the desktop map is never checked here.
            if (launchInfo.getIsDesktop() && awaitingDesktops.containsKey(appId))
            {
                wasAwaiting = true;
                awaitingDesktops.remove(appId);
            }
            else if (awaitingApps.containsKey(appId))
            {
                wasAwaiting = true;
                awaitingApps.remove(appId);
            }
            else if (awaitingContent.containsKey(appId))
            {
                wasAwaiting = true;
                awaitingContent.remove(appId);
            }

            // Only a resource that was awaiting becomes ready; an unknown id leaves all lists
            // unchanged. Becoming ready also drops any pending power off.
            if (wasAwaiting)
            {
                powerOffResources.remove(appId);
                readyToLaunchResources.put(appId, launchInfo);
            }
        }

        ///Adds the resource into the ready to launch list
        public virtual void addReadyToLaunchResource(String appId, AppLaunchInfo launchInfo)
        {
            if (appId == null || null == launchInfo)
            {
                throw new IllegalArgumentException();
            }

            readyToLaunchResources.put(appId, launchInfo);
        }

        ///removes the resource from the awaiting list if it was there.
        public virtual void removeAwaitingResource(String appId)
        {
            if (appId == null)
            {
                throw new IllegalArgumentException();
            }

            awaitingApps.remove(appId);
            awaitingDesktops.remove(appId);
            awaitingContent.remove(appId);
        }

        /// <summary>
        /// Get the AppLaunchInfo object of a delay-launch enabled resource that is ready to launch
        /// after powered on or restarted.
        /// </summary>
        /// <param name="appId">appId of the delay-launch enabled resource.</param>
        /// <returns>The AppLaunchInfo object, or null if the resource is not ready to launch. </returns>
        public virtual AppLaunchInfo getResourceLaunchInfo(String appId)
        {
            if (appId == null)
                throw new IllegalArgumentException();

            return (AppLaunchInfo)readyToLaunchResources.get(appId);
        }

        ///removes the resource from the ready to launch list if it exists there.
        public virtual void removeReadyToLaunchResource(String appId, bool keepHistory)
        {
            if (appId == null)
            {
                throw new IllegalArgumentException();
            }

            if (readyToLaunchResources.containsKey(appId))
            {
                // History is added only when the id was actually ready, so calling this twice does
                // not add it again.
                if (keepHistory)
                {
                    //remove adds the resource to the history list (delayedLaunchHistory) so that a stopped resource
                    //is never presented as available for launch
                    delayedLaunchHistory.add(appId);
                }
                readyToLaunchResources.remove(appId);
            }
        }

        ///removes the resource from the delay launch history if it exists there.
        ///can be used to explicitly remove an apps history when the app is manually powered back on
        ///by its status thread (instead of by the session timeout)
        public virtual void removeResourceHistory(String appId)
        {
            if (appId == null)
            {
                throw new IllegalArgumentException();
            }

            // ArrayList.remove(Object) drops only the first match, so an id added to history twice
            // leaves one copy.
            delayedLaunchHistory.remove(appId);
        }

        public virtual void addPowerOffResource(String appId)
        {
            if (appId == null)
            {
                throw new IllegalArgumentException();
            }

            powerOffResources.add(appId);
        }

        public virtual void removePowerOffResource(String appId)
        {
            if (appId == null)
            {
                throw new IllegalArgumentException();
            }

            powerOffResources.remove(appId);
        }

        public virtual bool hasPowerOffResource(String appId)
        {
            if (appId == null)
            {
                throw new IllegalArgumentException();
            }

            return powerOffResources.contains(appId);
        }

        public virtual void addRestartingResource(String appId)
        {
            if (appId == null)
            {
                throw new IllegalArgumentException();
            }

            restartingResources.add(appId);
        }

        public virtual void removeRestartingResource(String appId)
        {
            if (appId == null)
            {
                throw new IllegalArgumentException();
            }

            restartingResources.remove(appId);
        }

        public virtual bool hasRestartingResource(String appId)
        {
            if (appId == null)
            {
                throw new IllegalArgumentException();
            }

            return restartingResources.contains(appId);
        }

        /// <summary>
        /// The ids of the desktops awaiting launch.
        /// </summary>
        public virtual Enumeration getAwaitingDesktopKeys()
        {
            return Collections.enumeration(awaitingDesktops.keySet());
        }

        public virtual RetryControl getAwaitingDesktopRetryControl(String appId)
        {
            return (RetryControl)awaitingDesktops.get(appId);
        }

        /// <summary>
        /// The ids in the delayed launch history, oldest first.
        /// </summary>
        public virtual String[] getDelayedLaunchHistoryDesktopKeys()
        {
            return (String[])delayedLaunchHistory.toArray(new String[delayedLaunchHistory.size()]);
        }

        /// does not keep history
        public virtual void clear()
        {
            awaitingApps.clear();
            awaitingDesktops.clear();
            awaitingContent.clear();
            readyToLaunchResources.clear();
            delayedLaunchHistory.clear();
            powerOffResources.clear();
            restartingResources.clear();
        }
    }
}
