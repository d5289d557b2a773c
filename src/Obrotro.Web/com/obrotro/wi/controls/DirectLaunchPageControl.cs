/*
 * Holds what a direct-launch page needs about one resource: whether it is available and
 * restartable, its id, name and display string, log-off help text, icon, wizard and launch links,
 * and its DelayedLaunchResourceControl. Every field is private behind a get and set pair with no
 * checks, so any value, null included, is stored as given.
 */
using System;

namespace com.obrotro.wi.controls
{
    public class DirectLaunchPageControl
    {
        /// <summary>
        /// The available and restartable flags are independent; nothing here ties one to the other.
        /// </summary>
        private bool appAvailable;
        private bool restartable;
        private String appId;
        private String appName;
        /// <summary>
        /// Kept apart from appName; neither setter touches the other field.
        /// </summary>
        private String appNameString;
        private String logOffHelpString;
        private String iconSrc;
        private String wizardLink;
        /// <summary>
        /// The setter stores the caller's object reference, so changes made to that object
        /// elsewhere are seen through the getter.
        /// </summary>
        private DelayedLaunchResourceControl resourceControl;
        private String launchLink;

        /// <summary>
        /// Both flags start false and every reference field starts null, so each getter returns
        /// null until its setter runs.
        /// </summary>
        public DirectLaunchPageControl()
        {
            appAvailable = false;
            restartable = false;
            appId = null;
            appName = null;
            appNameString = null;
            logOffHelpString = null;
            iconSrc = null;
            wizardLink = null;
            resourceControl = null;
            launchLink = null;
        }

        public virtual bool getAppAvailable()
        {
            return appAvailable;
        }
        public virtual void setAppAvailable(bool value)
        {
            appAvailable = value;
        }

        public virtual String getAppId()
        {
            return appId;
        }
        public virtual void setAppId(String appId)
        {
            this.appId = appId;
        }

        public virtual String getAppName()
        {
            return appName;
        }
        public virtual void setAppName(String appName)
        {
            this.appName = appName;
        }

        public virtual String getIconSrc()
        {
            return iconSrc;
        }
        public virtual void setIconSrc(String iconSrc)
        {
            this.iconSrc = iconSrc;
        }

        public virtual void setDelayedLaunchResourceControl(DelayedLaunchResourceControl resourceControl)
        {
            this.resourceControl = resourceControl;
        }
        public virtual DelayedLaunchResourceControl getDelayedLaunchResourceControl()
        {
            return resourceControl;
        }

        public virtual String getAppNameString()
        {
            return appNameString;
        }
        public virtual void setAppNameString(String value)
        {
            appNameString = value;
        }

        public virtual void setLogOffHelpString(String value)
        {
            logOffHelpString = value;
        }
        public virtual String getLogOffHelpString()
        {
            return logOffHelpString;
        }

        public virtual bool getRestartable()
        {
            return restartable;
        }
        public virtual void setRestartable(bool value)
        {
            restartable = value;
        }

        public virtual String getWizardLink()
        {
            return wizardLink;
        }
        public virtual void setWizardLink(String wizardLink)
        {
            this.wizardLink = wizardLink;
        }

        public virtual void setLaunchLink(String launchLink)
        {
            this.launchLink = launchLink;
        }

        public virtual String getLaunchLink()
        {
            return launchLink;
        }
    }
}
