/*
 * Supplies an app-list tab that shows desktops still waiting on a delayed launch and desktops
 * ready to launch from the delayed-launch history. The constructor fetches the
 * DelayedLaunchControl from the context once. A null control makes the tab invisible and untitled,
 * and setupViewControl does nothing with it. The title text and title CSS class switch on whether
 * any desktop is still awaiting. setupViewControl fills the view control's resources array with
 * awaiting entries first and history entries after them, each kind with its own links.
 */
using System;
using System.Collections;
using com.obrotro.wi.pageutils;
using com.obrotro.wi.controls;
using com.obrotro.wi.types;
using com.obrotro.wi.mvc;
using com.obrotro.wing.webpn;
using com.obrotro.wing;
using java.util;

namespace com.obrotro.wi.pages.site.applisttabs
{
	public partial class DelayedLaunchTab:AppListTab
	{
		public com.obrotro.wi.mvc.WIContext wiContext = null;
		public ApplistPageControl viewControl = null;
		public com.obrotro.wing.webpn.UserContext userContext;
		public DelayedLaunchControl delayedLaunchControl;

        public DelayedLaunchTab(ApplistPageControl viewControl, com.obrotro.wi.mvc.WIContext wiContext, com.obrotro.wing.webpn.UserContext userContext)
        {
            this.viewControl = viewControl;
            this.wiContext = wiContext;
            this.userContext = userContext;
            this.delayedLaunchControl = DelayedLaunchUtilities.getDelayedLaunchControl(wiContext);
        }

        public virtual string getTitle()
		{
			if (delayedLaunchControl == null) 
			{
				return null;
			}
			else if (!delayedLaunchControl.hasAwaitingDesktops())
			{
				// With no desktop awaiting, the launch-control title is used, and while any
				// desktop awaits, the launching title is used.
				return wiContext.getString("LaunchControlTabTitle");
			} 
			else 
			{
				return wiContext.getString("LaunchingTabTitle");
			}
        }
        public virtual string getTitleClass()
        {
            String titleClass = null;
            if (delayedLaunchControl != null && delayedLaunchControl.hasAwaitingDesktops())
            {
                // The class is set only while desktops await, and otherwise null is returned.
                titleClass = "connectingText";
            }
            return titleClass;
        }
        public virtual string getId()
		{
			return ("DelayedLaunchTab");
		}
		
		public virtual bool isCloseable()
		{
			return false;
		}

		public virtual void onClose()
		{
			// do nothing
		}
		
		public virtual bool setupViewControl()
		{
            // Returning false leaves viewControl untouched when no delayed-launch control exists.
            if (delayedLaunchControl == null) 
			{
				return false;
			}

            System.Collections.ArrayList resources = new System.Collections.ArrayList();

            // Get Icon Cache to find out the urls for the resources
            IconCache iconCache = Include.getIconCache(wiContext.getStaticEnvironmentAdaptor());

            //we need to display tooltip with descriptive text within webview
            viewControl.bShowDescInToolTip = AGEUtilities.isAGEEmbeddedMode(wiContext);

            // Get the delayed applications waiting to start
			
            Enumeration resourcesToStart = delayedLaunchControl.getAwaitingDesktopKeys();
            while (resourcesToStart.hasMoreElements()) 
			{
				// Each key maps to a RetryControl. Its app id, not the key, identifies the
				// resource, and it also supplies the delay reason and the cancel link.
				RetryControl retryControl = (RetryControl) delayedLaunchControl.getAwaitingDesktopRetryControl((String) resourcesToStart.nextElement());
				
				
				DelayedLaunchResourceControl resourceC = createResourceControlFromAppId(retryControl.getAppId(), iconCache);
				
				// Entries for which no resource control could be built are left out rather than
				// added as null.
				if (resourceC != null) 
				{
					resourceC.showProgressImage = true;						
					resourceC.showReadyToLaunchStr = false;	
					resourceC.delayReasonLocalizedStr = DelayedLaunchUtilities.getDelayedReason(wiContext, retryControl);
					resourceC.cancelHtmlLink = DelayedLaunchUtilities.getCancelLink(wiContext, retryControl);
                    resources.Add(resourceC);
				} 
			}

			// Get the list of delayed applications to launch	
			String[] resourcesToLaunch = delayedLaunchControl.getDelayedLaunchHistoryDesktopKeys();
			
			for (int i=0; i<resourcesToLaunch.Length; i++) 
			{
				
				// History keys are passed straight through as app ids, unlike in the awaiting loop
				// above.
				DelayedLaunchResourceControl resourceC = createResourceControlFromAppId(resourcesToLaunch[i], iconCache);
				if (resourceC != null) 
				{
					resourceC.showProgressImage = false;						
					resourceC.showReadyToLaunchStr = true;
					resourceC.launchHtmlLink = DelayedLaunchUtilities.getShortLaunchLink(wiContext, resourcesToLaunch[i]);
					resourceC.removeHtmlLink = DelayedLaunchUtilities.getRemoveLink(wiContext, resourcesToLaunch[i]);
                    resources.Add(resourceC);
				}					
			}

            // The typed ToArray yields a DelayedLaunchResourceControl array, and an empty list
            // gives an empty array, not null.
            viewControl.resources = (DelayedLaunchResourceControl[])resources.ToArray(typeof(DelayedLaunchResourceControl));
			viewControl.showHint = false;
            return true;
        }

        public virtual bool isVisible()
		{
			// The tab is visible only with a control and at least one awaiting desktop or history
			// entry.
			return ((delayedLaunchControl != null) && (delayedLaunchControl.hasAwaitingDesktops() || delayedLaunchControl.hasDelayedLaunchHistory()));
		}
	}
}
